using ActivationSoftware.SatServices;
using System.Windows.Forms;
using ActivationSoftware.Telas.Pages;
using System.ComponentModel;
using ActivationSoftware.Utils;
using System.Collections.Generic;
using System.Drawing;

namespace ActivationSoftware.Telas
{
    /// <summary>
    /// Tab page that asks the device whether it is in operation; the device call runs off the UI
    /// thread.
    /// </summary>
    public class TabPageConsultarSAT : CustomTabPage
    {
        private Button btConsultar;
        private PictureBox pictureBox_ConsultarSAT;
        private ToolTip toolTip;
        private IContainer components = null;

        public TabPageConsultarSAT()
        {
            this.InitializeComponent();
            this.postInit();
        }

        public TabPageConsultarSAT(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.postInit();
        }

        void postInit()
        {
            Text = "Consultar SAT";
        }

        /// <summary>
        /// Runs on a BackgroundThread started by btConsultar_Click.
        /// </summary>
        void consultarSAT()
        {
            FormPrincipal.setProcessingScreen(true, Controls);
            List<PelrizoPair> responseData = SatServiceLocator.getInstance().getService().consultarSAT();
            // On null nothing is shown, but the processing state is still cleared.
            if (responseData == null)
            {
                FormPrincipal.setProcessingScreen(false, Controls);
                return;
            }
            // Answers with five or more fields open the return screen. Shorter answers show only
            // the first field's value as a message.
            if (responseData.Count >= 5)
            {
                ReturnScreen returnScreen = new ReturnScreen(responseData);
                returnScreen.ShowDialog();
            }
            else
            {
                MessageBox.Show(StringUtils.convertToUtf8(responseData[0].Value));
            }
            FormPrincipal.setProcessingScreen(false, Controls);
        }

        void btConsultar_Click(object sender, System.EventArgs e)
        {
            (new BackgroundThread(() => consultarSAT())).Start();
        }

        public override void EnterKeyPressed()
        {
            // The button is never disabled, so Enter always starts a query.
            btConsultar_Click(null, null);
        }

        #region Layout

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_ConsultarSAT;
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
            this.btConsultar = new Button();
            this.pictureBox_ConsultarSAT = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            ((ISupportInitialize)(this.pictureBox_ConsultarSAT)).BeginInit();
            this.SuspendLayout();
            // 
            // btConsultar
            // 
            this.btConsultar.Location = new Point(593, 222);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new Size(75, 23);
            this.btConsultar.TabIndex = 0;
            this.btConsultar.Text = "Consultar";
            this.btConsultar.UseVisualStyleBackColor = true;
            this.btConsultar.Click += new System.EventHandler(this.btConsultar_Click);
            // 
            // pictureBox_ConsultarSAT
            // 
            this.pictureBox_ConsultarSAT.Image = global::ActivationSoftware.Properties.Resources.help_icon1;
            this.pictureBox_ConsultarSAT.Location = new Point(640, 3);
            this.pictureBox_ConsultarSAT.Name = "pictureBox_ConsultarSAT";
            this.pictureBox_ConsultarSAT.Size = new Size(28, 28);
            this.pictureBox_ConsultarSAT.TabIndex = 13;
            this.pictureBox_ConsultarSAT.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Consultar SAT";
            // 
            // TabPageConsultarSAT
            // 
            this.Controls.Add(this.pictureBox_ConsultarSAT);
            this.Controls.Add(this.btConsultar);
            this.Size = new Size(677, 251);
            ((ISupportInitialize)(this.pictureBox_ConsultarSAT)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
