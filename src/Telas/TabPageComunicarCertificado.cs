/*
 * Sends an activation code and a certificate text to the SAT service and shows the reply. The
 * Comunicar button is enabled only while the validator reports the code valid and the certificate
 * box is not empty, and both the validator callback and the text box event re-check this. A click,
 * or Enter while the button is enabled, reads both texts on the UI thread and runs the service
 * call on a BackgroundThread. That call shows a processing screen while it waits, then shows
 * either a plain message or a ReturnScreen dialog, depending on how many pairs come back.
 */
using ActivationSoftware.Components;
using ActivationSoftware.Properties;
using ActivationSoftware.Telas.Pages;
using ActivationSoftware.Utils;
using ActivationSoftware.SatServices;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using static ActivationSoftware.Utils.StringUtils;

namespace ActivationSoftware.Telas
{
    public class TabPageComunicarCertificado : CustomTabPage
    {
        private Button btConsultar;
        private Button btClear;
        private ValidatorComponent vldCodAtivacao;
        private PictureBox pictureBox_ComunicarCertificado;
        private ToolTip toolTip;
        private TextBox txCSR;
        private Label lblCertificado;
        private System.ComponentModel.IContainer components = null;

        public TabPageComunicarCertificado()
        {
            InitializeComponent();
            postInit();
        }

        public TabPageComunicarCertificado(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            postInit();
        }

        /// <summary>
        /// Must run after InitializeComponent, which creates vldCodAtivacao and sets its
        /// TextChangedCallback to null; the callback assigned here replaces that null.
        /// </summary>
        public void postInit()
        {
            this.Text = "Comunicar Certificado";
            vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";
            
            vldCodAtivacao.addValidation(Validation.validateCodAtivacao);
            vldCodAtivacao.TextChangedCallback = OnTextChanged;            
        }

        private void OnTextChanged()
        {
            updateButtonState();
        }

        private void btConsultar_Click(object sender, System.EventArgs e)
        {
            // Both texts are read here on the UI thread, before the thread starts, so the
            // background work receives plain strings and never reads the controls.
            string codAtivacao = vldCodAtivacao.MaskedTextBox.Text;
            string certificado = txCSR.Text;

            BackgroundThread backgroundThread = new BackgroundThread(() => comunicarCertificado(codAtivacao, certificado));
                       
            backgroundThread.Start();
        }

        /// <summary>
        /// Runs on the background thread. A null response only switches the processing screen off.
        /// With fewer than five pairs, only the first pair's value is shown, after convertToUtf8;
        /// with five or more, the whole list goes to ReturnScreen. For example, a one-pair reply
        /// gives a message box and a six-pair reply gives the dialog.
        /// </summary>
        private void comunicarCertificado(string codAtivacao, string certificado){
            // Both exits below switch this screen back off.
            FormPrincipal.setProcessingScreen(true, this.Controls);

            List<PelrizoPair> response = SatServiceLocator.getInstance().getService().comunicarCertificadoICPBrasil(codAtivacao, certificado);

            if (response == null)
            {
                FormPrincipal.setProcessingScreen(false, this.Controls);
                return;
            }

            if (response.Count < 5)
            {
                string mensagem = response[0].Value;                
                string mensagemConvertida = convertToUtf8(mensagem);
                MessageBox.Show(mensagemConvertida);
            }
            else
            {
                ReturnScreen returnScreen = new ReturnScreen(response);
                returnScreen.ShowDialog();
            }
                                 
            FormPrincipal.setProcessingScreen(false, this.Controls);
        }
                
        private void pictureBox_ComunicarCertificado_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Help;
        }

        private void pictureBox_ComunicarCertificado_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        private void pictureBox_ComunicarCertificado_Click(object sender, System.EventArgs e)
        {
            // The hover delays set to int.MaxValue in InitializeComponent keep the tooltip from
            // appearing on its own, so it is shown explicitly on click.
            this.toolTip.Show(toolTip.GetToolTip(pictureBox_ComunicarCertificado), pictureBox_ComunicarCertificado);
        }

        private void ComunicarCertificadoEnter()
        {
            // Goes through the same enabled check as the button, so Enter cannot send input that
            // updateButtonState has rejected.
            if (btConsultar.Enabled)
            {
                btConsultar_Click(null, null);
            }
        }

        private void btClear_Click(object sender, System.EventArgs e)
        {
            vldCodAtivacao.clear();
            // Clearing the text box fires TextChanged, which disables the button because the
            // length becomes 0.
            txCSR.Clear();
        }

        public override void EnterKeyPressed()
        {
            ComunicarCertificadoEnter();
        }

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_ComunicarCertificado;
        }

        private void txCSR_TextChanged(object sender, System.EventArgs e)
        {
            updateButtonState();
        }

        public void updateButtonState()
        {
            // For example, a valid code with an empty certificate gives false, and so does any
            // certificate text paired with an invalid code.
            btConsultar.Enabled = vldCodAtivacao.IsValid && txCSR.Text.Length > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);
            this.pictureBox_ComunicarCertificado = new PictureBox();
            this.lblCertificado = new Label();
            this.txCSR = new TextBox();
            this.btConsultar = new Button();
            this.btClear = new Button();
            this.vldCodAtivacao = new ValidatorComponent();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ComunicarCertificado)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Comunicar Certificado";
            // 
            // pictureBox_ComunicarCertificado
            // 
            this.pictureBox_ComunicarCertificado.Image = Resources.help_icon1;
            this.pictureBox_ComunicarCertificado.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_ComunicarCertificado.Name = "pictureBox_ComunicarCertificado";
            this.pictureBox_ComunicarCertificado.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_ComunicarCertificado.TabIndex = 12;
            this.pictureBox_ComunicarCertificado.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox_ComunicarCertificado, "Exibe informações operacionais do SAT. Obs.: usar código\r\n de ativação '00000000' se o SAT não estiver ativado.\r\n");
            this.pictureBox_ComunicarCertificado.Click += new System.EventHandler(this.pictureBox_ComunicarCertificado_Click);
            this.pictureBox_ComunicarCertificado.MouseEnter += new System.EventHandler(this.pictureBox_ComunicarCertificado_MouseEnter);
            this.pictureBox_ComunicarCertificado.MouseLeave += new System.EventHandler(this.pictureBox_ComunicarCertificado_MouseLeave);
            // 
            // lblCertificado
            // 
            this.lblCertificado.AutoSize = true;
            this.lblCertificado.Location = new System.Drawing.Point(18, 83);
            this.lblCertificado.Name = "lblCertificado";
            this.lblCertificado.Size = new System.Drawing.Size(57, 13);
            this.lblCertificado.TabIndex = 14;
            this.lblCertificado.Text = "Certificado";
            // 
            // txCSR
            // 
            this.txCSR.Location = new System.Drawing.Point(21, 99);
            this.txCSR.Multiline = true;
            this.txCSR.Name = "txCSR";
            this.txCSR.ScrollBars = ScrollBars.Both;
            this.txCSR.Size = new System.Drawing.Size(566, 117);
            this.txCSR.TabIndex = 5;
            this.txCSR.TextChanged += new System.EventHandler(this.txCSR_TextChanged);
            // 
            // btConsultar
            // 
            this.btConsultar.Enabled = false;
            this.btConsultar.Location = new System.Drawing.Point(593, 222);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new System.Drawing.Size(75, 23);
            this.btConsultar.TabIndex = 15;
            this.btConsultar.Text = "Comunicar";
            this.btConsultar.UseVisualStyleBackColor = true;
            this.btConsultar.Click += new System.EventHandler(this.btConsultar_Click);
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(512, 222);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.TabIndex = 10;
            this.btClear.Text = "Limpar";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // vldCodAtivacao
            // 
            this.vldCodAtivacao.LabelText = "Código de Ativação";
            this.vldCodAtivacao.Location = new System.Drawing.Point(21, 23);
            this.vldCodAtivacao.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCodAtivacao.MaskedTextBox.Name = "maskedTextBox";
            this.vldCodAtivacao.MaskedTextBox.TabIndex = 1;
            this.vldCodAtivacao.Name = "vldCodAtivacao";
            this.vldCodAtivacao.Size = new System.Drawing.Size(258, 35);
            this.vldCodAtivacao.TabIndex = 0;
            this.vldCodAtivacao.TextChangedCallback = null;
            this.vldCodAtivacao.ToolTipText = "";
            // 
            // TabPageComunicarCertificado
            // 
            this.Controls.Add(this.lblCertificado);
            this.Controls.Add(this.txCSR);
            this.Controls.Add(this.pictureBox_ComunicarCertificado);
            this.Controls.Add(this.vldCodAtivacao);
            this.Controls.Add(this.btConsultar);
            this.Controls.Add(this.btClear);
            this.Name = "TabPageComunicarCertificado";
            this.Size = new System.Drawing.Size(677, 251);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ComunicarCertificado)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
