/*
 * Tab page that unlocks a SAT with an activation code entered in a validating field. postInit
 * wires the validator and clears the field, and vldTextChanged keeps the Desbloquear button
 * enabled only while the code is valid; Enter presses it through EnterKeyPressed. A click reads
 * the code on the UI thread and runs desbloquearSAT on a BackgroundThread, which shows the
 * processing screen, calls the located service's desbloquear, and hides the screen before each
 * return. Exactly five pairs open a ReturnScreen; any other count shows the first pair's value in
 * a message box.
 */
using System;
using System.Windows.Forms;
using ActivationSoftware.SatServices;
using ActivationSoftware.Utils;
using System.Collections.Generic;
using ActivationSoftware.Components;
using ActivationSoftware.Telas.Pages;
using System.ComponentModel;

namespace ActivationSoftware.Telas
{
    public class TabPageDesbloquear : CustomTabPage
    {
        private ActivationSoftware.Components.ValidatorComponent vldCodAtivacao;
        private System.Windows.Forms.Button btDesbloquear;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.PictureBox pictureBox_Desbloquear;
        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.IContainer components = null;

        public TabPageDesbloquear()
        {
            InitializeComponent();
            postInit();
        }

        public TabPageDesbloquear(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            postInit();
        }

        /// <summary>
        /// Runs after InitializeComponent so the designer's null TextChangedCallback is
        /// overwritten; the final clear starts the page with an empty field.
        /// </summary>
        private void postInit()
        {
            this.Text = "Desbloquear SAT";

            vldCodAtivacao.addValidation(new ValidatorComponent.Validator(Validation.validateCodAtivacao));
            vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";
            vldCodAtivacao.TextChangedCallback = vldTextChanged;
            vldCodAtivacao.clear();
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            vldCodAtivacao.clear();
        }

        public void btDesbloquear_Click(object sender, EventArgs e)
        {
            // Captured before the thread starts, so the worker never reads the text box.
            string codAtivacao = vldCodAtivacao.MaskedTextBox.Text;
            BackgroundThread thread = new BackgroundThread(() => desbloquearSAT(codAtivacao));
            thread.Start();
        }

        private void desbloquearSAT(string codAtivacao)
        {
            FormPrincipal.setProcessingScreen(true, Controls);

            List<PelrizoPair> pares = SatServiceLocator.getInstance().getService().desbloquear(codAtivacao);

            // A null response shows nothing; the processing screen is still hidden.
            if (pares == null)
            {
                // Hide processing screen and return
                FormPrincipal.setProcessingScreen(false, Controls);
                return;
            }

            // Only an exact count of five opens the pair table, while the status page accepts five
            // or more; a response of four or six pairs goes to the message-box branch and shows
            // only its first value.
            if (pares.Count == 5)
            {
                ReturnScreen returnScreen = new ReturnScreen(pares);
                // Blocks this worker until the dialog closes, keeping the processing screen up
                // meanwhile.
                returnScreen.ShowDialog();
            }
            else
            {
                // Only result
                string resultado = pares[0].Value;
                // Passed through StringUtils.convertToUtf8 before display, as on the status page.
                resultado = StringUtils.convertToUtf8(resultado);
                MessageBox.Show(resultado);
            }

            // Hide processing screen
            FormPrincipal.setProcessingScreen(false, Controls);
        }

        public void vldTextChanged()
        {
            // Runs on every text change the validator reports; the designer starts the button
            // disabled.
            btDesbloquear.Enabled = vldCodAtivacao.IsValid;
        }
        public override void EnterKeyPressed()
        {
            // Mirrors the button state, so Enter cannot bypass validation.
            if (btDesbloquear.Enabled)
            {
                btDesbloquear_Click(null, null);
            }
        }

        public override System.Windows.Forms.ToolTip getTooltip()
        {
            return toolTip;
        }

        public override System.Windows.Forms.PictureBox getPictureBox()
        {
            return pictureBox_Desbloquear;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageDesbloquear));
            this.vldCodAtivacao = new ActivationSoftware.Components.ValidatorComponent();
            this.btDesbloquear = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.pictureBox_Desbloquear = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Desbloquear)).BeginInit();
            this.SuspendLayout();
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
            // btDesbloquear
            // 
            this.btDesbloquear.Enabled = false;
            this.btDesbloquear.Location = new System.Drawing.Point(593, 222);
            this.btDesbloquear.Name = "btDesbloquear";
            this.btDesbloquear.Size = new System.Drawing.Size(75, 23);
            this.btDesbloquear.TabIndex = 2;
            this.btDesbloquear.Text = "Desbloquear";
            this.btDesbloquear.UseVisualStyleBackColor = true;
            this.btDesbloquear.Click += new System.EventHandler(this.btDesbloquear_Click);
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
            // pictureBox_Desbloquear
            // 
            this.pictureBox_Desbloquear.Image = global::ActivationSoftware.Properties.Resources.help_icon1;
            this.pictureBox_Desbloquear.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_Desbloquear.Name = "pictureBox_Desbloquear";
            this.pictureBox_Desbloquear.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_Desbloquear.TabIndex = 13;
            this.pictureBox_Desbloquear.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox_Desbloquear, resources.GetString("pictureBox_Desbloquear.ToolTip"));
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 2147483647;
            this.toolTip.AutoPopDelay = 2147483647;
            this.toolTip.InitialDelay = 2147483647;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Desbloquear SAT";
            // 
            // TabPageDesbloquear
            // 
            this.Controls.Add(this.pictureBox_Desbloquear);
            this.Controls.Add(this.btDesbloquear);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.vldCodAtivacao);
            this.Size = new System.Drawing.Size(677, 251);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Desbloquear)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
