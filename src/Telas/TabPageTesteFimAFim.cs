/*
 * A Windows Forms tab page that builds an end-to-end CFe test document and sends it, with an
 * activation code, to the SAT service. It reads taxpayer fields or a local XML file path. The four
 * mode radio buttons all raise rbAtivacao_CheckedChanged, which shows, hides and locks the input
 * fields. Every input change ends in UpdateButtonState, which enables or disables the send button.
 * btEnviar_Click picks one of three buildCfe overloads by mode and hands the result to
 * enviarTesteCfeFimAFim on a background thread, which calls the service, shows the reply and
 * clears the processing screen. postInit must run after InitializeComponent, because it configures
 * controls created there.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ActivationSoftware.Components;
using ActivationSoftware.SatServices;
using ActivationSoftware.Utils;
using log4net;
using Constants = ActivationSoftware.Utils.Constants;

#endregion

namespace ActivationSoftware.Telas
{
    public class TabPageTesteFimAFim : Pages.CustomTabPage
    {
        private ValidatorComponent vldCodAtivacao;
        private ValidatorComponent vldInscricaoEstadual;
        private ValidatorComponent vldCnpjSoftHouse;
        private ValidatorComponent vldCnpj;
        private RadioButton rbAtivacao;
        private RadioButton rbAssociacao;
        private Label lblAssinatura;
        private TextBox txAssinatura;
        private Button btEnviar;
        private Button btLimpar;
        private PictureBox pictureBox_TesteFimAFim;
        private ToolTip toolTip;
        private RadioButton rbArquivoXML;
        private Label lblFileLocation;
        private TextBox txtFileLocation;
        private Button btnSearch;
        private GroupBox gbRadioButtons;
        private RadioButton rbHomologacao;
        private GroupBox gbLayoutVersion;
        private RadioButton rbLayout8;
        private RadioButton rbLayout7;
        private GroupBox gbModelo;
        private RadioButton rdStuttgart;
        private RadioButton rdBilbao;
        /// <summary>
        /// Container for non-control components; the ToolTip is created with it, so Dispose
        /// releases the tooltip along with it.
        /// </summary>
        private IContainer components = null;

        #region Constructors

        public TabPageTesteFimAFim()
        {
            InitializeComponent();
            postInit();
        }


        /// <summary>
        /// Adds the page to the container before building the controls, so that disposing the
        /// container also reaches this page.
        /// </summary>
        public TabPageTesteFimAFim(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            postInit();
        }

        #endregion


        /// <summary>
        /// InitializeComponent leaves every TextChangedCallback null, so validation feedback and
        /// button gating start only once this method wires them. rbAtivacao is already checked by
        /// the designer before its handler is attached, so setting it here raises no
        /// CheckedChanged. The starting visibility therefore comes from the designer defaults.
        /// </summary>
        public void postInit()
        {
            Text = "Teste Fim a Fim (Conexão S@T -> Sefaz)";

            rbAtivacao.Checked = true;

            vldCodAtivacao.TextChangedCallback = vldCodAtivacaoTextChanged;
            vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";
            vldCodAtivacao.addValidation(Validation.validateCodAtivacao);
            vldCodAtivacao.clear();

            vldCnpj.TextChangedCallback = vldCnpjContribuinteTextChanged;
            vldCnpj.ToolTipText = "CNPJ Contribuinte Inválido";
            vldCnpj.addValidation(Validation.validateCnpj);
            vldCnpj.clear();


            vldInscricaoEstadual.TextChangedCallback = vldInscricaoEstadualTextChanged;
            vldInscricaoEstadual.ToolTipText = "Inscrição Estadual Inválida";
            vldInscricaoEstadual.addValidation(Validation.validateInscricaoEstadual);
            vldInscricaoEstadual.clear();

            vldCnpjSoftHouse.TextChangedCallback = vldCnpjSoftHouseTextChanged;
            vldCnpjSoftHouse.ToolTipText = "CNPJ Software House Inválido";
            vldCnpjSoftHouse.addValidation(Validation.validateCnpj);
            vldCnpjSoftHouse.clear();

            FileUtils.setToolTip(toolTip, rbAtivacao, "RB_TesteFimAFim_Ativação");
            FileUtils.setToolTip(toolTip, rbAssociacao, "RB_TesteFimAFim_Produção");
            FileUtils.setToolTip(toolTip, rbArquivoXML, "RB_TesteFimAFim_Fictícia");
            FileUtils.setToolTip(toolTip, rbHomologacao, "RB_TesteFimAFim_Homologação");

            // Registers these inputs with the base page's persistent list; vldCodAtivacao and the
            // layout and model buttons are not registered.
            addToPersistentList(vldCnpj);
            addToPersistentList(vldInscricaoEstadual);
            addToPersistentList(rbAtivacao);
            addToPersistentList(rbAssociacao);
            addToPersistentList(vldCnpjSoftHouse);
            addToPersistentList(txAssinatura);
            addToPersistentList(rbArquivoXML);
            addToPersistentList(txtFileLocation);
            addToPersistentList(rbHomologacao);
        }

        /// <summary>
        /// The chosen path reaches txtFileLocation only through FileOk, that is, when the user
        /// confirms a file. Cancelling leaves the text as it was. Setting the text raises
        /// TextChanged, which re-evaluates the send button.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "XML file | *.xml";
            ofd.Title = "Carregue um arquivo de vendas!";

            ofd.FileOk += ofd_FileOk;
            ofd.ShowDialog();
        }

        public void ofd_FileOk(object sender, CancelEventArgs e)
        {
            OpenFileDialog ofd = (OpenFileDialog) sender;
            txtFileLocation.Text = ofd.FileName;
        }

        /// <summary>
        /// The activation code must be valid in every mode. In XML mode the path must also match
        /// ".+\.xml$" case-sensitively: "C:\v.xml" passes, while "C:\v.XML" and ".xml" fail. Other
        /// modes need a valid contributor CNPJ and IE. Production mode further requires a valid
        /// software-house CNPJ and a non-empty signature.
        /// </summary>
        private void UpdateButtonState()
        {
            bool isValid = vldCodAtivacao.IsValid;

            if (rbArquivoXML.Checked)
                isValid &= Regex.IsMatch(txtFileLocation.Text, ".+\\.xml$");

            else
            {
                isValid &= vldCnpj.IsValid && vldInscricaoEstadual.IsValid;

                if (rbAssociacao.Checked)
                    isValid &= vldCnpjSoftHouse.IsValid && txAssinatura.TextLength > 0;
            }


            this.btEnviar.Enabled = isValid;
        }

        /// <summary>
        /// Returns the page to activation mode; if that changes the selection, the shared
        /// CheckedChanged handler re-lays out the fields. The layout and model choices are left as
        /// they are.
        /// </summary>
        private void btLimpar_Click(object sender, EventArgs e)
        {
            vldCodAtivacao.clear();

            vldCnpj.clear();

            vldInscricaoEstadual.clear();

            rbAtivacao.Checked = true;

            vldCnpjSoftHouse.clear();

            txAssinatura.Clear();

            txtFileLocation.Clear();
        }

        /// <summary>
        /// Runs on the background thread started by btEnviar_Click. Any reply pair whose key
        /// contains "timestamp" in any letter case has its value rewritten through SafeFormatter
        /// wrapping HumanReadableDateTimeFormatter before the ReturnScreen dialog opens. At the end
        /// it turns off the processing screen that btEnviar_Click turned on.
        /// </summary>
        private void enviarTesteCfeFimAFim(string codAtivacao, string cfeFimAFim)
        {
            List<PelrizoPair> retorno = SatServiceLocator.getInstance().getService().testeFimAFim(codAtivacao, cfeFimAFim);

            if (retorno.Count > 0)
            {
                foreach (var retornoPair in retorno)
                {
                    if (Regex.IsMatch(retornoPair.Key, "timestamp", RegexOptions.IgnoreCase))
                        retornoPair.Value =
                            new SafeFormatter(new HumanReadableDateTimeFormatter()).format(retornoPair.Value);
                }
                var retornoTela = new ReturnScreen(retorno);
                retornoTela.ShowDialog();
            }
            else
            {
                // Reached only by an empty reply, which has no first value to show.
                var mensagemRetorno = retorno.Select(p => p.Value).FirstOrDefault();
                var mensagemRetornoConvertida = StringUtils.convertToUtf8(mensagemRetorno);
                MessageBox.Show(mensagemRetornoConvertida);
            }

            FormPrincipal.setProcessingScreen(false, Controls);
        }


        private void btEnviar_Click(object sender, EventArgs e)
        {
            string cfeFimAFimXml;
            // All fields are read and formatted here on the UI thread, whatever the mode. The
            // background lambda captures these locals rather than reading the controls.
            var cnpjContribuinte = new CnpjFormatter().format(vldCnpj.MaskedTextBox.Text);
            var inscricaoEstadual = new IEFormatter().format(vldInscricaoEstadual.MaskedTextBox.Text);
            var cnpjSoftwareHouse = new CnpjFormatter().format(vldCnpjSoftHouse.MaskedTextBox.Text);
            var assinatura = txAssinatura.Text;
            var codAtivacao = vldCodAtivacao.MaskedTextBox.Text;

            // Activation mode fills the software-house CNPJ and signature from constants.
            // Production and homologation modes use the form values. The remaining mode sends the
            // XML file's text unchanged. rbLayout7 decides which template the first two modes use.
            if (rbAtivacao.Checked)
            {
                cfeFimAFimXml = buildCfe(cnpjContribuinte, inscricaoEstadual, rbLayout7.Checked);
            }
            else if (rbAssociacao.Checked || rbHomologacao.Checked)
            {
                cfeFimAFimXml = buildCfe(cnpjContribuinte, inscricaoEstadual, cnpjSoftwareHouse, assinatura,
                    rbLayout7.Checked);
            }
            else
            {
                cfeFimAFimXml = buildCfe(txtFileLocation.Text);
                // A null result means the file could not be read. The method returns before the
                // processing screen is shown, so there is nothing to reset.
                if (cfeFimAFimXml == null)
                {
                    MessageBox.Show("Erro ao ler arquivo: " + txtFileLocation.Text);
                    return;
                }
            }

            FormPrincipal.setProcessingScreen(true, Controls);

            var backGroundThread = new BackgroundThread(() => enviarTesteCfeFimAFim(codAtivacao, cfeFimAFimXml));
            backGroundThread.Start();
        }



        /// <summary>
        ///     Retorna o CFe Fim-A-Fim de Ativação
        /// </summary>
        private string buildCfe(string cnpjContribuinte, string inscricaoEstadual, bool layout7)
        {
            // Delegates to the full overload, using the DEFAULT_CNPJ_TESTE_FIM_A_FIM and
            // DEFAULT_SIGNAC_TESTE_FIM_A_FIM constants in place of user input.
            return buildCfe(cnpjContribuinte, inscricaoEstadual, Constants.DEFAULT_CNPJ_TESTE_FIM_A_FIM,
                Constants.DEFAULT_SIGNAC_TESTE_FIM_A_FIM, layout7);
        }

        
        /// <summary>
        /// Builds an ide block (software-house CNPJ, signAC, numeroCaixa "042") and an emit block
        /// (contributor CNPJ, IE, indRatISSQN "N"). It reads cfeFimAFim7.xml when layout7 is true,
        /// otherwise cfeFimAFim8.xml. It then passes the template and the concatenated ide+emit
        /// text to StringUtils.replaceXMLComment.
        /// </summary>
        private string buildCfe(string cnpjContribuinte, string inscricaoEstadual, string cnpjSoftwareHouse,
            string signAC, bool layout7)
        {
            var ide = StringUtils.makeTag("ide",
                StringUtils.makeTag("CNPJ", cnpjSoftwareHouse) + StringUtils.makeTag("signAC", signAC) +
                StringUtils.makeTag("numeroCaixa", "042"), true);
            var emit = StringUtils.makeTag("emit",
                StringUtils.makeTag("CNPJ", cnpjContribuinte) + StringUtils.makeTag("IE", inscricaoEstadual) +
                StringUtils.makeTag("indRatISSQN", "N"), true);

            var cfeTemplate = FileUtils.readFileFromResources(layout7 ? "cfeFimAFim7.xml" : "cfeFimAFim8.xml");

            return StringUtils.replaceXMLComment(cfeTemplate, ide + emit);
        }

      

       
        /// <summary>
        /// Reads the whole file as text without checking its content. Any exception, such as a
        /// missing file or denied access, becomes null, which btEnviar_Click tests for.
        /// </summary>
        private string buildCfe(string xmlFileLocation)
        {
            try
            {
                return File.ReadAllText(xmlFileLocation);
            }
            catch (Exception)
            {
                return null;
            }
        }


        #region Keys

        /// <summary>
        /// Acts only while the send button is enabled, so Enter cannot skip the UpdateButtonState
        /// checks. The null EventArgs is never read by btEnviar_Click.
        /// </summary>
        public override void EnterKeyPressed()
        {
            if (btEnviar.Enabled)
                btEnviar_Click(this, null);
        }

        #endregion

        #region CnpjTextChanged

        /// <summary>
        /// This and the following callbacks exist only to re-run UpdateButtonState whenever a
        /// validated field or the signature changes.
        /// </summary>
        private void vldCodAtivacaoTextChanged()
        {
            UpdateButtonState();
        }

        private void vldCnpjContribuinteTextChanged()
        {
            UpdateButtonState();
        }

        private void vldCnpjSoftHouseTextChanged()
        {
            UpdateButtonState();
        }

        private void txAssinaturaTextChanged(object sender, EventArgs e)
        {
            UpdateButtonState();
        }

        private void vldInscricaoEstadualTextChanged()
        {
            UpdateButtonState();
        }

        #endregion

        /// <summary>
        /// Shared by all four mode buttons. Since they sit in one group box, a switch raises
        /// CheckedChanged on both the unchecked and the checked button. Both calls find the same
        /// checked button and produce the same layout. Each branch first resets everything through
        /// the helpers, then overrides single controls, so that order must be kept.
        /// </summary>
        private void rbAtivacao_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAtivacao.Checked)
            {
                setReadOnlyForAllControls(false);
                setVisibilityForAllControls(false);
                vldCnpj.Visible = true;
                vldInscricaoEstadual.Visible = true;
                gbLayoutVersion.Visible = true;
                gbModelo.Visible = false;
            }
            else if (rbAssociacao.Checked)
            {
                setReadOnlyForAllControls(false);
                setVisibilityForAllControls(true);
                lblFileLocation.Visible = false;
                txtFileLocation.Visible = false;
                btnSearch.Visible = false;
                gbModelo.Visible = false;
            }
            else if (rbArquivoXML.Checked)
            {
                setReadOnlyForAllControls(false);
                setVisibilityForAllControls(false);
                lblFileLocation.Visible = true;
                txtFileLocation.Visible = true;
                btnSearch.Visible = true;
                gbModelo.Visible = false;
            }
            else if (rbHomologacao.Checked)
            {
                // Homologation locks the data fields as read-only, shows the model group and then
                // fills the fields with constants, whose text changes feed UpdateButtonState.
                setReadOnlyForAllControls(true);
                vldCodAtivacao.Enabled = true;
                setVisibilityForAllControls(true);
                lblFileLocation.Visible = false;
                txtFileLocation.Visible = false;
                btnSearch.Visible = false;
                gbModelo.Visible = true;
            
            fillFormWithDefaultValues();
            }

            UpdateButtonState();
        }

        /// <summary>
        /// Picks the contributor CNPJ constant by model: CNPJ_CONTRIBUINTE_PRIRIRO_SA_HOMOLOGACAO
        /// when rdBilbao is checked, otherwise CNPJ_CONTRIBUINTE_PRIRIRO_HOMOLOGACAO. The other
        /// three fields always receive fixed constants.
        /// </summary>
        private void fillFormWithDefaultValues()
        {
            if (rdBilbao.Checked){
                vldCnpj.MaskedTextBox.Text = Constants.CNPJ_CONTRIBUINTE_PRIRIRO_SA_HOMOLOGACAO;    
            }else{
                vldCnpj.MaskedTextBox.Text = Constants.CNPJ_CONTRIBUINTE_PRIRIRO_HOMOLOGACAO;    
            }
            
            vldCnpjSoftHouse.MaskedTextBox.Text = Constants.CNPJ_SOFTHOUSE_HOMOLOGACAO;
            vldInscricaoEstadual.MaskedTextBox.Text = Constants.INSCRICAO_ESTADUAL_HOMOLOGACAO;
            txAssinatura.Text = Constants.ASSINATURA_DIGITAL_CNPJ_HOMOLOGACAO;
        }

        /// <summary>
        /// Despite its name, the parameter sets ReadOnly: true locks the four data fields and false
        /// unlocks them. The activation code field is not touched.
        /// </summary>
        private void setReadOnlyForAllControls(bool enable)
        {
            vldCnpj.MaskedTextBox.ReadOnly = enable;
            vldInscricaoEstadual.MaskedTextBox.ReadOnly = enable;
            vldCnpjSoftHouse.MaskedTextBox.ReadOnly = enable;
            txAssinatura.ReadOnly = enable;
        }

        /// <summary>
        /// Covers every mode-dependent control except gbModelo, which each branch of
        /// rbAtivacao_CheckedChanged sets itself.
        /// </summary>
        private void setVisibilityForAllControls(bool visible)
        {
            vldCnpj.Visible = visible;
            vldInscricaoEstadual.Visible = visible;
            vldCnpjSoftHouse.Visible = visible;
            lblAssinatura.Visible = visible;
            txAssinatura.Visible = visible;
            lblFileLocation.Visible = visible;
            txtFileLocation.Visible = visible;
            btnSearch.Visible = visible;
            gbLayoutVersion.Visible = visible;
        }

        private void txtFileLocation_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonState();
        }

        /// <summary>
        /// Sets the tooltip title to the hovered button's text. Senders that are not a RadioButton
        /// leave the title unchanged.
        /// </summary>
        private void radioButtons_MouseEnter(object sender, EventArgs e)
        {
            if (sender is RadioButton)
                toolTip.ToolTipTitle = ((RadioButton) sender).Text;
        }

    /// <summary>
    /// Exposes this page's tooltip and help icon to the base page through these overrides.
    /// </summary>
    public override ToolTip getTooltip(){
        return toolTip;
    }
    public override PictureBox getPictureBox(){
        return pictureBox_TesteFimAFim;
    }
        private void pictureBox_TesteFimAFim_MouseEnter(object sender, EventArgs e)
        {
            toolTip.ToolTipTitle = "Teste Fim a Fim";
        }

        /// <summary>
        /// rdStuttgart has no handler of its own. Selecting it unchecks rdBilbao, which runs this
        /// method and takes the else branch. The contributor CNPJ is rewritten on every model
        /// switch, using the same choice as fillFormWithDefaultValues.
        /// </summary>
        private void rdBilbao_CheckedChanged(object sender, EventArgs e)
        {
            if (rdBilbao.Checked){
                vldCnpj.MaskedTextBox.Text = Constants.CNPJ_CONTRIBUINTE_PRIRIRO_SA_HOMOLOGACAO;    
            }else{
                vldCnpj.MaskedTextBox.Text = Constants.CNPJ_CONTRIBUINTE_PRIRIRO_HOMOLOGACAO;    
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls with layout suspended. The four mode buttons share
        /// gbRadioButtons, so only one can be checked; the layout and model buttons have their own
        /// group boxes. The page starts in activation mode with send disabled and layout 0.07 and
        /// "Família RB" selected. The file, software-house, signature and model controls start
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.vldCodAtivacao = new ValidatorComponent();
            this.vldCnpj = new ValidatorComponent();
            this.rbAtivacao = new RadioButton();
            this.rbAssociacao = new RadioButton();
            this.vldInscricaoEstadual = new ValidatorComponent();
            this.btnSearch = new Button();
            this.lblFileLocation = new Label();
            this.txtFileLocation = new TextBox();
            this.vldCnpjSoftHouse = new ValidatorComponent();
            this.lblAssinatura = new Label();
            this.txAssinatura = new TextBox();
            this.btEnviar = new Button();
            this.btLimpar = new Button();
            this.pictureBox_TesteFimAFim = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            this.rbArquivoXML = new RadioButton();
            this.rbHomologacao = new RadioButton();
            this.rbLayout7 = new RadioButton();
            this.rbLayout8 = new RadioButton();
            this.rdStuttgart = new RadioButton();
            this.rdBilbao = new RadioButton();
            this.gbRadioButtons = new GroupBox();
            this.gbLayoutVersion = new GroupBox();
            this.gbModelo = new GroupBox();
            ((ISupportInitialize) (this.pictureBox_TesteFimAFim)).BeginInit();
            this.gbRadioButtons.SuspendLayout();
            this.gbLayoutVersion.SuspendLayout();
            this.gbModelo.SuspendLayout();
            this.SuspendLayout();
            // 
            // vldCodAtivacao
            // 
            this.vldCodAtivacao.LabelText = "Código de Ativação";
            this.vldCodAtivacao.Location = new Point(21, 22);
            this.vldCodAtivacao.MaskedTextBox.Location = new Point(0, 15);
            this.vldCodAtivacao.MaskedTextBox.Name = "maskedTextBox";
            this.vldCodAtivacao.MaskedTextBox.TabIndex = 1;
            this.vldCodAtivacao.Name = "vldCodAtivacao";
            this.vldCodAtivacao.Size = new Size(258, 35);
            this.vldCodAtivacao.TabIndex = 3;
            this.vldCodAtivacao.TextChangedCallback = null;
            this.vldCodAtivacao.ToolTipText = "";
            this.vldCodAtivacao.MouseEnter += new EventHandler(this.radioButtons_MouseEnter);
            // 
            // vldCnpj
            // 
            this.vldCnpj.LabelText = "CNPJ Contribuinte";
            this.vldCnpj.Location = new Point(21, 63);
            this.vldCnpj.MaskedTextBox.Location = new Point(0, 15);
            this.vldCnpj.MaskedTextBox.Mask = "99.999.999/9999.99";
            this.vldCnpj.MaskedTextBox.Name = "maskedTextBox";
            this.vldCnpj.MaskedTextBox.TabIndex = 1;
            this.vldCnpj.MaskedTextBox.Text = "  ,   ,   /    ,";
            this.vldCnpj.Name = "vldCnpj";
            this.vldCnpj.Size = new Size(258, 35);
            this.vldCnpj.TabIndex = 4;
            this.vldCnpj.TextChangedCallback = null;
            this.vldCnpj.ToolTipText = "";
            // 
            // rbAtivacao
            // 
            this.rbAtivacao.AutoSize = true;
            this.rbAtivacao.Checked = true;
            this.rbAtivacao.Cursor = Cursors.Help;
            this.rbAtivacao.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.rbAtivacao.Location = new Point(18, 18);
            this.rbAtivacao.Name = "rbAtivacao";
            this.rbAtivacao.Size = new Size(159, 17);
            this.rbAtivacao.TabIndex = 11;
            this.rbAtivacao.TabStop = true;
            this.rbAtivacao.Text = "Teste Fim-a-Fim de Ativação";
            this.toolTip.SetToolTip(this.rbAtivacao, "Teste que pode ser realizado após a ativação do equipamento S@T.");
            this.rbAtivacao.UseVisualStyleBackColor = true;
            this.rbAtivacao.CheckedChanged += new EventHandler(this.rbAtivacao_CheckedChanged);
            this.rbAtivacao.MouseEnter += new EventHandler(this.radioButtons_MouseEnter);
            // 
            // rbAssociacao
            // 
            this.rbAssociacao.AutoSize = true;
            this.rbAssociacao.Cursor = Cursors.Help;
            this.rbAssociacao.Location = new Point(18, 43);
            this.rbAssociacao.Name = "rbAssociacao";
            this.rbAssociacao.Size = new Size(164, 17);
            this.rbAssociacao.TabIndex = 12;
            this.rbAssociacao.TabStop = true;
            this.rbAssociacao.Text = "Teste Fim-A-Fim de Produção";
            this.toolTip.SetToolTip(this.rbAssociacao, "Teste que pode ser realizado após a etapa de associação do equipamento S@T.");
            this.rbAssociacao.UseVisualStyleBackColor = true;
            this.rbAssociacao.CheckedChanged += new EventHandler(this.rbAtivacao_CheckedChanged);
            this.rbAssociacao.MouseEnter += new EventHandler(this.radioButtons_MouseEnter);
            // 
            // vldInscricaoEstadual
            // 
            this.vldInscricaoEstadual.LabelText = "Inscrição Estadual";
            this.vldInscricaoEstadual.Location = new Point(21, 104);
            this.vldInscricaoEstadual.MaskedTextBox.Location = new Point(0, 15);
            this.vldInscricaoEstadual.MaskedTextBox.Mask = "999.999.999.999";
            this.vldInscricaoEstadual.MaskedTextBox.Name = "maskedTextBox";
            this.vldInscricaoEstadual.MaskedTextBox.TabIndex = 1;
            this.vldInscricaoEstadual.MaskedTextBox.Text = "   ,   ,   ,";
            this.vldInscricaoEstadual.Name = "vldInscricaoEstadual";
            this.vldInscricaoEstadual.Size = new Size(258, 35);
            this.vldInscricaoEstadual.TabIndex = 5;
            this.vldInscricaoEstadual.TabStop = true;
            this.vldInscricaoEstadual.TextChangedCallback = null;
            this.vldInscricaoEstadual.ToolTipText = "";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new Point(415, 137);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.TabIndex = 9;
            this.btnSearch.Text = "Procurar";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Visible = false;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // lblFileLocation
            // 
            this.lblFileLocation.AutoSize = true;
            this.lblFileLocation.Location = new Point(21, 123);
            this.lblFileLocation.Name = "lblFileLocation";
            this.lblFileLocation.Size = new Size(123, 13);
            this.lblFileLocation.TabIndex = 16;
            this.lblFileLocation.Text = "Arquivo de Venda (XML)";
            this.lblFileLocation.Visible = false;
            // 
            // txtFileLocation
            // 
            this.txtFileLocation.Location = new Point(24, 139);
            this.txtFileLocation.Name = "txtFileLocation";
            this.txtFileLocation.Size = new Size(385, 20);
            this.txtFileLocation.TabIndex = 8;
            this.txtFileLocation.Visible = false;
            this.txtFileLocation.TextChanged += new EventHandler(this.txtFileLocation_TextChanged);
            // 
            // vldCnpjSoftHouse
            // 
            this.vldCnpjSoftHouse.LabelText = "CNPJ Software House";
            this.vldCnpjSoftHouse.Location = new Point(21, 145);
            this.vldCnpjSoftHouse.MaskedTextBox.Location = new Point(0, 15);
            this.vldCnpjSoftHouse.MaskedTextBox.Mask = "99.999.999/9999.99";
            this.vldCnpjSoftHouse.MaskedTextBox.Name = "maskedTextBox";
            this.vldCnpjSoftHouse.MaskedTextBox.TabIndex = 1;
            this.vldCnpjSoftHouse.MaskedTextBox.Text = "  ,   ,   /    ,";
            this.vldCnpjSoftHouse.Name = "vldCnpjSoftHouse";
            this.vldCnpjSoftHouse.Size = new Size(250, 35);
            this.vldCnpjSoftHouse.TabIndex = 6;
            this.vldCnpjSoftHouse.TextChangedCallback = null;
            this.vldCnpjSoftHouse.ToolTipText = "";
            this.vldCnpjSoftHouse.Visible = false;
            // 
            // lblAssinatura
            // 
            this.lblAssinatura.Location = new Point(363, 104);
            this.lblAssinatura.Name = "lblAssinatura";
            this.lblAssinatura.Size = new Size(180, 21);
            this.lblAssinatura.TabIndex = 10;
            this.lblAssinatura.Text = "Assinatura Digital dos CNPJ";
            this.lblAssinatura.Visible = false;
            // 
            // txAssinatura
            // 
            this.txAssinatura.Location = new Point(366, 123);
            this.txAssinatura.Multiline = true;
            this.txAssinatura.Name = "txAssinatura";
            this.txAssinatura.ScrollBars = ScrollBars.Both;
            this.txAssinatura.Size = new Size(302, 93);
            this.txAssinatura.TabIndex = 7;
            this.txAssinatura.Visible = false;
            this.txAssinatura.TextChanged += new EventHandler(this.txAssinaturaTextChanged);
            // 
            // btEnviar
            // 
            this.btEnviar.Enabled = false;
            this.btEnviar.Location = new Point(593, 222);
            this.btEnviar.Name = "btEnviar";
            this.btEnviar.Size = new Size(75, 23);
            this.btEnviar.TabIndex = 11;
            this.btEnviar.Text = "Enviar";
            this.btEnviar.UseVisualStyleBackColor = true;
            this.btEnviar.Click += new EventHandler(this.btEnviar_Click);
            // 
            // btLimpar
            // 
            this.btLimpar.Location = new Point(512, 222);
            this.btLimpar.Name = "btLimpar";
            this.btLimpar.Size = new Size(75, 23);
            this.btLimpar.TabIndex = 10;
            this.btLimpar.Text = "Limpar";
            this.btLimpar.UseVisualStyleBackColor = true;
            this.btLimpar.Click += new EventHandler(this.btLimpar_Click);
            // 
            // pictureBox_TesteFimAFim
            // 
            this.pictureBox_TesteFimAFim.Image = Properties.Resources.help_icon1;
            this.pictureBox_TesteFimAFim.Location = new Point(640, 3);
            this.pictureBox_TesteFimAFim.Name = "pictureBox_TesteFimAFim";
            this.pictureBox_TesteFimAFim.Size = new Size(28, 28);
            this.pictureBox_TesteFimAFim.TabIndex = 8;
            this.pictureBox_TesteFimAFim.TabStop = false;
            this.pictureBox_TesteFimAFim.MouseEnter += new EventHandler(this.pictureBox_TesteFimAFim_MouseEnter);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Teste Fim a Fim";
            // 
            // rbArquivoXML
            // 
            this.rbArquivoXML.AutoSize = true;
            this.rbArquivoXML.Cursor = Cursors.Help;
            this.rbArquivoXML.Location = new Point(196, 18);
            this.rbArquivoXML.Name = "rbArquivoXML";
            this.rbArquivoXML.Size = new Size(177, 17);
            this.rbArquivoXML.TabIndex = 13;
            this.rbArquivoXML.TabStop = true;
            this.rbArquivoXML.Text = "Arquivo de Venda Fictícia Local";
            this.toolTip.SetToolTip(this.rbArquivoXML, "Realiza o Teste Fim a Fim utilizando um arquivo de venda fictícia local informado pelo usuário.");
            this.rbArquivoXML.UseVisualStyleBackColor = true;
            this.rbArquivoXML.CheckedChanged += new EventHandler(this.rbAtivacao_CheckedChanged);
            this.rbArquivoXML.MouseEnter += new EventHandler(this.radioButtons_MouseEnter);
            // 
            // rbHomologacao
            // 
            this.rbHomologacao.AutoSize = true;
            this.rbHomologacao.Cursor = Cursors.Help;
            this.rbHomologacao.Location = new Point(196, 43);
            this.rbHomologacao.Name = "rbHomologacao";
            this.rbHomologacao.Size = new Size(136, 17);
            this.rbHomologacao.TabIndex = 14;
            this.rbHomologacao.TabStop = true;
            this.rbHomologacao.Text = "Teste de Homologação";
            this.toolTip.SetToolTip(this.rbHomologacao, "Similar ao Teste de Produção, porém, os dados estão previamente preenchidos com informações padrões de TORTAREL.");
            this.rbHomologacao.UseVisualStyleBackColor = true;
            this.rbHomologacao.CheckedChanged += new EventHandler(this.rbAtivacao_CheckedChanged);
            this.rbHomologacao.MouseEnter += new EventHandler(this.radioButtons_MouseEnter);
            // 
            // rbLayout7
            // 
            this.rbLayout7.AutoSize = true;
            this.rbLayout7.Checked = true;
            this.rbLayout7.Cursor = Cursors.Help;
            this.rbLayout7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.rbLayout7.Location = new Point(6, 17);
            this.rbLayout7.Name = "rbLayout7";
            this.rbLayout7.Size = new Size(46, 17);
            this.rbLayout7.TabIndex = 11;
            this.rbLayout7.TabStop = true;
            this.rbLayout7.Text = "0.07";
            this.toolTip.SetToolTip(this.rbLayout7, "Envia usando o leiaute 0.07");
            this.rbLayout7.UseVisualStyleBackColor = true;
            // 
            // rbLayout8
            // 
            this.rbLayout8.AutoSize = true;
            this.rbLayout8.Cursor = Cursors.Help;
            this.rbLayout8.Location = new Point(6, 43);
            this.rbLayout8.Name = "rbLayout8";
            this.rbLayout8.Size = new Size(46, 17);
            this.rbLayout8.TabIndex = 13;
            this.rbLayout8.TabStop = true;
            this.rbLayout8.Text = "0.08";
            this.toolTip.SetToolTip(this.rbLayout8, "Envia usando o leiaute 0.08");
            this.rbLayout8.UseVisualStyleBackColor = true;
            // 
            // rdStuttgart
            // 
            this.rdStuttgart.AutoSize = true;
            this.rdStuttgart.Cursor = Cursors.Help;
            this.rdStuttgart.Location = new Point(6, 43);
            this.rdStuttgart.Name = "rdStuttgart";
            this.rdStuttgart.Size = new Size(58, 17);
            this.rdStuttgart.TabIndex = 13;
            this.rdStuttgart.TabStop = true;
            this.rdStuttgart.Text = "s@tGo";
            this.toolTip.SetToolTip(this.rdStuttgart, "Envia usando o leiaute 0.08");
            this.rdStuttgart.UseVisualStyleBackColor = true;
            // 
            // rdBilbao
            // 
            this.rdBilbao.AutoSize = true;
            this.rdBilbao.Checked = true;
            this.rdBilbao.Cursor = Cursors.Help;
            this.rdBilbao.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.rdBilbao.Location = new Point(6, 17);
            this.rdBilbao.Name = "rdBilbao";
            this.rdBilbao.Size = new Size(77, 17);
            this.rdBilbao.TabIndex = 11;
            this.rdBilbao.TabStop = true;
            this.rdBilbao.Text = "Família RB";
            this.toolTip.SetToolTip(this.rdBilbao, "Envia usando o leiaute 0.07");
            this.rdBilbao.UseVisualStyleBackColor = true;
            this.rdBilbao.CheckedChanged += new EventHandler(this.rdBilbao_CheckedChanged);
            // 
            // gbRadioButtons
            // 
            this.gbRadioButtons.Controls.Add(this.rbHomologacao);
            this.gbRadioButtons.Controls.Add(this.rbArquivoXML);
            this.gbRadioButtons.Controls.Add(this.rbAtivacao);
            this.gbRadioButtons.Controls.Add(this.rbAssociacao);
            this.gbRadioButtons.Location = new Point(280, 31);
            this.gbRadioButtons.Name = "gbRadioButtons";
            this.gbRadioButtons.Size = new Size(388, 67);
            this.gbRadioButtons.TabIndex = 2;
            this.gbRadioButtons.TabStop = false;
            this.gbRadioButtons.Text = "Tipo de Teste Fim-A-Fim";
            // 
            // gbLayoutVersion
            // 
            this.gbLayoutVersion.Controls.Add(this.rbLayout8);
            this.gbLayoutVersion.Controls.Add(this.rbLayout7);
            this.gbLayoutVersion.Location = new Point(280, 104);
            this.gbLayoutVersion.Name = "gbLayoutVersion";
            this.gbLayoutVersion.Size = new Size(75, 66);
            this.gbLayoutVersion.TabIndex = 17;
            this.gbLayoutVersion.TabStop = false;
            this.gbLayoutVersion.Text = "Versão";
            // 
            // gbModelo
            // 
            this.gbModelo.Controls.Add(this.rdStuttgart);
            this.gbModelo.Controls.Add(this.rdBilbao);
            this.gbModelo.Location = new Point(268, 179);
            this.gbModelo.Name = "gbModelo";
            this.gbModelo.Size = new Size(92, 66);
            this.gbModelo.TabIndex = 18;
            this.gbModelo.TabStop = false;
            this.gbModelo.Text = "Versão";
            this.gbModelo.Visible = false;
            // 
            // TabPageTesteFimAFim
            // 
            this.Controls.Add(this.gbModelo);
            this.Controls.Add(this.gbLayoutVersion);
            this.Controls.Add(this.txAssinatura);
            this.Controls.Add(this.gbRadioButtons);
            this.Controls.Add(this.pictureBox_TesteFimAFim);
            this.Controls.Add(this.btLimpar);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtFileLocation);
            this.Controls.Add(this.btEnviar);
            this.Controls.Add(this.lblFileLocation);
            this.Controls.Add(this.vldInscricaoEstadual);
            this.Controls.Add(this.vldCodAtivacao);
            this.Controls.Add(this.vldCnpjSoftHouse);
            this.Controls.Add(this.vldCnpj);
            this.Controls.Add(this.lblAssinatura);
            this.Location = new Point(4, 22);
            this.Name = "TabPageTesteFimAFim";
            this.Padding = new Padding(3);
            this.Size = new Size(709, 265);
            ((ISupportInitialize) (this.pictureBox_TesteFimAFim)).EndInit();
            this.gbRadioButtons.ResumeLayout(false);
            this.gbRadioButtons.PerformLayout();
            this.gbLayoutVersion.ResumeLayout(false);
            this.gbLayoutVersion.PerformLayout();
            this.gbModelo.ResumeLayout(false);
            this.gbModelo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
