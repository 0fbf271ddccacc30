namespace ActivationSoftware.Telas
{
    partial class TabPageAssociar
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageAssociar));
            this.vldCnpj = new ActivationSoftware.Components.ValidatorComponent();
            this.vldCodigoAtivacao = new ActivationSoftware.Components.ValidatorComponent();
            this.vldCnpjSoftHouse = new ActivationSoftware.Components.ValidatorComponent();
            this.btAssociar = new System.Windows.Forms.Button();
            this.btPesquisar = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.cbCertificates = new System.Windows.Forms.ComboBox();
            this.txAssinatura = new System.Windows.Forms.TextBox();
            this.lblAssinatura = new System.Windows.Forms.Label();
            this.ofdAssinatura = new System.Windows.Forms.OpenFileDialog();
            this.gbTypecert = new System.Windows.Forms.GroupBox();
            this.rbHomologacao = new System.Windows.Forms.RadioButton();
            this.rbCertificado = new System.Windows.Forms.RadioButton();
            this.rbArquivo = new System.Windows.Forms.RadioButton();
            this.pictureBox_Associar = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gbModelo = new System.Windows.Forms.GroupBox();
            this.rdStuttgart = new System.Windows.Forms.RadioButton();
            this.rdBilbao = new System.Windows.Forms.RadioButton();
            this.gbTypecert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Associar)).BeginInit();
            this.gbModelo.SuspendLayout();
            this.SuspendLayout();
            // 
            // vldCnpj
            // 
            this.vldCnpj.LabelText = "CNPJ Contribuinte";
            this.vldCnpj.Location = new System.Drawing.Point(326, 22);
            this.vldCnpj.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCnpj.MaskedTextBox.Mask = "99.999.999/9999.99";
            this.vldCnpj.MaskedTextBox.Name = "maskedTextBox";
            this.vldCnpj.MaskedTextBox.TabIndex = 1;
            this.vldCnpj.MaskedTextBox.Text = "  ,   ,   /    ,";
            this.vldCnpj.Name = "vldCnpj";
            this.vldCnpj.Size = new System.Drawing.Size(258, 35);
            this.vldCnpj.TabIndex = 1;
            this.vldCnpj.TabStop = true;
            this.vldCnpj.TextChangedCallback = null;
            this.vldCnpj.ToolTipText = "";
            // 
            // vldCodigoAtivacao
            // 
            this.vldCodigoAtivacao.LabelText = "Código de Ativação";
            this.vldCodigoAtivacao.Location = new System.Drawing.Point(21, 22);
            this.vldCodigoAtivacao.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCodigoAtivacao.MaskedTextBox.Name = "maskedTextBox";
            this.vldCodigoAtivacao.MaskedTextBox.TabIndex = 1;
            this.vldCodigoAtivacao.Name = "vldCodigoAtivacao";
            this.vldCodigoAtivacao.Size = new System.Drawing.Size(258, 35);
            this.vldCodigoAtivacao.TabIndex = 0;
            this.vldCodigoAtivacao.TextChangedCallback = null;
            this.vldCodigoAtivacao.ToolTipText = "";
            // 
            // vldCnpjSoftHouse
            // 
            this.vldCnpjSoftHouse.LabelText = "CNPJ Software House";
            this.vldCnpjSoftHouse.Location = new System.Drawing.Point(326, 65);
            this.vldCnpjSoftHouse.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldCnpjSoftHouse.MaskedTextBox.Mask = "99.999.999/9999.99";
            this.vldCnpjSoftHouse.MaskedTextBox.Name = "maskedTextBox";
            this.vldCnpjSoftHouse.MaskedTextBox.TabIndex = 1;
            this.vldCnpjSoftHouse.MaskedTextBox.Text = "  ,   ,   /    ,";
            this.vldCnpjSoftHouse.Name = "vldCnpjSoftHouse";
            this.vldCnpjSoftHouse.Size = new System.Drawing.Size(258, 35);
            this.vldCnpjSoftHouse.TabIndex = 2;
            this.vldCnpjSoftHouse.TextChangedCallback = null;
            this.vldCnpjSoftHouse.ToolTipText = "";
            // 
            // btAssociar
            // 
            this.btAssociar.Enabled = false;
            this.btAssociar.Location = new System.Drawing.Point(593, 222);
            this.btAssociar.Name = "btAssociar";
            this.btAssociar.Size = new System.Drawing.Size(75, 23);
            this.btAssociar.TabIndex = 9;
            this.btAssociar.Text = "Associar Assinatura";
            this.btAssociar.UseVisualStyleBackColor = true;
            this.btAssociar.Click += new System.EventHandler(this.btAssociar_Click);
            // 
            // btPesquisar
            // 
            this.btPesquisar.Location = new System.Drawing.Point(8, 42);
            this.btPesquisar.Name = "btPesquisar";
            this.btPesquisar.Size = new System.Drawing.Size(120, 23);
            this.btPesquisar.TabIndex = 11;
            this.btPesquisar.Text = "Abrir Arquivo";
            this.btPesquisar.UseVisualStyleBackColor = true;
            this.btPesquisar.Click += new System.EventHandler(this.btPesquisar_Click);
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(509, 222);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.TabIndex = 8;
            this.btClear.Text = "Limpar";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // cbCertificates
            // 
            this.cbCertificates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCertificates.Enabled = false;
            this.cbCertificates.FormattingEnabled = true;
            this.cbCertificates.Location = new System.Drawing.Point(9, 94);
            this.cbCertificates.Name = "cbCertificates";
            this.cbCertificates.Size = new System.Drawing.Size(120, 21);
            this.cbCertificates.TabIndex = 12;
            this.cbCertificates.SelectionChangeCommitted += new System.EventHandler(this.cbCertificates_UpdateSignatureEvent);
            // 
            // txAssinatura
            // 
            this.txAssinatura.Location = new System.Drawing.Point(326, 134);
            this.txAssinatura.Multiline = true;
            this.txAssinatura.Name = "txAssinatura";
            this.txAssinatura.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txAssinatura.Size = new System.Drawing.Size(258, 82);
            this.txAssinatura.TabIndex = 7;
            this.txAssinatura.TextChanged += new System.EventHandler(this.txAssinaturaChanged);
            // 
            // lblAssinatura
            // 
            this.lblAssinatura.Location = new System.Drawing.Point(325, 113);
            this.lblAssinatura.Name = "lblAssinatura";
            this.lblAssinatura.Size = new System.Drawing.Size(180, 21);
            this.lblAssinatura.TabIndex = 11;
            this.lblAssinatura.Text = "Assinatura Digital dos CNPJ";
            // 
            // ofdAssinatura
            // 
            this.ofdAssinatura.FileName = "Assinatura Digital";
            this.ofdAssinatura.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdCrt_FileOk);
            // 
            // gbTypecert
            // 
            this.gbTypecert.Controls.Add(this.rbHomologacao);
            this.gbTypecert.Controls.Add(this.rbCertificado);
            this.gbTypecert.Controls.Add(this.rbArquivo);
            this.gbTypecert.Controls.Add(this.btPesquisar);
            this.gbTypecert.Controls.Add(this.cbCertificates);
            this.gbTypecert.Location = new System.Drawing.Point(21, 63);
            this.gbTypecert.Name = "gbTypecert";
            this.gbTypecert.Size = new System.Drawing.Size(179, 153);
            this.gbTypecert.TabIndex = 3;
            this.gbTypecert.TabStop = false;
            this.gbTypecert.Text = "Tipo de Certificado";
            // 
            // rbHomologacao
            // 
            this.rbHomologacao.AutoSize = true;
            this.rbHomologacao.Cursor = System.Windows.Forms.Cursors.Help;
            this.rbHomologacao.Location = new System.Drawing.Point(9, 121);
            this.rbHomologacao.Name = "rbHomologacao";
            this.rbHomologacao.Size = new System.Drawing.Size(91, 17);
            this.rbHomologacao.TabIndex = 11;
            this.rbHomologacao.TabStop = true;
            this.rbHomologacao.Text = "Homologação";
            this.rbHomologacao.UseVisualStyleBackColor = true;
            this.rbHomologacao.CheckedChanged += new System.EventHandler(this.rbChanged);
            this.rbHomologacao.MouseEnter += new System.EventHandler(this.radioButtons_MouseEnter);
            // 
            // rbCertificado
            // 
            this.rbCertificado.AutoSize = true;
            this.rbCertificado.Cursor = System.Windows.Forms.Cursors.Help;
            this.rbCertificado.Location = new System.Drawing.Point(9, 71);
            this.rbCertificado.Name = "rbCertificado";
            this.rbCertificado.Size = new System.Drawing.Size(75, 17);
            this.rbCertificado.TabIndex = 10;
            this.rbCertificado.TabStop = true;
            this.rbCertificado.Text = "Certificado";
            this.rbCertificado.UseVisualStyleBackColor = true;
            this.rbCertificado.CheckedChanged += new System.EventHandler(this.rbChanged);
            this.rbCertificado.Click += new System.EventHandler(this.cbCertificates_UpdateSignatureEvent);
            this.rbCertificado.MouseEnter += new System.EventHandler(this.radioButtons_MouseEnter);
            // 
            // rbArquivo
            // 
            this.rbArquivo.AutoSize = true;
            this.rbArquivo.Checked = true;
            this.rbArquivo.Cursor = System.Windows.Forms.Cursors.Help;
            this.rbArquivo.Location = new System.Drawing.Point(9, 21);
            this.rbArquivo.Name = "rbArquivo";
            this.rbArquivo.Size = new System.Drawing.Size(130, 17);
            this.rbArquivo.TabIndex = 9;
            this.rbArquivo.TabStop = true;
            this.rbArquivo.Text = "Assinatura em Base64";
            this.rbArquivo.UseVisualStyleBackColor = true;
            this.rbArquivo.CheckedChanged += new System.EventHandler(this.rbChanged);
            this.rbArquivo.MouseEnter += new System.EventHandler(this.radioButtons_MouseEnter);
            // 
            // pictureBox_Associar
            // 
            this.pictureBox_Associar.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Associar.Image")));
            this.pictureBox_Associar.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_Associar.Name = "pictureBox_Associar";
            this.pictureBox_Associar.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_Associar.TabIndex = 10;
            this.pictureBox_Associar.TabStop = false;
            this.pictureBox_Associar.MouseEnter += new System.EventHandler(this.pictureBox_Associar_MouseEnter);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 2147483647;
            this.toolTip.AutoPopDelay = 2147483647;
            this.toolTip.InitialDelay = 2147483647;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Associar SAT";
            // 
            // gbModelo
            // 
            this.gbModelo.Controls.Add(this.rdStuttgart);
            this.gbModelo.Controls.Add(this.rdBilbao);
            this.gbModelo.Location = new System.Drawing.Point(215, 68);
            this.gbModelo.Name = "gbModelo";
            this.gbModelo.Size = new System.Drawing.Size(92, 66);
            this.gbModelo.TabIndex = 19;
            this.gbModelo.TabStop = false;
            this.gbModelo.Text = "Versão";
            this.gbModelo.Visible = false;
            // 
            // rdStuttgart
            // 
            this.rdStuttgart.AutoSize = true;
            this.rdStuttgart.Cursor = System.Windows.Forms.Cursors.Help;
            this.rdStuttgart.Location = new System.Drawing.Point(6, 43);
            this.rdStuttgart.Name = "rdStuttgart";
            this.rdStuttgart.Size = new System.Drawing.Size(58, 17);
            this.rdStuttgart.TabIndex = 13;
            this.rdStuttgart.TabStop = true;
            this.rdStuttgart.Text = "s@tGo";
            this.toolTip.SetToolTip(this.rdStuttgart, "Envia usando o leiaute 0.08");
            this.rdStuttgart.UseVisualStyleBackColor = true;
            // 
            // rdBilbao
            // 
            this.rdBilbao.AutoSize = true;
            this.rdBilbao.Checked = true;
            this.rdBilbao.Cursor = System.Windows.Forms.Cursors.Help;
            this.rdBilbao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdBilbao.Location = new System.Drawing.Point(6, 17);
            this.rdBilbao.Name = "rdBilbao";
            this.rdBilbao.Size = new System.Drawing.Size(77, 17);
            this.rdBilbao.TabIndex = 11;
            this.rdBilbao.TabStop = true;
            this.rdBilbao.Text = "Família RB";
            this.toolTip.SetToolTip(this.rdBilbao, "Envia usando o leiaute 0.07");
            this.rdBilbao.UseVisualStyleBackColor = true;
            this.rdBilbao.CheckedChanged += new System.EventHandler(this.rdBilbao_CheckedChanged);
            // 
            // TabPageAssociar
            // 
            this.Controls.Add(this.gbModelo);
            this.Controls.Add(this.pictureBox_Associar);
            this.Controls.Add(this.gbTypecert);
            this.Controls.Add(this.vldCnpjSoftHouse);
            this.Controls.Add(this.vldCnpj);
            this.Controls.Add(this.vldCodigoAtivacao);
            this.Controls.Add(this.btAssociar);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.txAssinatura);
            this.Controls.Add(this.lblAssinatura);
            this.Name = "TabPageAssociar";
            this.Size = new System.Drawing.Size(677, 251);
            this.gbTypecert.ResumeLayout(false);
            this.gbTypecert.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Associar)).EndInit();
            this.gbModelo.ResumeLayout(false);
            this.gbModelo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAssinatura;
        private System.Windows.Forms.Button btAssociar;
        private System.Windows.Forms.Button btPesquisar;
        private System.Windows.Forms.TextBox txAssinatura;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.ComboBox cbCertificates;
        private System.Windows.Forms.OpenFileDialog ofdAssinatura;
        private ActivationSoftware.Components.ValidatorComponent vldCnpj;
        private ActivationSoftware.Components.ValidatorComponent vldCnpjSoftHouse;
        private ActivationSoftware.Components.ValidatorComponent vldCodigoAtivacao;
        private System.Windows.Forms.GroupBox gbTypecert;
        private System.Windows.Forms.RadioButton rbCertificado;
        private System.Windows.Forms.RadioButton rbArquivo;
        private System.Windows.Forms.PictureBox pictureBox_Associar;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.RadioButton rbHomologacao;
        private System.Windows.Forms.GroupBox gbModelo;
        private System.Windows.Forms.RadioButton rdStuttgart;
        private System.Windows.Forms.RadioButton rdBilbao;
    }
}
