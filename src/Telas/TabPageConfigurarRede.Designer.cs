namespace ActivationSoftware.Telas
{
    public partial class TabPageConfigurarRede
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageConfigurarRede));
            this.vldCodigoAtivacao = new ActivationSoftware.Components.ValidatorComponent();
            this.validMask = new ActivationSoftware.Components.ValidatorComponent();
            this.btConfigurar = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            this.btLoad = new System.Windows.Forms.Button();
            this.cbTipoRede = new System.Windows.Forms.ComboBox();
            this.lblNomeRede = new System.Windows.Forms.Label();
            this.tbNomeRede = new System.Windows.Forms.TextBox();
            this.lblSeguranca = new System.Windows.Forms.Label();
            this.cbSeguranca = new System.Windows.Forms.ComboBox();
            this.lblSenha = new System.Windows.Forms.Label();
            this.tbCodigo = new System.Windows.Forms.TextBox();
            this.cbTipoLan = new System.Windows.Forms.ComboBox();
            this.vldGateway = new ActivationSoftware.Components.ValidatorComponent();
            this.vldDns1 = new ActivationSoftware.Components.ValidatorComponent();
            this.vldDns2 = new ActivationSoftware.Components.ValidatorComponent();
            this.validIP = new ActivationSoftware.Components.ValidatorComponent();
            this.pictureBox_ConfigurarRede = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gbTipoInterface = new System.Windows.Forms.GroupBox();
            this.gbTipoLan = new System.Windows.Forms.GroupBox();
            this.gpProxy = new System.Windows.Forms.GroupBox();
            this.tbUserProxy = new System.Windows.Forms.TextBox();
            this.validIPProxy = new ActivationSoftware.Components.ValidatorComponent();
            this.lblPorta = new System.Windows.Forms.Label();
            this.cbTipoProxy = new System.Windows.Forms.ComboBox();
            this.nudPorta = new System.Windows.Forms.NumericUpDown();
            this.tbSenhaProxy = new System.Windows.Forms.TextBox();
            this.lbSenhaProxy = new System.Windows.Forms.Label();
            this.lbUserProxy = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ConfigurarRede)).BeginInit();
            this.gbTipoInterface.SuspendLayout();
            this.gbTipoLan.SuspendLayout();
            this.gpProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPorta)).BeginInit();
            this.SuspendLayout();
            // 
            // vldCodigoAtivacao
            // 
            this.vldCodigoAtivacao.LabelText = "Código de Ativação";
            this.vldCodigoAtivacao.Location = new System.Drawing.Point(21, 22);
            this.vldCodigoAtivacao.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCodigoAtivacao.MaskedTextBox.Name = "maskedTextBox";
            this.vldCodigoAtivacao.MaskedTextBox.Size = new System.Drawing.Size(220, 20);
            this.vldCodigoAtivacao.MaskedTextBox.TabIndex = 1;
            this.vldCodigoAtivacao.Name = "vldCodigoAtivacao";
            this.vldCodigoAtivacao.Size = new System.Drawing.Size(258, 35);
            this.vldCodigoAtivacao.TabIndex = 0;
            this.vldCodigoAtivacao.TextChangedCallback = null;
            this.vldCodigoAtivacao.ToolTipText = "";
            // 
            // validMask
            // 
            this.validMask.LabelText = "Máscara";
            this.validMask.Location = new System.Drawing.Point(11, 85);
            this.validMask.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.validMask.MaskedTextBox.Mask = "999\\.999\\.999\\.999";
            this.validMask.MaskedTextBox.Name = "maskedTextBox";
            this.validMask.MaskedTextBox.Size = new System.Drawing.Size(97, 20);
            this.validMask.MaskedTextBox.TabIndex = 1;
            this.validMask.MaskedTextBox.Text = "   .   .   .";
            this.validMask.Name = "validMask";
            this.validMask.Size = new System.Drawing.Size(125, 45);
            this.validMask.TabIndex = 8;
            this.validMask.TextChangedCallback = null;
            this.validMask.ToolTipText = "";
            // 
            // btConfigurar
            // 
            this.btConfigurar.Location = new System.Drawing.Point(593, 222);
            this.btConfigurar.Name = "btConfigurar";
            this.btConfigurar.Size = new System.Drawing.Size(75, 23);
            this.btConfigurar.TabIndex = 19;
            this.btConfigurar.Text = "Configurar";
            this.btConfigurar.UseVisualStyleBackColor = true;
            this.btConfigurar.Click += new System.EventHandler(this.btConfigurar_Click);
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(512, 222);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.TabIndex = 18;
            this.btClear.Text = "Limpar";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(493, 8);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(121, 23);
            this.btSave.TabIndex = 21;
            this.btSave.Text = "Salvar Configuração";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btLoad
            // 
            this.btLoad.Location = new System.Drawing.Point(366, 8);
            this.btLoad.Name = "btLoad";
            this.btLoad.Size = new System.Drawing.Size(121, 23);
            this.btLoad.TabIndex = 20;
            this.btLoad.Text = "Carregar Configuração";
            this.btLoad.UseVisualStyleBackColor = true;
            this.btLoad.Click += new System.EventHandler(this.btLoad_Click);
            // 
            // cbTipoRede
            // 
            this.cbTipoRede.AutoCompleteCustomSource.AddRange(new string[] {
            "ETHE",
            "WIFI"});
            this.cbTipoRede.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbTipoRede.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbTipoRede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoRede.FormattingEnabled = true;
            this.cbTipoRede.Items.AddRange(new object[] {
            "ETHE",
            "WIFI"});
            this.cbTipoRede.Location = new System.Drawing.Point(11, 20);
            this.cbTipoRede.Name = "cbTipoRede";
            this.cbTipoRede.Size = new System.Drawing.Size(101, 21);
            this.cbTipoRede.TabIndex = 2;
            this.cbTipoRede.SelectedIndexChanged += new System.EventHandler(this.onTextChangedTipoRede);
            // 
            // lblNomeRede
            // 
            this.lblNomeRede.AutoSize = true;
            this.lblNomeRede.Location = new System.Drawing.Point(11, 47);
            this.lblNomeRede.Name = "lblNomeRede";
            this.lblNomeRede.Size = new System.Drawing.Size(79, 13);
            this.lblNomeRede.TabIndex = 2;
            this.lblNomeRede.Text = "Nome da Rede";
            // 
            // tbNomeRede
            // 
            this.tbNomeRede.Location = new System.Drawing.Point(11, 62);
            this.tbNomeRede.Name = "tbNomeRede";
            this.tbNomeRede.Size = new System.Drawing.Size(101, 20);
            this.tbNomeRede.TabIndex = 3;
            this.tbNomeRede.TextChanged += new System.EventHandler(this.onTextChangedTipoRede);
            // 
            // lblSeguranca
            // 
            this.lblSeguranca.AutoSize = true;
            this.lblSeguranca.Location = new System.Drawing.Point(11, 85);
            this.lblSeguranca.Name = "lblSeguranca";
            this.lblSeguranca.Size = new System.Drawing.Size(59, 13);
            this.lblSeguranca.TabIndex = 5;
            this.lblSeguranca.Text = "Segurança";
            // 
            // cbSeguranca
            // 
            this.cbSeguranca.AutoCompleteCustomSource.AddRange(new string[] {
            "NONE",
            "WEP",
            "WPA",
            "WPA2"});
            this.cbSeguranca.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbSeguranca.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbSeguranca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSeguranca.FormattingEnabled = true;
            this.cbSeguranca.Items.AddRange(new object[] {
            "NONE",
            "WEP",
            "WPA",
            "WPA2"});
            this.cbSeguranca.Location = new System.Drawing.Point(11, 100);
            this.cbSeguranca.Name = "cbSeguranca";
            this.cbSeguranca.Size = new System.Drawing.Size(101, 21);
            this.cbSeguranca.TabIndex = 4;
            this.cbSeguranca.SelectedIndexChanged += new System.EventHandler(this.onTextChangedTipoRede);
            // 
            // lblSenha
            // 
            this.lblSenha.AutoSize = true;
            this.lblSenha.Location = new System.Drawing.Point(11, 124);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new System.Drawing.Size(38, 13);
            this.lblSenha.TabIndex = 4;
            this.lblSenha.Text = "Senha";
            // 
            // tbCodigo
            // 
            this.tbCodigo.Location = new System.Drawing.Point(11, 138);
            this.tbCodigo.Name = "tbSenha";
            this.tbCodigo.PasswordChar = '*';
            this.tbCodigo.Size = new System.Drawing.Size(101, 20);
            this.tbCodigo.TabIndex = 5;
            this.tbCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbCodigo.TextChanged += new System.EventHandler(this.onTextChangedTipoRede);
            // 
            // cbTipoLan
            // 
            this.cbTipoLan.AutoCompleteCustomSource.AddRange(new string[] {
            "DHCP",
            "IPFIX"});
            this.cbTipoLan.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbTipoLan.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbTipoLan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoLan.FormattingEnabled = true;
            this.cbTipoLan.Items.AddRange(new object[] {
            "DHCP",
            "IPFIX"});
            this.cbTipoLan.Location = new System.Drawing.Point(11, 20);
            this.cbTipoLan.Name = "cbTipoLan";
            this.cbTipoLan.Size = new System.Drawing.Size(101, 21);
            this.cbTipoLan.TabIndex = 5;
            this.cbTipoLan.SelectedIndexChanged += new System.EventHandler(this.onTextChangedTipoInterface);
            // 
            // vldGateway
            // 
            this.vldGateway.LabelText = "Gateway";
            this.vldGateway.Location = new System.Drawing.Point(136, 85);
            this.vldGateway.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldGateway.MaskedTextBox.Mask = "999\\.999\\.999\\.999";
            this.vldGateway.MaskedTextBox.Name = "maskedTextBox";
            this.vldGateway.MaskedTextBox.Size = new System.Drawing.Size(97, 20);
            this.vldGateway.MaskedTextBox.TabIndex = 1;
            this.vldGateway.MaskedTextBox.Text = "   .   .   .";
            this.vldGateway.Name = "vldGateway";
            this.vldGateway.Size = new System.Drawing.Size(125, 45);
            this.vldGateway.TabIndex = 9;
            this.vldGateway.TextChangedCallback = null;
            this.vldGateway.ToolTipText = "";
            // 
            // vldDns1
            // 
            this.vldDns1.LabelText = "DNS 1";
            this.vldDns1.Location = new System.Drawing.Point(11, 123);
            this.vldDns1.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldDns1.MaskedTextBox.Mask = "999\\.999\\.999\\.999";
            this.vldDns1.MaskedTextBox.Name = "maskedTextBox";
            this.vldDns1.MaskedTextBox.Size = new System.Drawing.Size(97, 20);
            this.vldDns1.MaskedTextBox.TabIndex = 1;
            this.vldDns1.MaskedTextBox.Text = "   .   .   .";
            this.vldDns1.Name = "vldDns1";
            this.vldDns1.Size = new System.Drawing.Size(125, 40);
            this.vldDns1.TabIndex = 10;
            this.vldDns1.TextChangedCallback = null;
            this.vldDns1.ToolTipText = "";
            // 
            // vldDns2
            // 
            this.vldDns2.LabelText = "DNS 2";
            this.vldDns2.Location = new System.Drawing.Point(136, 123);
            this.vldDns2.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldDns2.MaskedTextBox.Mask = "999\\.999\\.999\\.999";
            this.vldDns2.MaskedTextBox.Name = "maskedTextBox";
            this.vldDns2.MaskedTextBox.Size = new System.Drawing.Size(97, 20);
            this.vldDns2.MaskedTextBox.TabIndex = 1;
            this.vldDns2.MaskedTextBox.Text = "   .   .   .";
            this.vldDns2.Name = "vldDns2";
            this.vldDns2.Size = new System.Drawing.Size(125, 40);
            this.vldDns2.TabIndex = 11;
            this.vldDns2.TextChangedCallback = null;
            this.vldDns2.ToolTipText = "";
            // 
            // validIP
            // 
            this.validIP.LabelText = "IP";
            this.validIP.Location = new System.Drawing.Point(11, 47);
            this.validIP.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.validIP.MaskedTextBox.Mask = "999\\.999\\.999\\.999";
            this.validIP.MaskedTextBox.Name = "maskedTextBox";
            this.validIP.MaskedTextBox.Size = new System.Drawing.Size(97, 20);
            this.validIP.MaskedTextBox.TabIndex = 1;
            this.validIP.MaskedTextBox.Text = "   .   .   .";
            this.validIP.Name = "validIP";
            this.validIP.Size = new System.Drawing.Size(125, 45);
            this.validIP.TabIndex = 7;
            this.validIP.TextChangedCallback = null;
            this.validIP.ToolTipText = "";
            // 
            // pictureBox_ConfigurarRede
            // 
            this.pictureBox_ConfigurarRede.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_ConfigurarRede.Image")));
            this.pictureBox_ConfigurarRede.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_ConfigurarRede.Name = "pictureBox_ConfigurarRede";
            this.pictureBox_ConfigurarRede.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_ConfigurarRede.TabIndex = 19;
            this.pictureBox_ConfigurarRede.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 2147483647;
            this.toolTip.AutoPopDelay = 2147483647;
            this.toolTip.InitialDelay = 2147483647;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Configurar Rede";
            // 
            // gbTipoInterface
            // 
            this.gbTipoInterface.Controls.Add(this.cbTipoRede);
            this.gbTipoInterface.Controls.Add(this.lblNomeRede);
            this.gbTipoInterface.Controls.Add(this.tbNomeRede);
            this.gbTipoInterface.Controls.Add(this.cbSeguranca);
            this.gbTipoInterface.Controls.Add(this.lblSenha);
            this.gbTipoInterface.Controls.Add(this.tbCodigo);
            this.gbTipoInterface.Controls.Add(this.lblSeguranca);
            this.gbTipoInterface.Location = new System.Drawing.Point(21, 76);
            this.gbTipoInterface.Name = "gbTipoInterface";
            this.gbTipoInterface.Size = new System.Drawing.Size(124, 169);
            this.gbTipoInterface.TabIndex = 1;
            this.gbTipoInterface.TabStop = false;
            this.gbTipoInterface.Text = "Tipo de Interface";
            // 
            // gbTipoLan
            // 
            this.gbTipoLan.Controls.Add(this.vldDns2);
            this.gbTipoLan.Controls.Add(this.vldDns1);
            this.gbTipoLan.Controls.Add(this.cbTipoLan);
            this.gbTipoLan.Controls.Add(this.validMask);
            this.gbTipoLan.Controls.Add(this.vldGateway);
            this.gbTipoLan.Controls.Add(this.validIP);
            this.gbTipoLan.Location = new System.Drawing.Point(167, 76);
            this.gbTipoLan.Name = "gbTipoLan";
            this.gbTipoLan.Size = new System.Drawing.Size(263, 169);
            this.gbTipoLan.TabIndex = 6;
            this.gbTipoLan.TabStop = false;
            this.gbTipoLan.Text = "Tipo da LAN";
            // 
            // gpProxy
            // 
            this.gpProxy.Controls.Add(this.tbUserProxy);
            this.gpProxy.Controls.Add(this.validIPProxy);
            this.gpProxy.Controls.Add(this.lblPorta);
            this.gpProxy.Controls.Add(this.cbTipoProxy);
            this.gpProxy.Controls.Add(this.nudPorta);
            this.gpProxy.Controls.Add(this.tbSenhaProxy);
            this.gpProxy.Controls.Add(this.lbSenhaProxy);
            this.gpProxy.Controls.Add(this.lbUserProxy);
            this.gpProxy.Location = new System.Drawing.Point(452, 76);
            this.gpProxy.Name = "gpProxy";
            this.gpProxy.Size = new System.Drawing.Size(216, 140);
            this.gpProxy.TabIndex = 12;
            this.gpProxy.TabStop = false;
            this.gpProxy.Text = "Configuração de Proxy";
            // 
            // tbUserProxy
            // 
            this.tbUserProxy.Location = new System.Drawing.Point(82, 87);
            this.tbUserProxy.Name = "tbUserProxy";
            this.tbUserProxy.Size = new System.Drawing.Size(97, 20);
            this.tbUserProxy.TabIndex = 16;
            this.tbUserProxy.TextChanged += new System.EventHandler(this.onTextChangedTipoProxy);
            // 
            // validIPProxy
            // 
            this.validIPProxy.LabelText = "IP";
            this.validIPProxy.Location = new System.Drawing.Point(82, 45);
            this.validIPProxy.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.validIPProxy.MaskedTextBox.Mask = "999\\.999\\.999\\.999";
            this.validIPProxy.MaskedTextBox.Name = "maskedTextBox";
            this.validIPProxy.MaskedTextBox.Size = new System.Drawing.Size(97, 20);
            this.validIPProxy.MaskedTextBox.TabIndex = 1;
            this.validIPProxy.MaskedTextBox.Text = "   .   .   .";
            this.validIPProxy.Name = "validIPProxy";
            this.validIPProxy.Size = new System.Drawing.Size(125, 38);
            this.validIPProxy.TabIndex = 15;
            this.validIPProxy.TextChangedCallback = null;
            this.validIPProxy.ToolTipText = "";
            // 
            // lblPorta
            // 
            this.lblPorta.AutoSize = true;
            this.lblPorta.Location = new System.Drawing.Point(11, 46);
            this.lblPorta.Name = "lblPorta";
            this.lblPorta.Size = new System.Drawing.Size(32, 13);
            this.lblPorta.TabIndex = 30;
            this.lblPorta.Text = "Porta";
            // 
            // cbTipoProxy
            // 
            this.cbTipoProxy.AutoCompleteCustomSource.AddRange(new string[] {
            "Sem Proxy",
            "Proxy Com Configuração"});
            this.cbTipoProxy.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbTipoProxy.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbTipoProxy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoProxy.FormattingEnabled = true;
            this.cbTipoProxy.Items.AddRange(new object[] {
            "Sem Proxy",
            "Proxy Com Configuração"});
            this.cbTipoProxy.Location = new System.Drawing.Point(11, 20);
            this.cbTipoProxy.Name = "cbTipoProxy";
            this.cbTipoProxy.Size = new System.Drawing.Size(151, 21);
            this.cbTipoProxy.TabIndex = 13;
            this.cbTipoProxy.SelectedIndexChanged += new System.EventHandler(this.onTextChangedTipoProxy);
            // 
            // nudPorta
            // 
            this.nudPorta.AutoSize = true;
            this.nudPorta.Location = new System.Drawing.Point(14, 60);
            this.nudPorta.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPorta.Name = "nudPorta";
            this.nudPorta.Size = new System.Drawing.Size(53, 20);
            this.nudPorta.TabIndex = 14;
            this.nudPorta.Value = new decimal(new int[] {
            3128,
            0,
            0,
            0});
            // 
            // tbSenhaProxy
            // 
            this.tbSenhaProxy.Location = new System.Drawing.Point(82, 112);
            this.tbSenhaProxy.Name = "tbSenhaProxy";
            this.tbSenhaProxy.PasswordChar = '*';
            this.tbSenhaProxy.Size = new System.Drawing.Size(97, 20);
            this.tbSenhaProxy.TabIndex = 17;
            this.tbSenhaProxy.TextChanged += new System.EventHandler(this.onTextChangedTipoProxy);
            // 
            // lbSenhaProxy
            // 
            this.lbSenhaProxy.AutoSize = true;
            this.lbSenhaProxy.Location = new System.Drawing.Point(11, 119);
            this.lbSenhaProxy.Name = "lbSenhaProxy";
            this.lbSenhaProxy.Size = new System.Drawing.Size(38, 13);
            this.lbSenhaProxy.TabIndex = 27;
            this.lbSenhaProxy.Text = "Senha";
            // 
            // lbUserProxy
            // 
            this.lbUserProxy.AutoSize = true;
            this.lbUserProxy.Location = new System.Drawing.Point(11, 94);
            this.lbUserProxy.Name = "lbUserProxy";
            this.lbUserProxy.Size = new System.Drawing.Size(43, 13);
            this.lbUserProxy.TabIndex = 28;
            this.lbUserProxy.Text = "Usuário";
            // 
            // TabPageConfigurarRede
            // 
            this.Controls.Add(this.gpProxy);
            this.Controls.Add(this.gbTipoLan);
            this.Controls.Add(this.gbTipoInterface);
            this.Controls.Add(this.pictureBox_ConfigurarRede);
            this.Controls.Add(this.btConfigurar);
            this.Controls.Add(this.vldCodigoAtivacao);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btLoad);
            this.Size = new System.Drawing.Size(727, 253);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ConfigurarRede)).EndInit();
            this.gbTipoInterface.ResumeLayout(false);
            this.gbTipoInterface.PerformLayout();
            this.gbTipoLan.ResumeLayout(false);
            this.gpProxy.ResumeLayout(false);
            this.gpProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPorta)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
