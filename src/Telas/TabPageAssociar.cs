/*
 * Collects an activation code, the contributor and software-house CNPJs and a signature, then asks
 * the SAT service to associate that signature. Three radio buttons pick the mode: a base64
 * signature typed or loaded from a file, a signature generated from a local certificate picked in
 * the combo box, or fixed homologation values. Text changes and mode changes lead to
 * verifyBtAssociationEnabled, which gates the Associar button. Certificate signatures are cached
 * against their inputs so that repeated events do not sign again. The association call runs on a
 * background thread, with the processing screen shown while it runs.
 */
using ActivationSoftware.Components;
using ActivationSoftware.SatServices;
using ActivationSoftware.SatServices.SatRemote;
using ActivationSoftware.Telas.Pages;

using ActivationSoftware.Telas;
using ActivationSoftware.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ActivationSoftware.Telas
{
    public partial class TabPageAssociar : CustomTabPage 
    {
        /// <summary>
        /// Created by initializeComboBox when certificate mode is entered; getSignature is reached
        /// only while the combo box is enabled, which that initialization requires.
        /// </summary>
        private GerarAssinatura gerarAssinatura;
        /// <summary>
        /// Used when certificates exist; with none, the width is fitted to the placeholder text
        /// instead.
        /// </summary>
        private const int DEFAULT_CB_CERTIFICATES_WIDTH = 120;

        /*
         * Construtores
         */
        public TabPageAssociar()
        {
            InitializeComponent();
            postInit();
        }
       
        public TabPageAssociar(IContainer container)
        {
            // Registers the page with the given container before its controls are built.
            container.Add(this);
            InitializeComponent();
            postInit();
        }

        /*
         * Inicializacoes da componente
         */
        public void postInit()
        {
            Text = "Associar Assinatura";
            // The two CNPJ callbacks also try to regenerate a certificate signature, while the
            // activation code callback only rechecks the button.
            vldCnpj.TextChangedCallback = vldCnpjContribuinteTextChanged;
            vldCnpj.ToolTipText = "CNPJ Contribuinte Inválido";
            vldCnpj.addValidation(Validation.validateCnpj);
            vldCnpj.clear();

            vldCodigoAtivacao.addValidation(Validation.validateCodAtivacao);
            vldCodigoAtivacao.ToolTipText = "Código de Ativação Inválido";
            vldCodigoAtivacao.TextChangedCallback = vldTextChanged;
            vldCodigoAtivacao.clear();

            vldCnpjSoftHouse.addValidation(Validation.validateCnpj);
            vldCnpjSoftHouse.TextChangedCallback = vldCnpjSoftHouseTextChanged;
            vldCnpjSoftHouse.ToolTipText = "CNPJ Software House Inválido";
            vldCnpjSoftHouse.clear();

            FileUtils.setToolTip(toolTip, rbArquivo, "RB_Associar_Arquivo");
            FileUtils.setToolTip(toolTip, rbCertificado, "RB_Associar_Certificado");
            FileUtils.setToolTip(toolTip, rbHomologacao, "RB_Associar_Homologação");

            // The activation code is not added to this list, unlike the CNPJs, the signature and
            // the mode buttons.
            addToPersistentList(vldCnpj);
            addToPersistentList(vldCnpjSoftHouse);
            addToPersistentList(txAssinatura);
            addToPersistentList(rbArquivo);
            addToPersistentList(rbCertificado);
            addToPersistentList(rbHomologacao);
            OnFormCloseEvent += TabPageAssociar_OnFormCloseEvent;
        }

        void TabPageAssociar_OnFormCloseEvent()
        {
            // An error message left in the signature box switches the page back to base64 mode; if
            // that changes the mode, rbChanged empties the box.
            if (isInvalidSignature()) rbArquivo.Checked = true;
        }

         void vldTextChanged()
        {
            verifyButtonsEnabled(); 
        }

        /**
         * Initializes combobox with values
         */
        void initializeComboBox()
        {
            // A new instance on every entry into certificate mode, so the certificate list is read
            // again each time.
            gerarAssinatura = new GerarAssinatura();

            string[] certs = gerarAssinatura.getCertificatesAsString();

            cbCertificates.Items.Clear();

            Object[] objectArray = certs;
            
            cbCertificates.Items.AddRange(objectArray);
            // Sorting is applied after AddRange, so the items and index 0 are in sorted order.
            cbCertificates.Sorted = true;

            // With no certificates, a placeholder item is shown in a disabled box sized to fit its
            // text plus the scrollbar width.
            if (cbCertificates.Items.Count <= 0)
            {
                cbCertificates.Items.Insert(0, "Nenhum Certificado encontrado");
                cbCertificates.Enabled = false;
                cbCertificates.Width = cb_getLongestWidthFromDropDown() + SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                cbCertificates.Enabled = true;
                cbCertificates.Width = DEFAULT_CB_CERTIFICATES_WIDTH;
            }

            cbCertificates.DropDownWidth = cb_getLongestWidthFromDropDown();
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted; the signature
            // for the first item comes from rbCertificado's Click, which runs after CheckedChanged
            // has rebuilt this list.
            cbCertificates.SelectedIndex = 0;
        }

        private string cnpjFromMaskedText(ValidatorComponent vld)
        {
            // Strips commas, slashes and hyphens and trims the ends; for example
            // "12,345,678/0001,90" becomes "12345678000190". Unfilled positions inside the mask
            // stay as spaces.
            string cnpjSoftHouse = vld.MaskedTextBox.Text;

            cnpjSoftHouse = cnpjSoftHouse.Replace(",", "");
            cnpjSoftHouse = cnpjSoftHouse.Replace("/", "");
            cnpjSoftHouse = cnpjSoftHouse.Replace("-", "");
            cnpjSoftHouse = cnpjSoftHouse.Trim();

            return cnpjSoftHouse;
        }

        void vldCnpjContribuinteTextChanged()
        {
            verifyAndGenerateSignatureIfPossible();
            verifyButtonsEnabled();
        }

        void vldCnpjSoftHouseTextChanged()
        {
            verifyAndGenerateSignatureIfPossible();
            verifyButtonsEnabled();
        }

        void verifyAndGenerateSignatureIfPossible()
        {
            // Signing needs both CNPJs valid, certificate mode selected and a real certificate
            // list (the box is disabled when only the placeholder is shown).
            if (!vldCnpj.IsValid || !vldCnpjSoftHouse.IsValid || rbCertificado.Checked == false ||
                !cbCertificates.Enabled)
            {
                return;
            }
           
            // The cache key includes the current signature text, so if the box now holds different
            // text the signature is generated again.
            if (isSignatureCached())
            {
                return;
            }

            computeSignatureForComboBox();
            // The cache records whatever text was produced, including the error text; the same
            // inputs will not be signed again until a CNPJ, the certificate or the text changes.
            cacheSignature();
        }

        bool isSignatureCached()
        {
            if (cachedSignature == null) return false;

            // SelectedItem is non-null here because the combo box is enabled only after
            // initializeComboBox set SelectedIndex to 0.
            if ((cachedSignature.Value.cnpj != cnpjFromMaskedText(vldCnpj)) || 
                (cachedSignature.Value.cnpjSoft != cnpjFromMaskedText(vldCnpjSoftHouse)) ||
                (cachedSignature.Value.comboCert != cbCertificates.SelectedItem.ToString()) ||
                (cachedSignature.Value.signature != txAssinatura.Text))
            {
                return false;
            }

            return true;
        }

        void cacheSignature()
        {
            SignatureComponent cache = new SignatureComponent();
            cache.cnpj = cnpjFromMaskedText(vldCnpj);
            cache.cnpjSoft = cnpjFromMaskedText(vldCnpjSoftHouse);
            cache.comboCert = cbCertificates.SelectedItem.ToString();
            cache.signature = txAssinatura.Text;

            cachedSignature = cache;
        }

        void btClear_Click(object sender, EventArgs e)
        {
            vldCnpj.clear();
            vldCnpjSoftHouse.clear();             
            txAssinatura.Clear();
            vldCodigoAtivacao.clear();
            // The fields are cleared before the mode is reset; if the mode actually changes,
            // rbChanged restores editable fields and hides the version group.
            rbArquivo.Checked = true;
            verifyButtonsEnabled();
        }

        /// <summary>
        /// Runs on the background thread started by btAssociar_Click, using the values read before
        /// that thread started.
        /// </summary>
        void associarAssinatura(string codAtivacao, string cnpjSoft, string cnpjCont,string assinaturaCnpj)
        {
            FormPrincipal.setProcessingScreen(true, Controls);

            cnpjSoft = cnpjSoft.Replace(",", "");
            cnpjSoft = cnpjSoft.Replace("/", "");
            cnpjSoft = cnpjSoft.Replace("-", "");
            cnpjSoft = cnpjSoft.Trim();

            cnpjCont = cnpjCont.Replace(",", "");
            cnpjCont = cnpjCont.Replace("/", "");
            cnpjCont = cnpjCont.Replace("-", "");
            cnpjCont = cnpjCont.Trim();


            AssociateCertificateGUI tipoCertificado = getTipoCertificado();

            // The software-house CNPJ comes first, then the contributor's, matching the order that
            // getSignature signs.
            var pairList = SatServiceLocator.getInstance().getService().associarAssinatura(codAtivacao, cnpjSoft + cnpjCont, assinaturaCnpj, tipoCertificado);

            if (pairList == null)
            {
                FormPrincipal.setProcessingScreen(false, Controls);
                return;
            }
            else if (pairList.Count == 5)
            {
                ReturnScreen returnScreen = new ReturnScreen(pairList);
                returnScreen.ShowDialog();
            }
            else
            {
				string result =  pairList[0].Value;
				result = StringUtils.convertToUtf8(result);
                MessageBox.Show(result);
            }

            FormPrincipal.setProcessingScreen(false, Controls);
        }

        AssociateCertificateGUI getTipoCertificado()
        {
            // Base64 when rbArquivo is checked, certificate when rbCertificado is, and
            // homologation in every other case.
            if (rbArquivo.Checked)
            {
                return AssociateCertificateGUI.AssinaturaBase64;
            }
            else if (rbCertificado.Checked)
            {

                return AssociateCertificateGUI.Certificado;
            }
            else
            {
                return AssociateCertificateGUI.Homologacao;
            }
        }

        void btAssociar_Click(object sender, EventArgs e)
        {
            // The activation code is passed as the masked text, without the stripping applied to
            // the CNPJs.
            string codAtivacao = vldCodigoAtivacao.MaskedTextBox.Text;
            string cnpjSoft = vldCnpjSoftHouse.MaskedTextBox.Text;
            string cnpjCont = vldCnpj.MaskedTextBox.Text;
            string assinaturaCnpj = txAssinatura.Text;

            // Inputs are read into locals here, on the UI thread, so the worker uses a snapshot
            // taken when the click happened.
            BackgroundThread t = new BackgroundThread(delegate() { associarAssinatura(codAtivacao, cnpjSoft, cnpjCont, assinaturaCnpj); });
            t.Start();
        }

        string getSignature()
        {
            string contentToSign = string.Empty;
            int index = 0;
            string type = "";
            // Invoke runs the delegate on the control's thread and waits for it, so the combo box
            // and fields are read there whichever thread calls this.
            this.Invoke(new MethodInvoker(() =>
                {
                    // The certificate index is the first five characters of the item text parsed
                    // as an integer, and the type is characters 7 to 10 trimmed; the placeholder
                    // item never reaches this because the box is then disabled.
                    index = Convert.ToInt32(cbCertificates.Items[cbCertificates.SelectedIndex].ToString().Substring(0, 5));
                    type = cbCertificates.Items[cbCertificates.SelectedIndex].ToString().Substring(7, 4).Trim();
                    contentToSign = cnpjFromMaskedText(vldCnpjSoftHouse) + cnpjFromMaskedText(vldCnpj);
                }));

            string hash = new string(' ', 1024);
            string signature = new string(' ', 1024);
            string base64 = new string(' ', 1024);

            // Only the base64 signature is read back, and only when SignFile returns true; the
            // 1024-space strings are the starting values for the ref arguments.
            return gerarAssinatura.SignFile(contentToSign, index, type, ref hash, ref signature, ref base64) ? base64 : "";
        }

        bool compareCnpjs(string cnpjSoftHouse)
        {
            vldCnpjSoftHouse.ToolTipText = "CNPJ Software House Inválido";

            if (vldCnpj.MaskedTextBox.Text == cnpjSoftHouse)
            {
                vldCnpjSoftHouse.ToolTipText = "CNPJ Software House Idêntico ao CNPJ Contribuinte";
                return false;
            }
            else
            {
                return true;
            }
        }

        void btPesquisar_Click(object sender, EventArgs e)
        {
            ofdAssinatura.Title = "Carregue o arquivo desejado";
            ofdAssinatura.ShowDialog();
        }

        void txAssinaturaChanged(object sender, EventArgs e)
        {
            // In base64 mode, every character other than letters, digits, space, '+', '/', '=' and
            // '-' is removed; for example "ab\r\ncd" becomes "abcd". A repeated pass over the
            // filtered text removes nothing more.
            if (rbArquivo.Checked)
                //remove invalid characters
                txAssinatura.Text = Regex.Replace(txAssinatura.Text, "[^a-zA-Z0-9 +/=-]", "");
            verifyButtonsEnabled();
        }

        void ofdCrt_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The parameter shadows the field of the same name; both refer to the dialog that
            // raised FileOk.
            OpenFileDialog ofdAssinatura = (OpenFileDialog) sender;

            try
            {
                txAssinatura.Text = File.ReadAllText(ofdAssinatura.FileName);
            }
            catch (Exception)
            {
                MessageBox.Show("Falha de Leitura do Arquivo de Assinatura. Por favor, tente novamente.");
            }
            
            verifyButtonsEnabled();
        }

        void verifyButtonsEnabled()
        {
            verifyBtAssociationEnabled();
        }

        void verifyBtAssociationEnabled()
        {
            // Enabled only when the signature is non-empty, does not start with the error prefix,
            // and all three validators pass.
            btAssociar.Enabled = txAssinatura.Text.Length > 0
			 									 && !isInvalidSignature() && vldCnpj.IsValid
			 									 && vldCnpjSoftHouse.IsValid && vldCodigoAtivacao.IsValid;                
        }

        /// <summary>
        /// Each branch tests which button is checked now rather than the sender, so the handler
        /// gives the same state whichever button raised the event.
        /// </summary>
        void rbChanged(object sender, EventArgs e)
        {
            if (rbArquivo.Checked)
            {
                cbCertificates.Enabled = false;
                btPesquisar.Enabled = true;
                txAssinatura.ReadOnly = false;
                vldCnpjSoftHouse.MaskedTextBox.ReadOnly = false;
                vldCnpj.MaskedTextBox.ReadOnly = false;
                clearAssinatura();
                gbModelo.Visible = false;
            }
            else if (rbCertificado.Checked)
            {
                btPesquisar.Enabled = false;
                txAssinatura.ReadOnly = true;
                vldCnpjSoftHouse.MaskedTextBox.ReadOnly = false;
                vldCnpj.MaskedTextBox.ReadOnly = false;
                // The CNPJ fields become editable but keep any values set earlier, for example the
                // homologation ones.
                initializeComboBox();
                gbModelo.Visible = false;
            }
            else if (rbHomologacao.Checked)
            {
                cbCertificates.Enabled = false;             
                btPesquisar.Enabled = false;
                gbModelo.Visible = true;

                // The contributor CNPJ for homologation depends on the selected version;
                // rdBilbao_CheckedChanged keeps it in step afterwards.
                if (rdBilbao.Checked)
                {
                    vldCnpj.MaskedTextBox.Text = Constants.CNPJ_CONTRIBUINTE_PRIRIRO_SA_HOMOLOGACAO;
                }
                else
                {
                    vldCnpj.MaskedTextBox.Text = Constants.CNPJ_CONTRIBUINTE_PRIRIRO_HOMOLOGACAO;
                }
                                 
                vldCnpj.MaskedTextBox.ReadOnly = true;
                vldCnpjSoftHouse.MaskedTextBox.Text = Constants.CNPJ_SOFTHOUSE_HOMOLOGACAO;
                vldCnpjSoftHouse.MaskedTextBox.ReadOnly = true;
                txAssinatura.Text = Constants.ASSINATURA_DIGITAL_CNPJ_HOMOLOGACAO;
                txAssinatura.ReadOnly = true;
            }

            // Rechecked because the mode change may have filled, cleared or locked the fields the
            // button depends on.
            verifyBtAssociationEnabled();
        }

        void clearAssinatura()
        {
            txAssinatura.Text = "";
        }

        public override void EnterKeyPressed()
        {
            if (btAssociar.Enabled)
            {
                // Enter starts the association only when the button itself would be clickable.
                btAssociar_Click(null, null);
            }
        }

        void cbCertificates_UpdateSignatureEvent(object sender, EventArgs e)
        {
            // Also raised by rbCertificado's Click; returns when there is no real certificate to
            // sign with.
            if (!cbCertificates.Enabled) return;

            if (!vldCnpj.IsValid || !vldCnpjSoftHouse.IsValid)
            {
                // The error text starts with the error prefix, so it also keeps Associar disabled.
                txAssinatura.Text = erro + erroCnpj;
            }
            else verifyAndGenerateSignatureIfPossible();
        }

        void computeSignatureForComboBox()
        {
            string signature = getSignature();

            // getSignature returns an empty string when SignFile fails, which is shown as the
            // certificate error.
            if (string.IsNullOrEmpty(signature))
                txAssinatura.Text = erro + erroCertificado;
            else
                txAssinatura.Text = signature;
        }

        /// <summary>
        /// isInvalidSignature treats any signature text beginning with this prefix as invalid,
        /// including text typed by the user.
        /// </summary>
        readonly string erro = "Erro! ";
        readonly string erroCertificado = "Não foi possível gerar a assinatura a partir do certificado selecionado.";
        readonly string erroCnpj = "Os CNPJs não são válidos";
        /// <summary>
        /// Stays null until the first certificate signature is produced.
        /// </summary>
        SignatureComponent? cachedSignature = null;

        /**
         * Computes the the largest width from the dropdown items inside a combobox
         */
        int cb_getLongestWidthFromDropDown()
        {
            // Returns the widest measured item text, plus the scrollbar width when the list has
            // more items than MaxDropDownItems; an empty list gives 0.
            int _width = 0;

            //Make a reference to the owner ComboBox
            Graphics g = cbCertificates.CreateGraphics();
            System.Drawing.Font font = cbCertificates.Font;

            //Checks if a scrollbar will be displayed.
            int _vertScrollBarWidth = (cbCertificates.Items.Count > cbCertificates.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            int _newWidth;
            // Each item is cast to string, which holds because the box is only filled with strings
            // from getCertificatesAsString or the placeholder.
            foreach (string s in cbCertificates.Items)
            {
                //Meseaure the string
                _newWidth = (int)g.MeasureString(s, font).Width + _vertScrollBarWidth;

                if (_width < _newWidth)
                {
                    _width = _newWidth;
                }
            }
            g.Dispose();

            return _width;
        }

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_Associar;
        }

        void radioButtons_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip title follows the hovered radio button's text; the picture box sets a
            // general title instead.
            if(sender is RadioButton)
                toolTip.ToolTipTitle = ((RadioButton)sender).Text;
        }

        void pictureBox_Associar_MouseEnter(object sender, EventArgs e)
        {
            toolTip.ToolTipTitle = "Associar Assinatura";
        }

        bool isInvalidSignature()
        {
            return txAssinatura.Text.StartsWith(erro);
        }

        private void rdBilbao_CheckedChanged(object sender, EventArgs e)
        {
            // The version group is visible only in homologation mode, so this toggles the
            // contributor CNPJ between the two homologation values.
            if (rdBilbao.Checked)
            {
                vldCnpj.MaskedTextBox.Text = Constants.CNPJ_CONTRIBUINTE_PRIRIRO_SA_HOMOLOGACAO;
            }
            else
            {
                vldCnpj.MaskedTextBox.Text = Constants.CNPJ_CONTRIBUINTE_PRIRIRO_HOMOLOGACAO;
            }
        }
    }
}
