/*
 * Edits and saves the MQTT broker settings (network name, broker IP, port) and switches the SAT
 * service between remote and local mode. postInit registers the page as a remote-service listener
 * and loads the saved settings into the fields, and each field edit re-runs one check that enables
 * Connect. Connect saves the settings, selects REMOTE mode and shows a result dialog from a
 * background thread; any exception falls back to LOCAL mode and an error dialog. Connected and
 * disconnected states are kept mutually exclusive by setGUIConnected and setGUIDisconnected, which
 * also run when the service reports that it started or stopped.
 */
using ActivationSoftware.Components;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ActivationSoftware.Utils;
using ActivationSoftware.SatServices;
using ActivationSoftware.SatServices.SatRemote;
using ActivationSoftware.Telas.Pages;

namespace ActivationSoftware.Telas {
    public class TabPageConfiguracaoBroker : CustomTabPage, RemoteServiceListener {

        private Dictionary<PririroMessageParams, string> pririroMessageParams;

        private PictureBox pictureBox_ModoOperacao;
        private ToolTip toolTip;
        private ActivationSoftware.Components.ValidatorComponent validBrokerIP;

        private NumericUpDown nudPorta;
        private Label lblPort;
        
        private ActivationSoftware.Components.ValidatorComponent vldNetworkName;
        private Button btnDisconnect;
        private Button btnConnect;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public TabPageConfiguracaoBroker() {
            InitializeComponent();
            postInit();
        }

        public TabPageConfiguracaoBroker(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
            postInit();
        }

        private void postInit() {
            this.Text = "Configurar Concentrador";

            // Registering here means onRemoteServiceStart and onRemoteServiceStop keep this page's
            // buttons in step even when the connection changes somewhere else.
            SatServiceLocator.getInstance().getMqttSatService().addRemoteServiceListener(this);

            this.validBrokerIP.TextChangedCallback = () => onTextChangedBrokerIP(null, null);
            this.validBrokerIP.ToolTipText = "Número do IP Inválido";
            this.validBrokerIP.addValidation(Validation.validateIPv4);
            this.validBrokerIP.clear();

            this.vldNetworkName.TextChangedCallback = () => onTextChangedVldNetworkName(null, null);
            this.vldNetworkName.ToolTipText = "Nome da Rede Inválido";
            this.vldNetworkName.addValidation(Validation.validateName);
            this.vldNetworkName.clear();
            
            nudPorta.TextChanged += new EventHandler(nudPorta_TextChanged);

            pririroMessageParams = new Dictionary<PririroMessageParams, string>();
            MqttConnectionSettings conSettings = MqttConnectionSettings.getInstance();
            this.vldNetworkName.MaskedTextBox.Text = conSettings.networkName;
            this.validBrokerIP.MaskedTextBox.Text = conSettings.brokerIP;
            // brokerPort is stored as a string: a null string converts to 0, and a number above
            // the 65535 Maximum makes the Value setter throw.
            this.nudPorta.Value = Convert.ToInt32(conSettings.brokerPort);
        }

        private void nudPorta_TextChanged(object sender, EventArgs e) {
            updateButtonConnectState();
        }

        /// <summary>
        /// Resets the form: both validators are cleared and the port goes back to 1883.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e) {
            this.validBrokerIP.clear();
            this.nudPorta.Value = 1883;
            this.vldNetworkName.clear();
        }
        
        public override ToolTip getTooltip() {
            return toolTip;
        }

        public override PictureBox getPictureBox() {
            return pictureBox_ModoOperacao;
        }

        public void onTextChangedBrokerIP(object sender, EventArgs e) {
            updateButtonConnectState();
        }

        public void onTextChangedVldNetworkName(object sender, EventArgs e) {
            updateButtonConnectState();
        }



        /// <summary>
        /// Persists the three values through the shared settings instance, so other pages reading
        /// MqttConnectionSettings see them after this call.
        /// </summary>
        private void updateSettings(string brokerIP, string brokerPort, string networkName) {
            MqttConnectionSettings conSettings = MqttConnectionSettings.getInstance();
            conSettings.brokerIP = brokerIP;
            conSettings.brokerPort = brokerPort;
            conSettings.networkName = networkName;
            conSettings.serialize();
        }


        private void updateButtonConnectState() {
            // While connected, Disconnect is enabled and Connect must stay disabled, so the check
            // only runs in the disconnected state. For example, with a valid IP and name, port
            // text "0" or an empty box leaves Connect disabled.
            if (!btnDisconnect.Enabled) {
                // The port comes from the text (an emptied box fails): Mono commits Value read here without the last keystroke.
                this.btnConnect.Enabled = this.validBrokerIP.IsValid && int.TryParse(this.nudPorta.Text, out int porta) && porta > 0 && this.vldNetworkName.IsValid;
            }
        }


        /// <summary>
        /// Dialog rows for a disconnect; the empty pair produces a blank separator row.
        /// </summary>
        private List<PelrizoPair> createConnectionLocal() {
            return new List<PelrizoPair> {
                new PelrizoPair("Tipo de Conexão", "Local"),
                new PelrizoPair("", ""),
                new PelrizoPair("Aviso", "Conexão Remota Desativada")
            };
        }

        private List<PelrizoPair> createConnectionSuccessful(string brokerIP, string brokerPort, string networkName) {
            List<PelrizoPair> retorno = createHeaderReturnScreen(brokerIP, brokerPort, networkName);
            retorno.Add(new PelrizoPair("Status", "Conexão Realizada com Sucesso"));
            retorno.Add(new PelrizoPair("Aviso", "Conecte-se ao S@T"));
            return retorno;
        }

        /// <summary>
        /// Shared head for both remote result dialogs, in the order type, network name, IP, port
        /// and a blank row; the success and error lists append their own rows after it.
        /// </summary>
        private List<PelrizoPair> createHeaderReturnScreen(string brokerIP, string brokerPort, string networkName) {
            List<PelrizoPair> retorno = new List<PelrizoPair>();
            retorno.Add(new PelrizoPair("Tipo de Conexão", "Remota"));
            retorno.Add(new PelrizoPair("Nome da Rede", networkName));
            retorno.Add(new PelrizoPair("IP do Servidor", brokerIP));
            retorno.Add(new PelrizoPair("Porta", brokerPort));
            retorno.Add(new PelrizoPair("", ""));
            return retorno;
        }

        /// <summary>
        /// Takes networkName first, unlike the header builder, so callers must pass the arguments
        /// in this order.
        /// </summary>
        private List<PelrizoPair> createConnectionErrorReturnScreen(string networkName, string brokerIP, string brokerPort) {
            List<PelrizoPair> retorno = createHeaderReturnScreen(brokerIP, brokerPort, networkName);
            retorno.Add(new PelrizoPair("Falha de Conexão", "Não foi possível se conectar ao servidor!"));
            return retorno;
        }



        /// <summary>
        /// Used on disconnect, on service stop and after a failed connect: it re-enables the fields
        /// and puts the locator back to LOCAL.
        /// </summary>
        private void setLocalConnection() {
            this.setGUIDisconnected();
            SatServiceLocator.getInstance().setSatServiceType(SATServiceType.LOCAL);
        }

        /// <summary>
        /// Settings are saved before the mode switch, so if setSatServiceType throws, the new
        /// values stay persisted even though btnConnect_Click falls back to local mode.
        /// </summary>
        private void setRemoteConnection(string brokerIP, string brokerPort, string networkName) {
            this.updateSettings(brokerIP, brokerPort, networkName);
            SatServiceLocator.getInstance().setSatServiceType(SATServiceType.REMOTE);
            this.setGUIConnected();
            FormPrincipal.Instance.tabConfiguracaoRemotaSelected(false);
        }

        private void controlsEnable(bool enable) {
            vldNetworkName.Enabled = enable;
            validBrokerIP.Enabled = enable;
            nudPorta.Enabled = enable;
            lblPort.Enabled = enable;
        }


        /// <summary>
        /// Connect takes precedence; if neither button is enabled (invalid input while
        /// disconnected), Enter does nothing.
        /// </summary>
        public override void EnterKeyPressed() {
            if (this.btnConnect.Enabled == true)
                this.btnConnect_Click(null, null);
            else if (this.btnDisconnect.Enabled == true)
                this.btnDisconnect_Click(null, null);
        }

        void RemoteServiceListener.onRemoteServiceStart(string networkName) {
            setGUIConnected();
        }

        void RemoteServiceListener.onRemoteServiceStop() {
            setLocalConnection();
        }
        

        /// <summary>
        /// Listener callbacks can arrive off the UI thread, so InvokeIfRequired marshals every
        /// control change onto the thread that owns btnConnect.
        /// </summary>
        private void setGUIConnected() {
            this.btnConnect.InvokeIfRequired(() => {
                this.controlsEnable(false);
                btnConnect.Enabled = false;
                btnConnect.Text = "Conectado";
                btnDisconnect.Enabled = true;
                btnDisconnect.Text = "Desconectar";
            });
        }

        private void setGUIDisconnected() {
            this.btnConnect.InvokeIfRequired(() => {
                this.controlsEnable(true);
                btnConnect.Enabled = true;
                btnConnect.Text = "Conectar";
                btnDisconnect.Enabled = false;
                btnDisconnect.Text = "Desconectado";
            });
        }

        private void btnConnect_Click(object sender, EventArgs e) {
            ReturnScreen rs;

            // The processing screen goes up on the UI thread and is only taken down by the
            // background thread after the result dialog closes.
            FormPrincipal.setProcessingScreen(true, this.Controls);

            // Field values are read here, before the thread starts, so the background work only
            // uses these copied strings; the port comes from Value, e.g. 1883 becomes "1883".
            string brokerIP = this.validBrokerIP.MaskedTextBox.Text;
            string brokerPort = Convert.ToString(nudPorta.Value);
            string networkName = vldNetworkName.MaskedTextBox.Text;
            // ShowDialog blocks this background thread, not the UI thread, until the user closes
            // the result dialog.
            new BackgroundThread(() => {
                try {
                    this.setRemoteConnection(brokerIP, brokerPort, networkName);
                    rs = new ReturnScreen(createConnectionSuccessful(brokerIP, brokerPort, networkName));
                } catch (Exception) {
                    this.setLocalConnection();
                    rs = new ReturnScreen(createConnectionErrorReturnScreen(networkName, brokerIP, brokerPort));
                }
                rs.ShowDialog();

                FormPrincipal.setProcessingScreen(false, this.Controls);
            }).Start();
        }




        /// <summary>
        /// Runs entirely on the UI thread and blocks in ShowDialog until the dialog is closed.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e) {
            FormPrincipal.setProcessingScreen(true, this.Controls);
            this.setLocalConnection();
            ReturnScreen rs = new ReturnScreen(createConnectionLocal());
            rs.ShowDialog();
            FormPrincipal.setProcessingScreen(false, this.Controls);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tooltip delays of int.MaxValue milliseconds keep it from popping up on hover. The IP
        /// mask allows one to three digits per octet with literal dots, and validateIPv4 checks the
        /// range. The port box allows 0 to 65535, and its 3128 default is replaced by the saved
        /// port in postInit.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox_ModoOperacao = new System.Windows.Forms.PictureBox();
            this.validBrokerIP = new ActivationSoftware.Components.ValidatorComponent();
            this.nudPorta = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.vldNetworkName = new ActivationSoftware.Components.ValidatorComponent();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ModoOperacao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPorta)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Configurar Servidor";
            // 
            // pictureBox_ModoOperacao
            // 
            this.pictureBox_ModoOperacao.Image = global::ActivationSoftware.Properties.Resources.help_icon1;
            this.pictureBox_ModoOperacao.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_ModoOperacao.Name = "pictureBox_ModoOperacao";
            this.pictureBox_ModoOperacao.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_ModoOperacao.TabIndex = 13;
            this.pictureBox_ModoOperacao.TabStop = false;
            // 
            // validBrokerIP
            // 
            this.validBrokerIP.LabelText = "Endereço (IP)";
            this.validBrokerIP.Location = new System.Drawing.Point(21, 73);
            this.validBrokerIP.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.validBrokerIP.MaskedTextBox.Mask = "999\\.999\\.999\\.999";
            this.validBrokerIP.MaskedTextBox.Name = "maskedTextBox";
            this.validBrokerIP.MaskedTextBox.Size = new System.Drawing.Size(97, 20);
            this.validBrokerIP.MaskedTextBox.TabIndex = 1;
            this.validBrokerIP.MaskedTextBox.Text = "   .   .   .";
            this.validBrokerIP.Name = "validBrokerIP";
            this.validBrokerIP.Size = new System.Drawing.Size(125, 45);
            this.validBrokerIP.TabIndex = 6;
            this.validBrokerIP.TextChangedCallback = null;
            this.validBrokerIP.ToolTipText = "";
            // 
            // nudPorta
            // 
            this.nudPorta.AutoSize = true;
            this.nudPorta.Location = new System.Drawing.Point(21, 147);
            this.nudPorta.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPorta.Name = "nudPorta";
            this.nudPorta.Size = new System.Drawing.Size(53, 20);
            this.nudPorta.TabIndex = 9;
            this.nudPorta.Value = new decimal(new int[] {
            3128,
            0,
            0,
            0});
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(18, 131);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(32, 13);
            this.lblPort.TabIndex = 21;
            this.lblPort.Text = "Porta";
            // 
            // vldNetworkName
            // 
            this.vldNetworkName.LabelText = "Nome do Grupo";
            this.vldNetworkName.Location = new System.Drawing.Point(21, 22);
            this.vldNetworkName.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldNetworkName.MaskedTextBox.Name = "maskedTextBox";
            this.vldNetworkName.MaskedTextBox.Size = new System.Drawing.Size(220, 20);
            this.vldNetworkName.MaskedTextBox.TabIndex = 1;
            this.vldNetworkName.Name = "vldNetworkName";
            this.vldNetworkName.Size = new System.Drawing.Size(258, 35);
            this.vldNetworkName.TabIndex = 3;
            this.vldNetworkName.TextChangedCallback = null;
            this.vldNetworkName.ToolTipText = "";
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.Location = new System.Drawing.Point(498, 222);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(89, 23);
            this.btnDisconnect.TabIndex = 22;
            this.btnDisconnect.Text = "Desconectado";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(593, 222);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 23;
            this.btnConnect.Text = "Conectar";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // TabPageConfiguracaoBroker
            // 
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.vldNetworkName);
            this.Controls.Add(this.validBrokerIP);
            this.Controls.Add(this.pictureBox_ModoOperacao);
            this.Controls.Add(this.nudPorta);
            this.Controls.Add(this.lblPort);
            this.Name = "TabPageConfiguracaoBroker";
            this.Size = new System.Drawing.Size(677, 251);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ModoOperacao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPorta)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
