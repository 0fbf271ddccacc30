namespace ActivationSoftware.Telas
{
    public partial class TabPageAtivar
    {
        private enum TipoCertificado
        {
            ACSAT = 1,
            ICPBRASIL = 2,
            RENOVACAO = 3,
        }
        
        private System.Windows.Forms.GroupBox gbTypecert;
        private System.Windows.Forms.RadioButton rbIcpBrasil;
        private System.Windows.Forms.RadioButton rbAcSat;
        private System.Windows.Forms.RadioButton rbRenovacao;

        private System.Windows.Forms.Label lblUf;

        private System.Windows.Forms.Button btAtivar;
        private System.Windows.Forms.Button btClear;

        private System.Windows.Forms.ComboBox cbUf;

        private System.Windows.Forms.ToolTip toolTip;

        private Components.ValidatorComponent vldCodAtiv;
        private Components.ValidatorComponent vldCodAtivConf;
        private Components.ValidatorComponent vldCnpj;

        private System.Windows.Forms.PictureBox pictureBox_Ativar;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageAtivar));
            this.vldCodAtiv = new ActivationSoftware.Components.ValidatorComponent();
            this.vldCnpj = new ActivationSoftware.Components.ValidatorComponent();
            this.vldCodAtivConf = new ActivationSoftware.Components.ValidatorComponent();
            this.btAtivar = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.cbUf = new System.Windows.Forms.ComboBox();
            this.lblUf = new System.Windows.Forms.Label();
            this.gbTypecert = new System.Windows.Forms.GroupBox();
            this.rbIcpBrasil = new System.Windows.Forms.RadioButton();
            this.rbAcSat = new System.Windows.Forms.RadioButton();
            this.rbRenovacao = new System.Windows.Forms.RadioButton();
            this.pictureBox_Ativar = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gbTypecert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Ativar)).BeginInit();
            this.SuspendLayout();
            // 
            // vldCodAtiv
            // 
            this.vldCodAtiv.LabelText = "Código de Ativação";
            this.vldCodAtiv.Location = new System.Drawing.Point(21, 22);
            // 
            // 
            // 
            this.vldCodAtiv.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCodAtiv.MaskedTextBox.Name = "maskedTextBox";
            this.vldCodAtiv.MaskedTextBox.TabIndex = 1;
            this.vldCodAtiv.Name = "vldCodAtiv";
            this.vldCodAtiv.Size = new System.Drawing.Size(258, 35);
            this.vldCodAtiv.TabIndex = 13;
            this.vldCodAtiv.TextChangedCallback = null;
            this.vldCodAtiv.ToolTipText = "";
            // 
            // vldCnpj
            // 
            this.vldCnpj.LabelText = "CNPJ Contribuinte";
            this.vldCnpj.Location = new System.Drawing.Point(21, 63);
            // 
            // 
            // 
            this.vldCnpj.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCnpj.MaskedTextBox.Mask = "99.999.999/9999-99";
            this.vldCnpj.MaskedTextBox.Name = "maskedTextBox";
            this.vldCnpj.MaskedTextBox.TabIndex = 1;
            this.vldCnpj.MaskedTextBox.Text = "  ,   ,   /    -";
            this.vldCnpj.Name = "vldCnpj";
            this.vldCnpj.Size = new System.Drawing.Size(258, 35);
            this.vldCnpj.TabIndex = 15;
            this.vldCnpj.TextChangedCallback = null;
            this.vldCnpj.ToolTipText = "";
            // 
            // vldCodAtivConf
            // 
            this.vldCodAtivConf.LabelText = "Confirmação do Código de Ativação";
            this.vldCodAtivConf.Location = new System.Drawing.Point(290, 22);
            // 
            // 
            // 
            this.vldCodAtivConf.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCodAtivConf.MaskedTextBox.Name = "maskedTextBox";
            this.vldCodAtivConf.MaskedTextBox.TabIndex = 1;
            this.vldCodAtivConf.Name = "vldCodAtivConf";
            this.vldCodAtivConf.Size = new System.Drawing.Size(258, 35);
            this.vldCodAtivConf.TabIndex = 14;
            this.vldCodAtivConf.TextChangedCallback = null;
            this.vldCodAtivConf.ToolTipText = "";
            // 
            // btAtivar
            // 
            this.btAtivar.Enabled = false;
            this.btAtivar.Location = new System.Drawing.Point(593, 222);
            this.btAtivar.Name = "btAtivar";
            this.btAtivar.Size = new System.Drawing.Size(75, 23);
            this.btAtivar.TabIndex = 19;
            this.btAtivar.Text = "Ativar";
            this.btAtivar.UseVisualStyleBackColor = true;
            this.btAtivar.Click += new System.EventHandler(this.btAtivar_Click);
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
            // cbUf
            // 
            this.cbUf.AutoCompleteCustomSource.AddRange(new string[] {
            "AC",
            "AL",
            "AM",
            "AP",
            "BA",
            "CE",
            "DF",
            "ES",
            "GO",
            "MA",
            "MG",
            "MS",
            "MT",
            "PA",
            "PB",
            "PE",
            "PI",
            "PR",
            "RJ",
            "RN",
            "RO",
            "RR",
            "RS",
            "SC",
            "SE",
            "SP",
            "TO"});
            this.cbUf.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbUf.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbUf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUf.FormattingEnabled = true;
            this.cbUf.Items.AddRange(new object[] {
            "AC",
            "AL",
            "AM",
            "AP",
            "BA",
            "CE",
            "DF",
            "ES",
            "GO",
            "MA",
            "MG",
            "MS",
            "MT",
            "PA",
            "PB",
            "PE",
            "PI",
            "PR",
            "RJ",
            "RN",
            "RO",
            "RR",
            "RS",
            "SC",
            "SE",
            "SP",
            "TO"});
            this.cbUf.Location = new System.Drawing.Point(287, 134);
            this.cbUf.Name = "cbUf";
            this.cbUf.Size = new System.Drawing.Size(63, 21);
            this.cbUf.TabIndex = 16;
            // 
            // lblUf
            // 
            this.lblUf.AutoSize = true;
            this.lblUf.Location = new System.Drawing.Point(287, 118);
            this.lblUf.Name = "lblUf";
            this.lblUf.Size = new System.Drawing.Size(21, 13);
            this.lblUf.TabIndex = 5;
            this.lblUf.Text = "UF";
            // 
            // gbTypecert
            // 
            this.gbTypecert.Controls.Add(this.rbIcpBrasil);
            this.gbTypecert.Controls.Add(this.rbAcSat);
            this.gbTypecert.Controls.Add(this.rbRenovacao);
            this.gbTypecert.Location = new System.Drawing.Point(21, 118);
            this.gbTypecert.Name = "gbTypecert";
            this.gbTypecert.Size = new System.Drawing.Size(220, 90);
            this.gbTypecert.TabIndex = 17;
            this.gbTypecert.TabStop = false;
            this.gbTypecert.Text = "Tipo de Certificado";
            // 
            // rbIcpBrasil
            // 
            this.rbIcpBrasil.AutoSize = true;
            this.rbIcpBrasil.Cursor = System.Windows.Forms.Cursors.Help;
            this.rbIcpBrasil.Enabled = false;
            this.rbIcpBrasil.Location = new System.Drawing.Point(9, 40);
            this.rbIcpBrasil.Name = "rbIcpBrasil";
            this.rbIcpBrasil.Size = new System.Drawing.Size(83, 17);
            this.rbIcpBrasil.TabIndex = 5;
            this.rbIcpBrasil.Text = "ICP-BRASIL";
            this.rbIcpBrasil.UseVisualStyleBackColor = true;
            this.rbIcpBrasil.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            this.rbIcpBrasil.MouseEnter += new System.EventHandler(this.radioButtons_MouseEnter);
            // 
            // rbAcSat
            // 
            this.rbAcSat.AutoSize = true;
            this.rbAcSat.Checked = true;
            this.rbAcSat.Cursor = System.Windows.Forms.Cursors.Help;
            this.rbAcSat.Location = new System.Drawing.Point(9, 20);
            this.rbAcSat.Name = "rbAcSat";
            this.rbAcSat.Size = new System.Drawing.Size(63, 17);
            this.rbAcSat.TabIndex = 0;
            this.rbAcSat.TabStop = true;
            this.rbAcSat.Text = "AC-SAT";
            this.rbAcSat.UseVisualStyleBackColor = true;
            this.rbAcSat.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            this.rbAcSat.MouseEnter += new System.EventHandler(this.radioButtons_MouseEnter);
            // 
            // rbRenovacao
            // 
            this.rbRenovacao.AutoSize = true;
            this.rbRenovacao.Cursor = System.Windows.Forms.Cursors.Help;
            this.rbRenovacao.Location = new System.Drawing.Point(9, 60);
            this.rbRenovacao.Name = "rbRenovacao";
            this.rbRenovacao.Size = new System.Drawing.Size(119, 17);
            this.rbRenovacao.TabIndex = 6;
            this.rbRenovacao.Text = "Renovar Certificado";
            this.rbRenovacao.UseVisualStyleBackColor = true;
            this.rbRenovacao.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            this.rbRenovacao.MouseEnter += new System.EventHandler(this.radioButtons_MouseEnter);
            // 
            // pictureBox_Ativar
            // 
            this.pictureBox_Ativar.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Ativar.Image")));
            this.pictureBox_Ativar.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_Ativar.Name = "pictureBox_Ativar";
            this.pictureBox_Ativar.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_Ativar.TabIndex = 12;
            this.pictureBox_Ativar.TabStop = false;
            this.pictureBox_Ativar.MouseEnter += new System.EventHandler(this.pictureBox_AtivarSAT_MouseEnter);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 2147483647;
            this.toolTip.AutoPopDelay = 2147483647;
            this.toolTip.InitialDelay = 2147483647;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Ativar SAT";
            // 
            // TabPageAtivar
            // 
            this.Controls.Add(this.pictureBox_Ativar);
            this.Controls.Add(this.vldCodAtiv);
            this.Controls.Add(this.vldCodAtivConf);
            this.Controls.Add(this.vldCnpj);
            this.Controls.Add(this.btAtivar);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.cbUf);
            this.Controls.Add(this.lblUf);
            this.Controls.Add(this.gbTypecert);
            this.Location = new System.Drawing.Point(4, 22);
            this.Name = "TabPageAtivar";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(682, 250);
            this.OnSelectEvent += new ActivationSoftware.Telas.Pages.CustomTabPage.OnSelectHandler(this.TabPageAtivar_OnSelectEvent);
            this.gbTypecert.ResumeLayout(false);
            this.gbTypecert.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Ativar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
