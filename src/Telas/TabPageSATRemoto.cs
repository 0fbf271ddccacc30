/*
 * Lets the user pick a local name and connect to one remote SAT chosen from clients announced on
 * the MQTT network. Connection events are posted to the UI thread, where the set of names already
 * on the network and the combo box of selectable SATs are updated. A placeholder item holds the
 * combo box's place whenever no SAT is listed. The form moves between three states (service
 * stopped, server connected, SAT connected); service events, tab selection and the buttons all
 * switch state through setFormState, which applies each state to the controls on the UI thread.
 */
using ActivationSoftware.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using SettingsInfo = ActivationSoftware.SatServices.SatRemote.MqttConnectionSettings;
using RemoteService = ActivationSoftware.SatServices.RemoteService;
using ActivationSoftware.SatServices;
using ActivationSoftware.Utils;
using ActivationSoftware.Telas.Pages;

namespace ActivationSoftware.Telas {
    public class TabPageSATRemoto : CustomTabPage, MqttNewClientConnection, RemoteServiceListener, RemoteSATConnection {



        /// <summary>
        /// Each value maps to one fixed combination of enabled controls and button labels in
        /// setFormState.
        /// </summary>
        enum SatRemoteConnectionState {
            REMOTE_NOT_CONNECTED,
            REMOTE_SERVER_CONNECTED,
            REMOTE_SAT_CONNECTED
        }

        /// <summary>
        /// Every local name currently reported as connected, of any client type; localNameAvailable
        /// reads it to reject a name already in use.
        /// </summary>
        private HashSet<string> NetworkConnectedLocalNames;


        private PictureBox pictureBox_ModoOperacao;
        private ToolTip toolTip;

        
        private ActivationSoftware.Components.ValidatorComponent vldLocalName;
        private Label label1;

        private ComboBox cbAvailableSATs;

        private Button btnConnect;
        private Button btnDisconnect;

        /// <summary>
        /// Placeholder shown when the list is empty; updateButtonConnectState compares the combo
        /// text against it to keep Connect disabled.
        /// </summary>
        private readonly string NO_SATS_AVAILABLE = "Nenhum SAT Disponível";

        #region DesignerVariables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion


        public TabPageSATRemoto() {
            InitializeComponent();
            postInit();
        }

        public TabPageSATRemoto(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
            postInit();
        }

        private void postInit() {
            this.Text = "Conectar ao SAT";
            NetworkConnectedLocalNames = new HashSet<string>();

            this.vldLocalName.TextChangedCallback = () => onTextChangedLocalName(null, null);
            this.vldLocalName.ToolTipText = "Nome Local inválido ou já existente na rede";
            this.vldLocalName.addValidation(Validation.validateName);
            // The second rule makes the name invalid while any connected client already uses it.
            this.vldLocalName.addValidation(localNameAvailable);
            this.vldLocalName.clear();

            OnSelectEvent += TabPageModoOperacao_OnSelectEvent;

            SettingsInfo conSettings = SettingsInfo.getInstance();
            this.vldLocalName.MaskedTextBox.Text = conSettings.localName;

            // DropDownList prevents typing, so the combo text is always an item in the list or
            // empty.
            cbAvailableSATs.DropDownStyle = ComboBoxStyle.DropDownList;
            setEmptyComboBox();

            // Listeners are registered last so that callbacks find the set and the placeholder
            // already in place.
            SatServiceLocator.getInstance().getMqttSatService().addConnectionListener(this);
            SatServiceLocator.getInstance().getMqttSatService().addRemoteServiceListener(this);
            SatServiceLocator.getInstance().getMqttSatService().addRemoteSATConnectionListener(this);
        }

        private void setEmptyComboBox() {
            cbAvailableSATs.Items.Clear();
            cbAvailableSATs.Items.Add(NO_SATS_AVAILABLE);
            cbAvailableSATs.SelectedIndex = 0;
        }

        private void TabPageModoOperacao_OnSelectEvent() {
            this.updateForm();
        }

        public override void EnterKeyPressed() {
            if (this.btnConnect.Enabled == true)
                this.btnConnect_Click(null, null);
            else if (this.btnDisconnect.Enabled == true)
                this.btnDisconnect_Click(null, null);
        }
        
        public override ToolTip getTooltip() {
            return toolTip;
        }

        public override PictureBox getPictureBox() {
            return pictureBox_ModoOperacao;
        }

        public void onTextChangedLocalName(object sender, EventArgs e) {
            updateButtonConnectState();
        }


        /// <summary>
        /// localName and targetLocalName are saved before connectToSat; onNewClientDisconnect
        /// compares targetLocalName to notice that the selected SAT left. Connect is disabled while
        /// the placeholder is shown, so sat is a real client name when the button triggers this
        /// method.
        /// </summary>
        private void setConnectedToSat() {
            string localName = this.vldLocalName.MaskedTextBox.Text;
            string sat = this.cbAvailableSATs.SelectedItem.ToString();

            SettingsInfo conSettings = SettingsInfo.getInstance();
            conSettings.localName = localName;
            conSettings.targetLocalName = sat;
            conSettings.serialize();

            SatServiceLocator.getInstance().getMqttSatService().connectToSat(localName, sat);
            setFormState(SatRemoteConnectionState.REMOTE_SAT_CONNECTED);
        }

        private void setDisconnectedFromSat() {
            SatServiceLocator.getInstance().getMqttSatService().disconnectFromSat();
            setFormState(SatRemoteConnectionState.REMOTE_SERVER_CONNECTED);
        }


        /// <summary>
        /// recheck runs first because availability depends on the set of connected names, which
        /// changes without any text edit; e.g. a typed name becomes invalid as soon as a client
        /// with that name connects.
        /// </summary>
        private void updateButtonConnectState() {
            vldLocalName.recheck();
            this.btnConnect.Enabled = vldLocalName.IsValid && (this.cbAvailableSATs.Text != NO_SATS_AVAILABLE) && SatServiceLocator.getInstance().getMqttSatService().isRunning();
        }



        /// <summary>
        /// BeginInvoke queues the update on the UI thread, so the set and the combo box are only
        /// changed there. Removing the placeholder can leave nothing selected (text ""), so index 0
        /// is selected again; e.g. the first SAT "A" becomes the selection.
        /// </summary>
        void MqttNewClientConnection.onNewClientConnect(RemoteService.ClientType clientType, string localName) {
            cbAvailableSATs.BeginInvoke(new MethodInvoker(() => {
                NetworkConnectedLocalNames.Add(localName);
                if (clientType == RemoteService.ClientType.Jeremias) {
                    updateComboBox(true, localName);
                }
                if ("" == cbAvailableSATs.Text) cbAvailableSATs.SelectedIndex = 0;
                updateButtonConnectState();
            }));
        }

        void MqttNewClientConnection.onNewClientDisconnect(RemoteService.ClientType clientType, string localName) {
            MqttSatService mqttService = SatServiceLocator.getInstance().getMqttSatService();
            // The check runs on the calling thread and only changes the form state back to
            // server-connected; it does not call disconnectFromSat.
            if (mqttService.isConnectedToSAT && SettingsInfo.getInstance().targetLocalName == localName) {
                setFormState(SatRemoteConnectionState.REMOTE_SERVER_CONNECTED);
            }

            cbAvailableSATs.BeginInvoke(new MethodInvoker(() => {
                NetworkConnectedLocalNames.Remove(localName);
                if (clientType == RemoteService.ClientType.Jeremias) updateComboBox(false, localName);
                if ("" == cbAvailableSATs.Text) cbAvailableSATs.SelectedIndex = 0;
                updateButtonConnectState();
            }));
        }

        /// <summary>
        /// Exact, case-sensitive comparison; with no connected clients every name is available.
        /// </summary>
        public bool localNameAvailable(string localName) {
            foreach (string str in NetworkConnectedLocalNames) 
                if (str == localName) return false;
            return true;
        }


        /// <summary>
        /// true adds a name, dropping the placeholder first and skipping duplicates. false removes
        /// it, and re-adds the placeholder when the list becomes empty. Selection is left to the
        /// callers.
        /// </summary>
        public void updateComboBox(bool addOrRemove, string localName) {
                if (addOrRemove) {
                    if (cbAvailableSATs.Items.Contains(NO_SATS_AVAILABLE)) cbAvailableSATs.Items.Remove(NO_SATS_AVAILABLE);
                    if (!cbAvailableSATs.Items.Contains(localName)) cbAvailableSATs.Items.Add(localName);
                } else {
                    cbAvailableSATs.Items.Remove(localName); //remove
                    if (cbAvailableSATs.Items.Count == 0) cbAvailableSATs.Items.Add(NO_SATS_AVAILABLE);
                }
        }

        /// <summary>
        /// The set is replaced on the calling thread, while the combo reset is marshalled to the UI
        /// thread.
        /// </summary>
        private void clearStateVariables() {
            NetworkConnectedLocalNames = new HashSet<string>();
            this.InvokeIfRequired(new MethodInvoker(() => setEmptyComboBox()));
        }
        
        void RemoteServiceListener.onRemoteServiceStart(string networkName) {
            setFormState(SatRemoteConnectionState.REMOTE_SERVER_CONNECTED);
        }

        void RemoteServiceListener.onRemoteServiceStop() {
            setServiceStopped();
        }

        private void setServiceStopped() {
            clearStateVariables();
            this.setFormState(SatRemoteConnectionState.REMOTE_NOT_CONNECTED);
        }

        /// <summary>
        /// This page takes no action on SAT connect or disconnect notifications; its state follows
        /// client and service events.
        /// </summary>
        void RemoteSATConnection.onRemoteSATConnect(string networkName, string localName, string satRemote) {}

        void RemoteSATConnection.onRemoteSATDisconnect(string networkName, string localName, string satRemote) {}





        /// <summary>
        /// Runs when the tab is selected, so the form matches the service even if events arrived
        /// while another tab was shown.
        /// </summary>
        private void updateForm() {
            MqttSatService mqttService = SatServiceLocator.getInstance().getMqttSatService();
            if (mqttService.isRunning() && mqttService.isConnectedToSAT)
                setFormState(SatRemoteConnectionState.REMOTE_SAT_CONNECTED);
            else if (mqttService.isRunning())
                setFormState(SatRemoteConnectionState.REMOTE_SERVER_CONNECTED);
            else
                setFormState(SatRemoteConnectionState.REMOTE_NOT_CONNECTED);
        }
        private void setFormState(SatRemoteConnectionState state) {
            this.InvokeIfRequired(new MethodInvoker(() => {
                switch (state) {
                    case SatRemoteConnectionState.REMOTE_NOT_CONNECTED:
                        this.vldLocalName.Enabled = false;
                        this.cbAvailableSATs.Enabled = false;
                        this.label1.Enabled = false;
                        this.btnConnect.Enabled = false;
                        this.btnConnect.Text = "Conectar";
                        this.btnDisconnect.Text = "Desconectado";
                        this.btnDisconnect.Enabled = false;
                        break;
                    // Only this state lets updateButtonConnectState decide whether Connect is
                    // enabled; the other two states force it off.
                    case SatRemoteConnectionState.REMOTE_SERVER_CONNECTED:
                        this.vldLocalName.Enabled = true;
                        this.cbAvailableSATs.Enabled = true;
                        this.label1.Enabled = true;
                        this.btnConnect.Text = "Conectar";
                        this.btnDisconnect.Text = "Desconectado";
                        this.btnDisconnect.Enabled = false;
                        this.updateButtonConnectState();
                        break;
                    case SatRemoteConnectionState.REMOTE_SAT_CONNECTED:
                        this.vldLocalName.Enabled = false;
                        this.cbAvailableSATs.Enabled = false;
                        this.label1.Enabled = false;
                        this.btnConnect.Enabled = false;
                        this.btnConnect.Text = "Conectado";
                        this.btnDisconnect.Enabled = true;
                        this.btnDisconnect.Text = "Desconectar";
                        break;
                }
            }));
        }

        /// <summary>
        /// Both button handlers run synchronously on the UI thread, with no processing screen or
        /// result dialog.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e) {
            this.setConnectedToSat();
        }

        private void btnDisconnect_Click(object sender, EventArgs e) {
            this.setDisconnectedFromSat();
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
        /// Uses the same never-auto-show tooltip delays as the broker page. The combo box is set to
        /// DropDownList later, in postInit.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox_ModoOperacao = new System.Windows.Forms.PictureBox();
            this.vldLocalName = new ActivationSoftware.Components.ValidatorComponent();
            this.label1 = new System.Windows.Forms.Label();
            this.cbAvailableSATs = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ModoOperacao)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Conectar ao S@T";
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
            // vldLocalName
            // 
            this.vldLocalName.LabelText = "Nome do Software de Ativação";
            this.vldLocalName.Location = new System.Drawing.Point(21, 22);
            this.vldLocalName.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldLocalName.MaskedTextBox.Name = "maskedTextBox";
            this.vldLocalName.MaskedTextBox.TabIndex = 1;
            this.vldLocalName.Name = "vldLocalName";
            this.vldLocalName.Size = new System.Drawing.Size(258, 35);
            this.vldLocalName.TabIndex = 3;
            this.vldLocalName.TextChangedCallback = null;
            this.vldLocalName.ToolTipText = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "S@Ts Disponíveis";
            // 
            // cbAvailableSATs
            // 
            this.cbAvailableSATs.DropDownWidth = 220;
            this.cbAvailableSATs.FormattingEnabled = true;
            this.cbAvailableSATs.Location = new System.Drawing.Point(21, 89);
            this.cbAvailableSATs.Name = "cbAvailableSATs";
            this.cbAvailableSATs.Size = new System.Drawing.Size(258, 21);
            this.cbAvailableSATs.TabIndex = 6;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(593, 222);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 17;
            this.btnConnect.Text = "Conectar";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.Location = new System.Drawing.Point(499, 222);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(88, 23);
            this.btnDisconnect.TabIndex = 18;
            this.btnDisconnect.Text = "Desconectado";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // TabPageSATRemoto
            // 
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.vldLocalName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox_ModoOperacao);
            this.Controls.Add(this.cbAvailableSATs);
            this.Name = "TabPageSATRemoto";
            this.Size = new System.Drawing.Size(677, 251);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ModoOperacao)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
