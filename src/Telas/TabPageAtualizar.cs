/*
 * Collects an activation code, checks it as it is typed, and after a confirmation dialog runs the
 * SAT service's update call on a background thread. The validator's text-changed callback keeps
 * the update button enabled only while the code is valid, and the Enter key takes the same click
 * path. A non-null result with five entries opens a ReturnScreen; any other non-null result shows
 * its first entry's value in a message box. The processing screen is switched on for the page's
 * controls before the call and off afterwards on each path that returns normally.
 */
using ActivationSoftware.Components;
using ActivationSoftware.Telas.Pages;
using ActivationSoftware.Utils;
using ActivationSoftware.SatServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ActivationSoftware.Telas {
    public class TabPageAtualizar : CustomTabPage {
        private ValidatorComponent vldCodAtivacao;
        private Button btClear;
        private Button btAtualizar;
        private PictureBox pictureBox_Atualizar;
        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTip;

        public TabPageAtualizar() {
            this.InitializeComponent();
            this.postInit();
        }

        public TabPageAtualizar(System.ComponentModel.IContainer container) {
            container.Add(this);

            this.InitializeComponent();
            this.postInit();
        }

        /// <summary>
        /// Must run after InitializeComponent, because InitializeComponent sets TextChangedCallback
        /// to null and an empty tooltip text, which would overwrite these settings if they came
        /// first.
        /// </summary>
        private void postInit() {
            base.Text = "Atualizar Software";

            this.vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";
            this.vldCodAtivacao.TextChangedCallback = this.vldTextChanged;
            this.vldCodAtivacao.addValidation(Validation.validateCodAtivacao);
            this.vldCodAtivacao.clear();
        }

        private void vldTextChanged() {
            this.btAtualizar.Enabled = this.vldCodAtivacao.IsValid;
        }

        private void btClear_Click(object sender, EventArgs e) {
            this.vldCodAtivacao.clear();
        }

        private void btAtualizar_Click(object sender, EventArgs e) {
            // The code is read here on the UI thread and captured by the lambda, so the background
            // thread never touches the text box.
            string codAtivacao = this.vldCodAtivacao.MaskedTextBox.Text;
            AtualizarSatScreen atualizarSatScreen = new AtualizarSatScreen();

            atualizarSatScreen.StartPosition = FormStartPosition.CenterParent;

            DialogResult confirmacao = atualizarSatScreen.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once its result has been read.
            atualizarSatScreen.Dispose();
            if (confirmacao != DialogResult.OK) {
                return;
            }

            BackgroundThread thread = new BackgroundThread(() => this.atualizarSAT(codAtivacao));
            thread.Start();
        }

        private void atualizarSAT(string codAtivacao) {
            FormPrincipal.setProcessingScreen(true, this.Controls);
            List<PelrizoPair> result = SatServiceLocator.getInstance().getService().atualizar(codAtivacao);

            // A null result only turns the processing screen off; no message is shown.
            if (result == null) {
                FormPrincipal.setProcessingScreen(false, this.Controls);
                return;
            }

            if (result.Count == 5) {
                ReturnScreen returnScreen = new ReturnScreen(result);
                returnScreen.ShowDialog();
            }
            else {
                // Only the first entry's Value is shown, after conversion by
                // StringUtils.convertToUtf8.
                string message = result[0].Value;
                string text = StringUtils.convertToUtf8(message);

                MessageBox.Show(text);
            }

            FormPrincipal.setProcessingScreen(false, this.Controls);
        }

        /// <summary>
        /// Acts only while the button is enabled, so Enter never submits an invalid code; the
        /// handler ignores its null sender and arguments.
        /// </summary>
        public override void EnterKeyPressed() {
            if (this.btAtualizar.Enabled) {
                this.btAtualizar_Click(null, null);
            }
        }

        public override ToolTip getTooltip() {
            return toolTip;
        }

        public override PictureBox getPictureBox() {
            return pictureBox_Atualizar;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The components container was created in InitializeComponent and holds the ToolTip.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageAtualizar));
            this.vldCodAtivacao = new ActivationSoftware.Components.ValidatorComponent();
            this.btClear = new System.Windows.Forms.Button();
            this.btAtualizar = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox_Atualizar = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Atualizar)).BeginInit();
            this.SuspendLayout();
            // 
            // vldCodAtivacao
            // 
            this.vldCodAtivacao.LabelText = "Código de Ativação";
            this.vldCodAtivacao.Location = new System.Drawing.Point(21, 22);
            // 
            // vldCodAtivacao.MaskedTextBox
            // 
            this.vldCodAtivacao.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCodAtivacao.MaskedTextBox.Name = "maskedTextBox";
            this.vldCodAtivacao.MaskedTextBox.TabIndex = 1;
            this.vldCodAtivacao.Name = "vldCodAtivacao";
            this.vldCodAtivacao.Size = new System.Drawing.Size(258, 35);
            this.vldCodAtivacao.TabIndex = 5;
            this.vldCodAtivacao.TextChangedCallback = null;
            this.vldCodAtivacao.ToolTipText = "";
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(512, 222);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.TabIndex = 6;
            this.btClear.Text = "Limpar";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Enabled = false;
            this.btAtualizar.Location = new System.Drawing.Point(593, 222);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(75, 23);
            this.btAtualizar.TabIndex = 7;
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.UseVisualStyleBackColor = true;
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 2147483647;
            this.toolTip.AutoPopDelay = 2147483647;
            this.toolTip.InitialDelay = 2147483647;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Atualizar Software Básico";
            // 
            // pictureBox_Atualizar
            // 
            this.pictureBox_Atualizar.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Atualizar.Image")));
            this.pictureBox_Atualizar.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_Atualizar.Name = "pictureBox_Atualizar";
            this.pictureBox_Atualizar.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_Atualizar.TabIndex = 13;
            this.pictureBox_Atualizar.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox_Atualizar, "Verifica junto à Sefaz e atualiza a versão do firmware\r\n caso necessário.");
            // 
            // TabPageAtualizar
            // 
            this.Controls.Add(this.pictureBox_Atualizar);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btAtualizar);
            this.Controls.Add(this.vldCodAtivacao);
            this.Size = new System.Drawing.Size(674, 251);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Atualizar)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
