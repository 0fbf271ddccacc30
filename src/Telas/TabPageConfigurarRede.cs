/*
 * Collects the activation code, the interface type (Ethernet or Wi-Fi), the LAN addressing (DHCP
 * or fixed) and the proxy settings, and shows only the fields the current choices need. Each
 * group's change handler sets its fields' visibility and its own validity flag, then calls
 * updateConfigButtonEnable. Configurar is enabled only when all four flags hold. postInit runs all
 * four handlers once so the flags start in step with the controls. Configurar turns the visible
 * fields into an XML string with readScreen and sends it, with the activation code, to the SAT
 * service on a background thread. Save and Load round-trip the fields through ConfigurarRedeBean
 * with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ActivationSoftware.Bean;
using ActivationSoftware.Components;
using ActivationSoftware.Telas.Pages;
using ActivationSoftware.Utils;
using System.Text.RegularExpressions;
using ActivationSoftware.SatServices;
using System.Threading;

namespace ActivationSoftware.Telas
{
    public partial class TabPageConfigurarRede : CustomTabPage
    {
        /// <summary>
        /// readScreen writes the integer cast of the chosen member into the proxy tag, so these
        /// numbers are what the service receives.
        /// </summary>
        public enum ProxyConfiguracao
        {
            PROXY_DESABILITADO = 0,
            PROXY_COM_CONFIGURACAO = 1,
            PROXY_TRANSPARENTE = 2
        }

        private ValidatorComponent vldCodigoAtivacao;
        private ValidatorComponent validIP;
        private ValidatorComponent validMask;
        private Button btConfigurar;
        private Button btClear;
        private Button btSave;
        private Button btLoad;
        private ComboBox cbTipoRede;
        private Label lblNomeRede;
        private TextBox tbNomeRede;
        private Label lblSeguranca;
        private ComboBox cbSeguranca;
        private Label lblSenha;
        private TextBox tbCodigo;
        private ComboBox cbTipoLan;
        private ValidatorComponent vldGateway;
        private ValidatorComponent vldDns1;
        private ValidatorComponent vldDns2;
        private PictureBox pictureBox_ConfigurarRede;
        private ToolTip toolTip;
        private GroupBox gbTipoInterface;
        private GroupBox gbTipoLan;

        private GroupBox gpProxy;
        private ValidatorComponent validIPProxy;
        private Label lblPorta;
        private NumericUpDown nudPorta;     
        private ComboBox cbTipoProxy;
        private TextBox tbSenhaProxy;
        private Label lbSenhaProxy;
        private TextBox tbUserProxy;
        private Label lbUserProxy;


        /// <summary>
        /// Each flag covers one section and is written only by its own handler (onTextChanged,
        /// onTextChangedTipoRede, onTextChangedTipoInterface, onTextChangedTipoProxy);
        /// updateConfigButtonEnable combines all four.
        /// </summary>
        private bool isActivationCodeValid = false;
        private bool isNetworkTypeValid = false;
        private bool isInterfaceValid = false;
        private bool isProxyConfigValid = false;

        /// <summary>
        /// The combo boxes keep their designer state here with no item selected (index -1), and
        /// postInit runs the handlers against that state.
        /// </summary>
        public TabPageConfigurarRede()
        {
            this.InitializeComponent();
            this.postInit();
        }

        /// <summary>
        /// Selecting index 0 in each combo raises SelectedIndexChanged, so the designer-wired
        /// handlers already run here before postInit runs all four again.
        /// </summary>
        public TabPageConfigurarRede(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();

            //Marcar primeiro index das ComboBoxes
            this.cbTipoRede.SelectedIndex = 0;
            this.cbSeguranca.SelectedIndex = 0;
            this.cbTipoLan.SelectedIndex = 0;
            this.cbTipoProxy.SelectedIndex = 0;

            //Limpar cod ativacao
            this.vldCodigoAtivacao.clear();
            this.validIP.clear();
            this.validMask.clear();
            this.vldGateway.clear();
            this.vldDns1.clear();
            this.vldDns2.clear();
            this.validIPProxy.clear();

            this.postInit();
        }

        /// <summary>
        /// The order matters: callbacks and validators are attached first, then the validators are
        /// cleared, and only then are the handlers called, so the flags describe the cleared
        /// contents.
        /// </summary>
        public void postInit()
        {
            this.Text = "Configurar Interface de Rede";
            this.vldCodigoAtivacao.TextChangedCallback = new ValidatorComponent.OnTextChangedCallback(onTextChanged);
            this.vldCodigoAtivacao.ToolTipText = "Código de Ativação Inválido";
            this.vldCodigoAtivacao.addValidation(new ValidatorComponent.Validator(Validation.validateCodAtivacao));

            // The IP, mask, gateway and DNS callbacks ignore which field changed and re-evaluate
            // the whole LAN group through onTextChangedTipoInterface with a null sender.
            this.validIP.TextChangedCallback = delegate() { onTextChangedTipoInterface(null, null); };
            this.validIP.ToolTipText = "Número do IP Inválido";
            this.validIP.addValidation(new ValidatorComponent.Validator(Validation.validateIPv4));

            this.validMask.TextChangedCallback = delegate() { onTextChangedTipoInterface(null, null); };
            this.validMask.ToolTipText = "Máscara de rede inválida";
            this.validMask.addValidation(new ValidatorComponent.Validator(Validation.validateIPv4));

            this.vldGateway.TextChangedCallback = delegate() { this.onTextChangedTipoInterface(null, null); };
            this.vldGateway.ToolTipText = "Número do Gateway Inválido";
            this.vldGateway.addValidation(new ValidatorComponent.Validator(Validation.validateIPv4));

            this.vldDns1.TextChangedCallback = delegate() { this.onTextChangedTipoInterface(null, null); };
            this.vldDns1.ToolTipText = "Número do DNS1 Inválido";
            this.vldDns1.addValidation(new ValidatorComponent.Validator(Validation.validateIPv4));

            this.vldDns2.TextChangedCallback = new ValidatorComponent.OnTextChangedCallback(delegate() { this.onTextChangedTipoInterface(null, null); });
            this.vldDns2.ToolTipText = "Número do DNS2 inválido";
            // Only DNS 2 gets validateIPv4OrEmpty, so an empty second DNS is accepted here as well
            // as in onTextChangedTipoInterface.
            this.vldDns2.addValidation(new ValidatorComponent.Validator(Validation.validateIPv4OrEmpty));

            this.validIPProxy.TextChangedCallback = new ValidatorComponent.OnTextChangedCallback(delegate() { this.onTextChangedTipoProxy(null, null); });
            this.validIPProxy.ToolTipText = "Número do IP Inválido";
            this.validIPProxy.addValidation(new ValidatorComponent.Validator(Validation.validateIPv4));
            // The port box's TextChanged is hooked here rather than in the designer, so typing a
            // port re-checks the proxy group.
            this.nudPorta.TextChanged += new EventHandler(this.onTextChangedTipoProxy);

            //Clear masked text on init
            this.vldCodigoAtivacao.clear();
            this.validMask.clear();
            this.vldDns1.clear();
            this.vldDns2.clear();
            this.vldGateway.clear();
            this.validIP.clear();

            // Seeds the four flags; without these calls a flag stays false until its group is
            // touched, and Configurar stays disabled.
            onTextChanged();
            onTextChangedTipoInterface(null, null);
            onTextChangedTipoProxy(null, null);
            onTextChangedTipoRede(null, null);
            
            //Add components to persistent storage
            addToPersistentList(this.cbTipoRede);
            addToPersistentList(this.tbNomeRede);
            addToPersistentList(this.cbSeguranca);
            addToPersistentList(this.tbCodigo);
            addToPersistentList(this.cbTipoLan);
            addToPersistentList(this.validIP);
            addToPersistentList(this.validMask);
            addToPersistentList(this.vldGateway);
            addToPersistentList(this.vldDns1);
            addToPersistentList(this.vldDns2);
            //infos do proxy
            addToPersistentList(this.cbTipoProxy);
            addToPersistentList(this.nudPorta);
            addToPersistentList(this.validIPProxy);
            addToPersistentList(this.tbUserProxy);
            addToPersistentList(this.tbSenhaProxy);
        }

        /// <summary>
        /// Puts every input back to its starting value; combo and text changes raise their
        /// designer-wired handlers when the value actually changes, and the final onTextChanged
        /// refreshes the activation-code flag and the button.
        /// </summary>
        private void btClear_Click(Object sender, EventArgs e)
        {
            //Limpar cod ativacao
            this.vldCodigoAtivacao.clear();

            //Limpar cbs
            this.cbTipoLan.SelectedIndex = 0;
            this.cbTipoRede.SelectedIndex = 0;

            //Limpar cs
            this.tbNomeRede.Text = "";
            this.cbSeguranca.SelectedIndex = 0;
            this.tbCodigo.Text = "";
            this.validIP.clear();
            this.validMask.clear();
            this.vldDns1.clear();
            this.vldDns2.clear();
            this.vldGateway.clear();       

            //Limpar campos proxy  
            this.cbTipoProxy.SelectedIndex = 0;
            this.validIPProxy.clear();
            // The default proxy port, which the designer also starts with.
            this.nudPorta.Value = TraceRoute.DEFAULT_PROXY_PORT;
            this.tbUserProxy.Clear();
            this.tbSenhaProxy.Clear();

            //Atualizar status button
            this.onTextChanged();
        }

        /**
         * Salvar em disco local td que foi inputado na tela
         * */
        private void btSave_Click(Object sender, EventArgs e)
        {
            // The dialog only picks the path; sf_FileOk does the writing when the user confirms a
            // name, so cancelling writes nothing.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "XML file |*.xml";
            sf.FileName = "configInterfaceRede";
            sf.FileOk +=
                new System.ComponentModel.CancelEventHandler(this.sf_FileOk);
            sf.ShowDialog();
        }

        /// <summary>
        /// Serializes the cleaned snapshot from createBeanFromScreen to the chosen path; any error,
        /// such as an unwritable path, is shown in a message box, and the dialog still closes
        /// because Cancel is left unset.
        /// </summary>
        private void sf_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveFileDialog sf = sender as SaveFileDialog;
            try
            {
                //Cria bean com o que esta na tela
                ConfigurarRedeBean configBean = createBeanFromScreen();

                //Cria serializador do bean
                XmlSerializer serializador = new XmlSerializer(
                typeof(ConfigurarRedeBean));
                //Prepara o arquivo para escrita
                TextWriter writer = new StreamWriter(sf.FileName);
                //Salva em disco
                serializador.Serialize(writer, configBean);
                //Fecha o arquivo
                writer.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void btLoad_Click(Object sender, EventArgs e)
        {
            // Same split as btSave_Click: ofd_FileOk reads the file once the user confirms a file.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "XML file |*.xml";
            ofd.FileName = "configInterfaceRede";
            ofd.FileOk +=
                new System.ComponentModel.CancelEventHandler(this.ofd_FileOk);
            ofd.ShowDialog();
        }

        /// <summary>
        /// A malformed file or a bad field value ends in a message box; because writeScreenFromBean
        /// assigns one field at a time, fields set before the failure keep their loaded values.
        /// </summary>
        private void ofd_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenFileDialog ofd = sender as OpenFileDialog;
            StreamReader reader = null;
            try
            {
                //Prepara o xml para leitura
                reader = File.OpenText(ofd.FileName);

                //Cria serializador 
                XmlSerializer serializador = new XmlSerializer(
                typeof(ConfigurarRedeBean));
                //E converte um arquivo xml para o bean
                ConfigurarRedeBean configBean =
                    (ConfigurarRedeBean)serializador.Deserialize(reader);
                //Fecha o arquivo
                reader.Close();

                //Configura os componentes da tela
                writeScreenFromBean(configBean);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Assigning to a combo or text box raises the handlers wired for it, so visibility and
        /// validity follow the loaded values. The proxy combo is restored by index, not by text, so
        /// a saved index below -1 or above 1 throws ArgumentOutOfRangeException.
        /// </summary>
        private void writeScreenFromBean(ConfigurarRedeBean configBean)
        {
            // The activation code and LAN addresses were saved after cleanField, so a blank
            // address comes back as an empty string.
            this.vldCodigoAtivacao.MaskedTextBox.Text = configBean.VldCodigoAtivacaoText;
            this.cbTipoRede.Text = configBean.CbTipoRedeText;
            this.tbNomeRede.Text = configBean.TbNomeRedeText;
            this.cbSeguranca.Text = configBean.CbSegurancaText;
            this.tbCodigo.Text = configBean.TbCodigoText;
            this.cbTipoLan.Text = configBean.CbTipoLanText;
            this.validIP.MaskedTextBox.Text = configBean.ValidIPText;
            this.validMask.MaskedTextBox.Text = configBean.ValidMaskText;
            this.vldGateway.MaskedTextBox.Text = configBean.VldGatewayText;
            this.vldDns1.MaskedTextBox.Text = configBean.VldDns1Text;
            this.vldDns2.MaskedTextBox.Text = configBean.VldDns2Text;

            //proxy
            this.cbTipoProxy.SelectedIndex = configBean.CbTipoProxyIndex;
            this.validIPProxy.MaskedTextBox.Text = configBean.ValidProxyIPText;
            // ValidPortText comes from the port value's ToString. A non-integer throws
            // FormatException, and a value outside 0 to 65535 throws ArgumentOutOfRangeException;
            // both are caught by ofd_FileOk.
            this.nudPorta.Value = int.Parse(configBean.ValidPortText);
            this.tbUserProxy.Text = configBean.TbUserProxyText;
            this.tbSenhaProxy.Text = configBean.TbSenhaProxyText;
        }

        /// <summary>
        /// Copies each field's text into a new bean, then normalizes the interface and LAN values
        /// with cleanField; the proxy texts are stored exactly as shown.
        /// </summary>
        private ConfigurarRedeBean createBeanFromScreen()
        {
            ConfigurarRedeBean configBean = new ConfigurarRedeBean();
            configBean.VldCodigoAtivacaoText = this.vldCodigoAtivacao.MaskedTextBox.Text;
            configBean.CbTipoRedeText = cbTipoRede.Text;
            configBean.TbNomeRedeText = this.tbNomeRede.Text;
            configBean.CbSegurancaText = this.cbSeguranca.Text;
            configBean.TbCodigoText = this.tbCodigo.Text;
            configBean.CbTipoLanText = this.cbTipoLan.Text;
            configBean.ValidIPText = this.validIP.MaskedTextBox.Text;
            configBean.ValidMaskText = this.validMask.MaskedTextBox.Text;
            configBean.VldGatewayText = this.vldGateway.MaskedTextBox.Text;
            configBean.VldDns1Text = this.vldDns1.MaskedTextBox.Text;
            configBean.VldDns2Text = this.vldDns2.MaskedTextBox.Text;

            configBean.VldCodigoAtivacaoText = cleanField(configBean.VldCodigoAtivacaoText);
            configBean.ValidMaskText = cleanField(configBean.ValidMaskText);
            configBean.CbTipoRedeText = cleanField(configBean.CbTipoRedeText);
            configBean.TbNomeRedeText = cleanField(configBean.TbNomeRedeText);
            configBean.TbCodigoText = cleanField(configBean.TbCodigoText);
            configBean.CbTipoLanText = cleanField(configBean.CbTipoLanText);
            configBean.VldGatewayText = cleanField(configBean.VldGatewayText);
            configBean.VldDns1Text = cleanField(configBean.VldDns1Text);
            configBean.VldDns2Text = cleanField(configBean.VldDns2Text);
            configBean.ValidIPText = cleanField(configBean.ValidIPText);


            //Proxy
            configBean.ValidPortText = (nudPorta.Value).ToString();
            configBean.ValidProxyIPText = this.validIPProxy.MaskedTextBox.Text;
            configBean.TbUserProxyText = this.tbUserProxy.Text;
            configBean.TbSenhaProxyText = this.tbSenhaProxy.Text;
            // An unselected combo (-1) is saved as 0, the disabled-proxy choice.
            configBean.CbTipoProxyIndex = Math.Max(0, this.cbTipoProxy.SelectedIndex);

            return configBean;
        }

        private string cleanField(string str)
        {
            //Trim
            str = str.Trim();
            //Remove espacos em branco
            str = removeWhiteSpaces(str);

            // Only a length of exactly 3 is touched, which is what three separators with no digits
            // leave; a partly typed address keeps its dots.
            if (str.Length == 3)
            {
                //Remove virgula e ponto
                str = str.Replace(",", "");
                str = str.Replace(".", "");
            }

            return str;
        }

        /// <summary>
        /// Serves as the activation-code validator's callback: it copies the validator's IsValid
        /// into the flag and refreshes the button.
        /// </summary>
        public void onTextChanged()
        {
            isActivationCodeValid = vldCodigoAtivacao.IsValid;
            updateConfigButtonEnable();
        }

        public void onTextChangedTipoRede(System.Object sender, System.EventArgs args)
        {
            // Index 0 is ETHE; any other index, including -1 when nothing is selected, takes the
            // Wi-Fi branch.
            if (cbTipoRede.SelectedIndex == 0)
            {
                //ETHE
                this.tbNomeRede.Visible = false;
                this.cbSeguranca.Visible = false;
                this.tbCodigo.Visible = false;
                this.lblNomeRede.Visible = false;
                this.lblSeguranca.Visible = false;
                this.lblSenha.Visible = false;
                isNetworkTypeValid = true;
            }
            else
            {
                this.tbNomeRede.Visible = true;
                this.cbSeguranca.Visible = true;
                this.lblNomeRede.Visible = true;
                this.lblSeguranca.Visible = true;
                if (cbSeguranca.SelectedIndex != 0)
                {
                    this.lblSenha.Visible = true;
                    this.tbCodigo.Visible = true;
                }
                else
                {
                    this.lblSenha.Visible = false;
                    this.tbCodigo.Visible = false;
                }

                // Example: WIFI with SSID "rede", security WPA (index 2) and an empty password
                // gives senhaValida false; with NONE the password is hidden and not required.
                bool senhaValida = (cbSeguranca.SelectedIndex != 0) ? this.tbCodigo.TextLength > 0 : true;
                isNetworkTypeValid = (this.tbNomeRede.TextLength > 0) && senhaValida;
            }
            updateConfigButtonEnable();
        }

        /// <summary>
        /// readScreen uses the Visible flags set here to decide which LAN tags to send, so hiding a
        /// field also drops it from the request.
        /// </summary>
        public void onTextChangedTipoInterface(System.Object sender, System.EventArgs e)
        {
            // Index 0 is DHCP, which needs no addresses; any other index, including -1, requires
            // the fixed-address fields.
            if (cbTipoLan.SelectedIndex == 0)
            {
                //Esconder os campos da lan
                this.validIP.Visible = false;
                this.validMask.Visible = false;
                this.vldGateway.Visible = false;
                this.vldDns1.Visible = false;
                this.vldDns2.Visible = false;

                isInterfaceValid = true;
            }
            else
            {
                this.validIP.Visible = true;
                this.validMask.Visible = true;
                this.vldGateway.Visible = true;
                this.vldDns1.Visible = true;
                this.vldDns2.Visible = true;

                // DNS 2 passes when valid, or when removing spaces, dots and commas leaves
                // nothing; e.g. the blank mask "   .   .   ." becomes "" and is accepted.
                isInterfaceValid = this.validIP.IsValid && this.validMask.IsValid && this.vldGateway.IsValid && this.vldDns1.IsValid &&
                    (this.vldDns2.IsValid || Regex.Replace(this.vldDns2.MaskedTextBox.Text, "[ .,]", String.Empty).Length == 0);
            }

            updateConfigButtonEnable();
        }

        /// <summary>
        /// Shared by the proxy combo, the user and password boxes, the port box and validIPProxy's
        /// callback.
        /// </summary>
        public void onTextChangedTipoProxy(System.Object sender, System.EventArgs e)
        {
            if (getProxyConfiguracao() == ProxyConfiguracao.PROXY_DESABILITADO)
            {
                this.validIPProxy.Visible = false;               
                this.lblPorta.Visible = false;
                this.nudPorta.Visible = false;
                this.lbUserProxy.Visible = false;
                this.tbUserProxy.Visible = false;
                this.lbSenhaProxy.Visible = false;
                this.tbSenhaProxy.Visible = false;

                isProxyConfigValid = true;
            }
            else
            {
                this.validIPProxy.Visible = true;                
                this.lblPorta.Visible = true;
                this.nudPorta.Visible = true;
                this.lbUserProxy.Visible = true;
                this.tbUserProxy.Visible = true;
                this.lbSenhaProxy.Visible = true;
                this.tbSenhaProxy.Visible = true;

                //Verifica se ambos estao preenchidos ou ambos vazios
                bool senhaUsuarioOK = ((this.tbUserProxy.TextLength > 0) == (this.tbSenhaProxy.TextLength > 0));

                // The port must be above 0. The control itself allows 0 to 65535 and starts at
                // 3128.
                // The port comes from the text (an emptied box fails): Mono commits Value read here without the last keystroke.
                isProxyConfigValid = validIPProxy.IsValid && int.TryParse(this.nudPorta.Text, out int porta) && (porta > 0) && senhaUsuarioOK;
            }

            updateConfigButtonEnable();
        }

        /// <summary>
        /// This is the only line in the class that sets the button's Enabled; EnterKeyPressed reads
        /// the same state.
        /// </summary>
        private void updateConfigButtonEnable()
        {
            btConfigurar.Enabled = isActivationCodeValid && isNetworkTypeValid && isInterfaceValid && isProxyConfigValid;
        }

        /// <summary>
        /// The code and the XML are read here on the UI thread and passed in as strings, so the
        /// worker does not read controls to build the request.
        /// </summary>
        public void btConfigurar_Click(System.Object sender, System.EventArgs e)
        {
            //Registra todos os componentes de tela em memoria
            String codAct = this.vldCodigoAtivacao.MaskedTextBox.Text;
            // readScreen relies on Visible, which WinForms reports as false while the page or any
            // parent is hidden, so it is read here while the page is shown.
            String screen = this.readScreen();

            FormPrincipal.setProcessingScreen(true, this.Controls);
            BackgroundThread thread = new BackgroundThread(new ThreadStart(delegate { configurarRede(codAct, screen); }));
            thread.Start();
        }

        /// <summary>
        /// Sends the code and XML to the service from SatServiceLocator. A five-entry result is
        /// shown in ReturnScreen; any other result shows only the first entry's Value. The
        /// processing state is cleared afterwards.
        /// </summary>
        private void configurarRede(String codAtivacao, String configuracaoRedeXml)
        {
            FormPrincipal.setProcessingScreen(true, this.Controls);

            List<PelrizoPair> retorno = SatServiceLocator.getInstance().getService().configurarInterfaceDeRede(codAtivacao,
                   configuracaoRedeXml);

            //Se retorno for 5, standard
            if (retorno.Count == 5)
            {
                //Mostrar resposta classificada
                ReturnScreen rs = new ReturnScreen(retorno);
                rs.ShowDialog();
            }
            else
            {
                MessageBox.Show( retorno[0].Value);
            }

            FormPrincipal.setProcessingScreen(false, this.Controls);
        }

        /// <summary>
        /// Only index 1 turns the proxy on; index 0, -1 or any other value means no proxy.
        /// </summary>
        private ProxyConfiguracao getProxyConfiguracao()
        {
            if (cbTipoProxy.SelectedIndex == 0) return ProxyConfiguracao.PROXY_DESABILITADO;
            else if (cbTipoProxy.SelectedIndex == 1) return ProxyConfiguracao.PROXY_COM_CONFIGURACAO;            
            
            return ProxyConfiguracao.PROXY_DESABILITADO;
        }

        /// <summary>
        /// Builds the request by string concatenation, in control order. Each Wi-Fi or LAN tag is
        /// written only when its control is visible, so hidden fields are left out rather than sent
        /// empty. Example: ETHE with DHCP yields only tipoInter, tipoLan and proxy 0.
        /// </summary>
        private String readScreen()
        {
            String xml = String.Empty;
            ProxyConfiguracao pc = getProxyConfiguracao();

            xml += "<?xml version=\"1.0\" encoding=\"UTF-8\"?><config>";
            //Preenche o xml de configuração para o sat
            xml += StringUtils.makeTag("tipoInter", cbTipoRede.SelectedItem.ToString());

            if (this.tbNomeRede.Visible) xml += StringUtils.makeTag("SSID", tbNomeRede.Text);
            if (this.cbSeguranca.Visible) xml += StringUtils.makeTag("seg", this.cbSeguranca.SelectedItem.ToString());
            if (this.tbCodigo.Visible) xml += StringUtils.makeTag("codigo", tbCodigo.Text);
            if (cbTipoLan.Visible) xml += StringUtils.makeTag("tipoLan", this.cbTipoLan.SelectedItem.ToString());
            if (this.validIP.Visible) xml += StringUtils.makeTag("lanIP", 
                                                                StringUtils.IpWithoutLeftZero(this.validIP.MaskedTextBox.Text));
            if (this.validMask.Visible) xml += StringUtils.makeTag("lanMask", 
                                                                    StringUtils.IpWithoutLeftZero(this.validMask.MaskedTextBox.Text));
            if (this.vldGateway.Visible) xml += StringUtils.makeTag("lanGW", 
                                                                    StringUtils.IpWithoutLeftZero(this.vldGateway.MaskedTextBox.Text));
            if (this.vldDns1.Visible) xml += StringUtils.makeTag("lanDNS1", 
                                                                    StringUtils.IpWithoutLeftZero(this.vldDns1.MaskedTextBox.Text));
            // DNS 2 also needs IsValid and a non-empty result, so a blank second DNS adds no tag.
            if (this.vldDns2.Visible && this.vldDns2.IsValid)
            {
                String dns2 = StringUtils.IpWithoutLeftZero(this.vldDns2.MaskedTextBox.Text);
                if (dns2.Length > 0) xml += StringUtils.makeTag("lanDNS2", dns2);
            }

            // Always written, as 0 or 1 from getProxyConfiguracao; the four proxy tags follow only
            // for 1.
            xml += StringUtils.makeTag("proxy", ((int)pc).ToString());
            //Se proxy configurado
            if (pc != ProxyConfiguracao.PROXY_DESABILITADO)
            {
                xml += StringUtils.makeTag("proxy_ip",
                    StringUtils.IpWithoutLeftZero(this.validIPProxy.MaskedTextBox.Text));
                // Convert.ToString on the decimal port, e.g. 3128 gives "3128".
                xml += StringUtils.makeTag("proxy_porta", Convert.ToString(this.nudPorta.Value));
                xml += StringUtils.makeTag("proxy_user", this.tbUserProxy.Text);
                xml += StringUtils.makeTag("proxy_senha", this.tbSenhaProxy.Text);
            }
            xml += "</config>";
            return xml;
        }

        private void writeScreen(XmlDocument xml)
        {
            try
            {
                XmlNodeList nodeList = xml.ChildNodes;
                foreach (XmlNode node in nodeList.Item(1).ChildNodes)
                {
                    MessageBox.Show(node.Name);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Arquivo corrompido");
            }
        }

        /// <summary>
        /// Removes only the space character, including inner ones left after Trim, e.g. "1 2"
        /// becomes "12"; tabs are kept.
        /// </summary>
        private string removeWhiteSpaces(string str)
        {
            str = str.Replace(" ", "");
            return str;
        }

        /// <summary>
        /// Enter runs the same click handler only when the button is enabled, so the keyboard path
        /// obeys the same four flags.
        /// </summary>
        public override void EnterKeyPressed()
        {
            if (btConfigurar.Enabled)
            {
                this.btConfigurar_Click(null, null);
            }
        }

        public override ToolTip getTooltip()
        {
            return this.toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return this.pictureBox_ConfigurarRede;
        }
    }
}
