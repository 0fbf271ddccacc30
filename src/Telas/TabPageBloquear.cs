/*
 * Sends a block request to the SAT service for the activation code the user types. The code field
 * is checked with Validation.validateCodAtivacao, and each text change runs vldTextChanged, which
 * turns the block button on only while the code is valid. A click, or Enter, reads the code and
 * runs bloquearSAT on a BackgroundThread. bloquearSAT sets the processing screen on, calls the
 * service, then shows either a ReturnScreen or a message box, and sets the screen off again.
 */
using ActivationSoftware.Components;
using ActivationSoftware.SatServices;
using System.Windows.Forms;
using ActivationSoftware.Telas.Pages;
using System.ComponentModel;
using ActivationSoftware.Utils;
using System.Collections.Generic;
using System.Drawing;

namespace ActivationSoftware.Telas
{
    public class TabPageBloquear : CustomTabPage
    {
        private Button btBloquear;
        private Button btClear;
        private ValidatorComponent vldCodAtivacao;
        private PictureBox pictureBox_Bloquear;
        private ToolTip toolTip;
        private IContainer components = null;

        public TabPageBloquear()
        {
            this.InitializeComponent();
            this.postInit();
        }

        public TabPageBloquear(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.postInit();
        }

        /// <summary>
        /// Runs after InitializeComponent because that method sets TextChangedCallback to null,
        /// which would otherwise replace the handler set here.
        /// </summary>
        void postInit()
        {
            Text = "Bloquear SAT";
            vldCodAtivacao.addValidation(Validation.validateCodAtivacao);
            vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";
            vldCodAtivacao.TextChangedCallback = vldTextChanged;
            vldCodAtivacao.clear();
        }

        void vldTextChanged()
        {
            btBloquear.Enabled = vldCodAtivacao.IsValid;
        }

        void btClear_Click(object sender, System.EventArgs e)
        {
            vldCodAtivacao.clear();
        }

        /// <summary>
        /// A null response only turns the processing screen off. Exactly five pairs open a
        /// ReturnScreen with all of them; any other count shows just the first pair's value, passed
        /// through convertToUtf8, in a message box.
        /// </summary>
        void bloquearSAT(string codAtivacao)
        {
            FormPrincipal.setProcessingScreen(true, Controls);
            List<PelrizoPair> responseData = SatServiceLocator.getInstance().getService().bloquear(codAtivacao);
            if (responseData == null)
            {
                FormPrincipal.setProcessingScreen(false, Controls);
                return;
            }
            if (responseData.Count == 5)
            {
                ReturnScreen returnScreen = new ReturnScreen(responseData);
                returnScreen.ShowDialog();
            }
            else
            {
                string body = responseData[0].Value;
                body = body.convertToUtf8();
                MessageBox.Show(body);
            }
            FormPrincipal.setProcessingScreen(false, Controls);
        }

        void btBloquear_Click(object sender, System.EventArgs e)
        {
            // The code is read before the thread starts and captured in a local, so the background
            // work uses that snapshot.
            string codAtivacao = vldCodAtivacao.MaskedTextBox.Text;
            (new BackgroundThread(() => bloquearSAT(codAtivacao))).Start();
        }

        public override void EnterKeyPressed()
        {
            // Enter does nothing while the button is disabled, so an invalid code is never sent
            // this way.
            if (btBloquear.Enabled) btBloquear_Click(null, null);
        }

        #region Layout

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_Bloquear;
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
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TabPageBloquear));
            this.btBloquear = new Button();
            this.btClear = new Button();
            this.pictureBox_Bloquear = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            this.vldCodAtivacao = new ValidatorComponent();
            ((ISupportInitialize)(this.pictureBox_Bloquear)).BeginInit();
            this.SuspendLayout();
            // 
            // btBloquear
            // 
            this.btBloquear.Enabled = false;
            this.btBloquear.Location = new Point(593, 222);
            this.btBloquear.Name = "btBloquear";
            this.btBloquear.Size = new Size(75, 23);
            this.btBloquear.TabIndex = 2;
            this.btBloquear.Text = "Bloquear";
            this.btBloquear.UseVisualStyleBackColor = true;
            this.btBloquear.Click += new System.EventHandler(this.btBloquear_Click);
            // 
            // btClear
            // 
            this.btClear.Location = new Point(512, 222);
            this.btClear.Name = "btClear";
            this.btClear.Size = new Size(75, 23);
            this.btClear.TabIndex = 1;
            this.btClear.Text = "Limpar";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // pictureBox_Bloquear
            // 
            this.pictureBox_Bloquear.Image = ((Image)(resources.GetObject("pictureBox_Bloquear.Image")));
            this.pictureBox_Bloquear.Location = new Point(640, 3);
            this.pictureBox_Bloquear.Name = "pictureBox_Bloquear";
            this.pictureBox_Bloquear.Size = new Size(28, 28);
            this.pictureBox_Bloquear.TabIndex = 13;
            this.pictureBox_Bloquear.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox_Bloquear, resources.GetString("pictureBox_Bloquear.ToolTip"));
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Bloquear SAT";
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
            this.vldCodAtivacao.TabIndex = 0;
            this.vldCodAtivacao.TextChangedCallback = null;
            this.vldCodAtivacao.ToolTipText = "";
            // 
            // TabPageBloquear
            // 
            this.Controls.Add(this.pictureBox_Bloquear);
            this.Controls.Add(this.btBloquear);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.vldCodAtivacao);
            this.Size = new Size(677, 251);
            ((ISupportInitialize)(this.pictureBox_Bloquear)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
