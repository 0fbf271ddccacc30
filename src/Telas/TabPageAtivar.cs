/*
 * Shows a tab page that collects an activation code (typed twice), a CNPJ, a UF and a certificate
 * type, then sends them to the SAT service for activation. Each validator calls vldTextChanged
 * when its text changes, and that method enables the Ativar button only when every input passes.
 * The click handler reads all inputs on the UI thread and passes them to a BackgroundThread that
 * runs ativarSAT. ativarSAT cleans the CNPJ, turns the UF into its numeric code, calls the service
 * and picks a result handler by certificate type. The handlers show a ReturnScreen dialog.
 */
using ActivationSoftware.Components;
using ActivationSoftware.Language;
using ActivationSoftware.SatServices;
using ActivationSoftware.SatServices.SatRemote;
using ActivationSoftware.Telas.Pages;
using ActivationSoftware.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static ActivationSoftware.Utils.FileUtils;

namespace ActivationSoftware.Telas
{
    /// <summary>
    /// Classe da tela de ativação
    /// </summary>
    public partial class TabPageAtivar : CustomTabPage
    {
        public TabPageAtivar()
        {
            InitializeComponent();
            // postInit configures the controls that InitializeComponent creates, so it must run
            // second.
            postInit();
        }

        public TabPageAtivar(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            postInit();
        }

        public void postInit()
        {
            Text = "Ativar SAT";

            // Each validator gets its rule, its tooltip and the shared callback before clear()
            // runs, so the cleared state is checked the same way as typed input.
            vldCnpj.addValidation(Validation.validateCnpj);
            vldCnpj.ToolTipText = "CNPJ Inválido";
            vldCnpj.TextChangedCallback = vldTextChanged;
            vldCnpj.clear();

            vldCodAtiv.addValidation(Validation.validateCodAtivacao);
            vldCodAtiv.ToolTipText = "Código de Ativação Inválido";
            vldCodAtiv.TextChangedCallback = vldTextChanged;
            vldCodAtiv.clear();

            vldCodAtivConf.addValidation(compararCodigoAtivacao);
            vldCodAtivConf.ToolTipText = "Os Códigos De Ativação Digitados Não Conferem";
            vldCodAtivConf.TextChangedCallback = vldTextChanged;
            vldCodAtivConf.clear();

            // FindString returns -1 when no item matches, and that leaves no item selected.
            cbUf.SelectedIndex = cbUf.FindString("SP");

            addToPersistentList(vldCnpj);
            addToPersistentList(cbUf);

            // Overrides the designer's Enabled = false, so ICP-Brasil can be chosen.
            rbIcpBrasil.Enabled = true;

            setToolTip(toolTip, rbAcSat, "RB_AtivarSAT_ACSAT");
            setToolTip(toolTip, rbIcpBrasil, "RB_AtivarSAT_ICP-Brasil");
            setToolTip(toolTip, rbRenovacao, "RB_RenovarCertificado");
        }

        /// <summary>
        /// The argument is ignored. The result depends on both fields, so vldTextChanged rechecks
        /// the confirmation whenever either field changes.
        /// </summary>
        bool compararCodigoAtivacao(string e)
        {
            return vldCodAtiv.MaskedTextBox.Text == vldCodAtivConf.MaskedTextBox.Text;
        }

        private void btAtivar_Click(object sender, EventArgs e)
        {
            int timeOut = 720000;
            FormPrincipal.setTimedProcess(Controls, "Realizando processo de Ativação...", timeOut);

            // Values are copied into locals here, so the background lambda captures plain strings
            // and not controls.
            string codAtivacao = vldCodAtiv.MaskedTextBox.Text;

            string cnpj = vldCnpj.MaskedTextBox.Text;

            // Needs a valid SelectedIndex. clearScreen and TabPageAtivar_OnSelectEvent keep one
            // set.
            string comboUF = cbUf.Items[cbUf.SelectedIndex].ToString();

            //Tipo de certificado
            TipoCertificado tipoCertificado = TipoCertificado.ACSAT;
            // If no radio button is checked, the type stays ACSAT.
            if (rbAcSat.Checked)
                tipoCertificado = TipoCertificado.ACSAT;
            else if (rbIcpBrasil.Checked)
                tipoCertificado = TipoCertificado.ICPBRASIL;
            else if (rbRenovacao.Checked)
                tipoCertificado = TipoCertificado.RENOVACAO;

            BackgroundThread t = new BackgroundThread(() => ativarSAT(codAtivacao, cnpj, comboUF, tipoCertificado));
            t.Start();
        }

        private void ativarSAT(string codAtivacao, string cnpj, string comboUF, TipoCertificado tipoCertificado)
        {
            int tpCert = (int)tipoCertificado;

            // Removes the separators left by the "99.999.999/9999-99" mask, so
            // "12,345,678/0001-90" becomes "12345678000190".
            cnpj = cnpj.Replace(",", "");
            cnpj = cnpj.Replace("/", "");
            cnpj = cnpj.Replace("-", "");
            string strCUF = HashTableIbge.getValue(comboUF);
            // HashTableIbge maps the UF abbreviation to a numeric string. Convert.ToInt32 throws
            // on non-numeric text and returns 0 for null.
            int intCUF = Convert.ToInt32(strCUF);

            // From the choice captured on the UI thread: ACSAT, ICPBRASIL and RENOVACAO (1 to 3)
            // follow the order of ActivationCertificateTypeGUI.
            ActivationCertificateTypeGUI certType = (ActivationCertificateTypeGUI)(tpCert - 1);

            List<PelrizoPair> retorno = SatServiceLocator.getInstance().getService().ativarSat(tpCert, codAtivacao, cnpj, intCUF, certType);

            // A null result only re-enables the screen. The progress bar call at the end is
            // skipped.
            if (retorno == null)
            {
                FormPrincipal.enableScreen(true);
                return;
            }
            // A short list is treated as a plain message: the first pair's value is converted to
            // UTF-8 and shown.
            if (retorno.Count < 4)
            {
                string val = retorno[0].Value;
                val = StringUtils.convertToUtf8(val);

                MessageBox.Show(val);
            }
            else
            {
                switch (tipoCertificado)
                {
                    case TipoCertificado.ICPBRASIL:
                        handleCertificadoICPBrasil(retorno, codAtivacao);
                        break;
                    case TipoCertificado.RENOVACAO:
                        handleCertificadoRenovacao(retorno, codAtivacao);
                        break;
                    case TipoCertificado.ACSAT:
                        handleCertificadoACSAT(retorno, codAtivacao);
                        break;
                }
            }
            // ShowDialog blocks in every handler, so the progress bar is turned off only after the
            // dialog closes.
            FormPrincipal.disableProgressBar(Controls);
        }

        /// <summary>
        /// Clears the inputs
        /// </summary>
        public void clearScreen()
        {
            vldCnpj.clear();
            vldCodAtiv.clear();
            vldCodAtivConf.clear();
            cbUf.SelectedIndex = cbUf.FindString("SP");
            vldTextChanged();
        }

        private void vldCodAtiv_LostFocus(object sender, EventArgs e)
        {
            vldCodAtivConf.recheck();
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            rbAcSat.Checked = true;
            clearScreen();
        }

        /// <summary>
        /// Método de callback executado assim que um TextBox tem o seu texto alterado
        /// </summary>
        private void vldTextChanged()
        {
            vldCodAtiv.checkValidity();
            vldCodAtivConf.checkValidity();
            // The confirmation is compared by text here, not through its IsValid flag.
            btAtivar.Enabled = vldCnpj.IsValid && vldCodAtiv.IsValid && vldCodAtivConf.MaskedTextBox.Text == vldCodAtiv.MaskedTextBox.Text;
        }

        public override void EnterKeyPressed()
        {
            if (btAtivar.Enabled)
            {
                // Reuses the click handler. Neither argument is read, so passing nulls is
                // harmless.
                btAtivar_Click(null, null);
            }
        }

        private void handleCertificadoICPBrasil(List<PelrizoPair> retorno, string codAtivacao)
        {
            ReturnScreen rs = ReturnScreen.newReturnScreenWithLogExtraction(retorno, codAtivacao);
            rs.ShowDialog();
        }

        private void handleCertificadoACSAT(List<PelrizoPair> retorno, string codAtivacao)
        {
            string analysis = string.Empty;

            // ativarSAT calls this only when there are at least 4 pairs, so from there this branch
            // always runs.
            if (retorno.Count != 1)
            {
                ReturnScreen rs;
                // On failure, up to 15 log entries are analysed, any warning is added as an
                // "Aviso" pair, and the logs are pulled with the default code instead of the one
                // the user typed.
                if (!ReturnCodesSefaz.isReturnCode(ReturnCodesSefaz.ReturnCode.ACTIVATION_SUCCESSFULL, retorno))
                {
                    List<string> errorMsgs;
                    analysis = LogAnalyser.LogAnalysis(out errorMsgs, 15);

                    if (analysis != string.Empty)
                        retorno.Add(new PelrizoPair("Aviso", analysis));

                    rs = ReturnScreen.newReturnScreenWithLogExtraction(retorno, Constants.DEFAULT_ACTIVATION_CODE);
                }
                else
                    rs = new ReturnScreen(retorno);

                // Fills the progress bar before the blocking dialog opens.
                FormPrincipal.setProgressBar(Controls, FormPrincipal.ProgressBarValue.MAXIMUM);
                rs.ShowDialog();
            }
        }

        private void handleCertificadoRenovacao(List<PelrizoPair> retorno, string codAtivacao)
        {
            // Renewal builds its dialog from a simple log that LogAnalyser looks up by the entered
            // activation code.
            ReturnScreen rs = ReturnScreen.newReturnScreenWithLogProvided(retorno, LogAnalyser.getLogSimple(codAtivacao));
            rs.ShowDialog();
        }

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_Ativar;
        }

        private void radioButtons_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip title follows the hovered radio button's label.
            // pictureBox_AtivarSAT_MouseEnter sets it back to "Ativar SAT".
            if (sender is RadioButton)
                toolTip.ToolTipTitle = ((RadioButton)sender).Text;
        }

        private void pictureBox_AtivarSAT_MouseEnter(object sender, EventArgs e)
        {
            toolTip.ToolTipTitle = "Ativar SAT";
        }

        private void radioButtons_CheckedChanged(object sender, EventArgs e)
        {
            // Renewal relabels the action button "Gerar CSR". The other two types use "Ativar".
            if (rbAcSat.Checked || rbIcpBrasil.Checked)
                btAtivar.Text = "Ativar";
            else if (rbRenovacao.Checked)
                btAtivar.Text = "Gerar CSR";
        }

        void TabPageAtivar_OnSelectEvent()
        {
            // When the page is selected, an out-of-range UF index is replaced by SP, or by the
            // first item if SP is missing. This keeps btAtivar_Click's Items lookup valid.
            Func<int, bool> validUFIndex = index => index >= 0 && index < cbUf.Items.Count;

            if (!validUFIndex(cbUf.SelectedIndex))
            {
                int spIndex = cbUf.FindString("SP");
                cbUf.SelectedIndex = validUFIndex(spIndex) ? spIndex : 0;
            }
        }
    }
}
