/*
 * Tab page that queries the SAT's operational status for an activation code typed into a
 * validating field. The Consultar button, and Enter through EnterKeyPressed, work only while the
 * field's validator reports the code valid. A click reads the code on the UI thread and runs the
 * query on a BackgroundThread, which shows the processing screen, calls consultarStatusOperacional
 * on the located service, and hides the screen again. Responses with at least five pairs have
 * known fields reformatted through formatters and appear in a ReturnScreen; shorter ones show only
 * the first pair's value in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ActivationSoftware.SatServices;
using ActivationSoftware.Utils;
using ActivationSoftware.Components;
using ActivationSoftware.Telas.Pages;
using System.ComponentModel;

namespace ActivationSoftware.Telas
{
    public class TabPageConsultarStatus : CustomTabPage
    {
        /// <summary>
        /// Maps exact pair keys to display formatters; keys not listed keep their raw value. One
        /// formatter instance is shared by several keys.
        /// </summary>
        Dictionary<string, ActivationFormatter> formatters;

        private System.Windows.Forms.Button btConsultar;
        private System.Windows.Forms.Button btClear;
        private ActivationSoftware.Components.ValidatorComponent vldCodAtivacao;
        private System.Windows.Forms.PictureBox pictureBox_ConsultarStatus;
        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.IContainer components = null;

        public TabPageConsultarStatus()
        {
            InitializeComponent();
            postInit();
        }

        public TabPageConsultarStatus(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            postInit();
        }

        /// <summary>
        /// Must run after InitializeComponent, since it configures vldCodAtivacao, which the
        /// designer code creates.
        /// </summary>
        public void postInit()
        {
            this.Text = "Consultar Status";

            var humanReadableByte = new SafeFormatter(new HumanReadableByte());
            var humanReadableDateTime = new SafeFormatter(new HumanReadableDateTimeFormatter());
            var humanReadableDate = new SafeFormatter(new HumanReadableDateFormatter());

            formatters = new Dictionary<string, ActivationFormatter>();

            formatters.Add("Total de Memória", humanReadableByte);
            formatters.Add("Memória Utilizada", humanReadableByte);
            formatters.Add("Data e Hora Atual", humanReadableDateTime);
            formatters.Add("Última Transmissão de CF-e", humanReadableDateTime);
            formatters.Add("Última Comunicação com SEFAZ", humanReadableDateTime);
            formatters.Add("Emissão do Certificado", humanReadableDate);
            formatters.Add("Vencimento do Certificado", humanReadableDate);

            vldCodAtivacao.addValidation(new ValidatorComponent.Validator(Validation.validateCodAtivacao));
            vldCodAtivacao.TextChangedCallback = OnTextChanged;
            vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";
        }

        private void OnTextChanged()
        {
            // Called by the validator on each text change, so the button follows validity as the
            // user types; the designer starts it disabled.
            this.btConsultar.Enabled = vldCodAtivacao.IsValid;
        }

        private void btConsultar_Click(object sender, EventArgs e)
        {
            // The code is read here on the UI thread and captured by value, so the worker never
            // touches the text box.
            string codAtivacao = vldCodAtivacao.MaskedTextBox.Text;
            BackgroundThread thread = new BackgroundThread(() => consultarStatus(codAtivacao));
            thread.Start();
        }

        private void consultarStatus(string codAtivacao)
        {
            FormPrincipal.setProcessingScreen(true, Controls);

            List<PelrizoPair> pares = SatServiceLocator.getInstance().getService().consultarStatusOperacional(codAtivacao);

            // A null result shows nothing; the processing screen is still hidden before returning.
            if (pares == null)
            {
                // Hide processing screen and return
                FormPrincipal.setProcessingScreen(false, Controls);
                return;
            }

            // Five or more pairs count as a full status report, and fewer are treated as a single
            // message. Example: a one-pair response shows only its value in a message box.
            if (pares.Count >= 5)
            {
                foreach (PelrizoPair pair in pares)
                {
                    // Values are replaced in place on the list's pair objects, so the
                    // ReturnScreen, its saved file and the clipboard text all get the formatted
                    // values.
                    if (formatters != null && formatters.ContainsKey(pair.Key))
                        pair.Value = formatters[pair.Key].format(pair.Value);
                }

                // Called from the worker thread, which blocks until the dialog closes, so the
                // processing screen stays up meanwhile.
                new ReturnScreen(pares).ShowDialog();
            }
            else
            {
                // Only result
                string resultado = pares[0].Value;
                // The value passes through StringUtils.convertToUtf8 before display.
                resultado = StringUtils.convertToUtf8(resultado);
                MessageBox.Show(resultado);
            }

            // Hide processing screen
            FormPrincipal.setProcessingScreen(false, Controls);
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            vldCodAtivacao.clear();
        }
        /// <summary>
        /// Same guard as the button, so Enter with an invalid code does nothing.
        /// </summary>
        public override void EnterKeyPressed()
        {
            if (btConsultar.Enabled)
            {
                btConsultar_Click(null, null);
            }
        }

        /// <summary>
        /// Hands the tab's tooltip and help icon to the base page.
        /// </summary>
        public override System.Windows.Forms.ToolTip getTooltip()
        {
            return toolTip;
        }

        public override System.Windows.Forms.PictureBox getPictureBox()
        {
            return pictureBox_ConsultarStatus;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btConsultar = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.pictureBox_ConsultarStatus = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.vldCodAtivacao = new ActivationSoftware.Components.ValidatorComponent();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ConsultarStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // btConsultar
            // 
            this.btConsultar.Enabled = false;
            this.btConsultar.Location = new System.Drawing.Point(593, 222);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new System.Drawing.Size(75, 23);
            this.btConsultar.TabIndex = 2;
            this.btConsultar.Text = "Consultar";
            this.btConsultar.UseVisualStyleBackColor = true;
            this.btConsultar.Click += new System.EventHandler(this.btConsultar_Click);
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(512, 222);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.TabIndex = 1;
            this.btClear.Text = "Limpar";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // pictureBox_ConsultarStatus
            // 
            this.pictureBox_ConsultarStatus.Image = global::ActivationSoftware.Properties.Resources.help_icon1;
            this.pictureBox_ConsultarStatus.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_ConsultarStatus.Name = "pictureBox_ConsultarStatus";
            this.pictureBox_ConsultarStatus.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_ConsultarStatus.TabIndex = 12;
            this.pictureBox_ConsultarStatus.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 2147483647;
            this.toolTip.AutoPopDelay = 2147483647;
            this.toolTip.InitialDelay = 2147483647;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Consultar Status Operacional";
            // 
            // vldCodAtivacao
            // 
            this.vldCodAtivacao.LabelText = "Código de Ativação";
            this.vldCodAtivacao.Location = new System.Drawing.Point(21, 22);
            this.vldCodAtivacao.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCodAtivacao.MaskedTextBox.Name = "maskedTextBox";
            this.vldCodAtivacao.MaskedTextBox.TabIndex = 1;
            this.vldCodAtivacao.Name = "vldCodAtivacao";
            this.vldCodAtivacao.Size = new System.Drawing.Size(258, 35);
            this.vldCodAtivacao.TabIndex = 0;
            this.vldCodAtivacao.TextChangedCallback = null;
            this.vldCodAtivacao.ToolTipText = "";
            // 
            // TabPageConsultarStatus
            // 
            this.Controls.Add(this.pictureBox_ConsultarStatus);
            this.Controls.Add(this.vldCodAtivacao);
            this.Controls.Add(this.btConsultar);
            this.Controls.Add(this.btClear);
            this.Size = new System.Drawing.Size(677, 251);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ConsultarStatus)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
