/*
 * Takes a host and a TCP port and, on Consultar or Enter, runs a trace route to the host plus one
 * access check on the port on a background thread. All results appear in a ReturnScreen dialog.
 * The button is enabled only for a DNS name or an IPv4 address, and both inputs are registered
 * with addToPersistentList.
 */
using System.Windows.Forms;
using ActivationSoftware.Telas.Pages;
using System.ComponentModel;
using ActivationSoftware.Utils;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;

namespace ActivationSoftware.Telas
{
    /// <summary>
    /// Tab page that checks the network path to a host: the route to it and the access to one of
    /// its TCP ports, both shown in one return screen.
    /// </summary>
    public class TabPageConsultarRede : CustomTabPage
    {
        private Label lblHost;
        private TextBox tbHost;
        private Label lblPorta;
        private NumericUpDown nudPorta;
        private Button btConsultar;
        private Button btClear;
        private PictureBox pictureBox_ConsultarRede;
        private ToolTip toolTip;
        private IContainer components = null;

        public TabPageConsultarRede()
        {
            this.InitializeComponent();
            this.postInit();
        }

        public TabPageConsultarRede(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.postInit();
        }

        void postInit()
        {
            Text = "Consultar Rede";
            addToPersistentList(tbHost);
            addToPersistentList(nudPorta);
        }

        void tbHost_TextChanged(object sender, System.EventArgs e)
        {
            var hostType = System.Uri.CheckHostName(tbHost.Text.Trim());
            // The page's probes (ping, trace route, sockets) are IPv4 only.
            btConsultar.Enabled = hostType == System.UriHostNameType.Dns || hostType == System.UriHostNameType.IPv4;
        }

        void btClear_Click(object sender, System.EventArgs e)
        {
            tbHost.Clear();
            // 443 is the same default the designer sets, so Limpar brings back the initial port.
            nudPorta.Value = 443;
        }

        void consultarRede(string host, int porta)
        {
            // The processing screen stays on through the route and the modal ReturnScreen, and is
            // turned off only after that dialog closes.
            FormPrincipal.setProcessingScreen(true, Controls);
            List<PelrizoPair> route = TraceRoute.TracerouteList(host);
            // The port check is added as the last entry, after the route entries.
            route.Add(TraceRoute.makeRegisterOnAccess(host, porta, ProtocolType.Tcp));
            ReturnScreen returnScreen = new ReturnScreen(route);
            returnScreen.ShowDialog();
            FormPrincipal.setProcessingScreen(false, Controls);
        }

        void btConsultar_Click(object sender, System.EventArgs e)
        {
            // Host and port are read here and captured, so the background work never reads the
            // text box or the numeric box.
            string host = tbHost.Text.Trim();
            int porta = (int)nudPorta.Value;
            (new BackgroundThread(() => consultarRede(host, porta))).Start();
        }

        public override void EnterKeyPressed()
        {
            // Enter does nothing while the host is not a DNS name or an IPv4 address.
            if (btConsultar.Enabled) btConsultar_Click(null, null);
        }

        #region Layout

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_ConsultarRede;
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
            this.lblHost = new Label();
            this.tbHost = new TextBox();
            this.lblPorta = new Label();
            this.nudPorta = new NumericUpDown();
            this.btConsultar = new Button();
            this.btClear = new Button();
            this.pictureBox_ConsultarRede = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            ((ISupportInitialize)(this.nudPorta)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_ConsultarRede)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Location = new Point(21, 22);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new Size(97, 13);
            this.lblHost.Text = "Endereço (IP ou nome)";
            // 
            // tbHost
            // 
            this.tbHost.Location = new Point(21, 38);
            this.tbHost.Name = "tbHost";
            this.tbHost.Size = new Size(258, 20);
            this.tbHost.TabIndex = 0;
            this.tbHost.TextChanged += new System.EventHandler(this.tbHost_TextChanged);
            // 
            // lblPorta
            // 
            this.lblPorta.AutoSize = true;
            this.lblPorta.Location = new Point(290, 22);
            this.lblPorta.Name = "lblPorta";
            this.lblPorta.Size = new Size(32, 13);
            this.lblPorta.Text = "Porta";
            // 
            // nudPorta
            // 
            this.nudPorta.Location = new Point(290, 38);
            this.nudPorta.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudPorta.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPorta.Name = "nudPorta";
            this.nudPorta.Size = new Size(80, 20);
            this.nudPorta.TabIndex = 1;
            this.nudPorta.Value = new decimal(new int[] { 443, 0, 0, 0 });
            // 
            // btConsultar
            // 
            this.btConsultar.Enabled = false;
            this.btConsultar.Location = new Point(593, 222);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new Size(75, 23);
            this.btConsultar.TabIndex = 3;
            this.btConsultar.Text = "Consultar";
            this.btConsultar.UseVisualStyleBackColor = true;
            this.btConsultar.Click += new System.EventHandler(this.btConsultar_Click);
            // 
            // btClear
            // 
            this.btClear.Location = new Point(512, 222);
            this.btClear.Name = "btClear";
            this.btClear.Size = new Size(75, 23);
            this.btClear.TabIndex = 2;
            this.btClear.Text = "Limpar";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // pictureBox_ConsultarRede
            // 
            this.pictureBox_ConsultarRede.Image = global::ActivationSoftware.Properties.Resources.help_icon1;
            this.pictureBox_ConsultarRede.Location = new Point(640, 3);
            this.pictureBox_ConsultarRede.Name = "pictureBox_ConsultarRede";
            this.pictureBox_ConsultarRede.Size = new Size(28, 28);
            this.pictureBox_ConsultarRede.TabIndex = 13;
            this.pictureBox_ConsultarRede.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Consultar Rede";
            // 
            // TabPageConsultarRede
            // 
            this.Controls.Add(this.pictureBox_ConsultarRede);
            this.Controls.Add(this.btConsultar);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.nudPorta);
            this.Controls.Add(this.lblPorta);
            this.Controls.Add(this.tbHost);
            this.Controls.Add(this.lblHost);
            this.Size = new Size(677, 251);
            ((ISupportInitialize)(this.nudPorta)).EndInit();
            ((ISupportInitialize)(this.pictureBox_ConsultarRede)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
