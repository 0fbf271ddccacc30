namespace ActivationSoftware.Telas
{
    partial class TabPageTrocarCodigoAtivacao
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vldCodAtivacao = new ActivationSoftware.Components.ValidatorComponent();
            this.vldConfirmNovoCodAtivacao = new ActivationSoftware.Components.ValidatorComponent();
            this.vldNovoCodAtivacao = new ActivationSoftware.Components.ValidatorComponent();
            this.gbOpcaoEmergencia = new System.Windows.Forms.GroupBox();
            this.rbEmergencia = new System.Windows.Forms.RadioButton();
            this.rbCodigo = new System.Windows.Forms.RadioButton();
            this.btTrocar = new System.Windows.Forms.Button();
            this.btLimpar = new System.Windows.Forms.Button();
            this.pictureBox_TrocaCodigoAtivacao = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gbOpcaoEmergencia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_TrocaCodigoAtivacao)).BeginInit();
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
            // vldConfirmNovoCodAtivacao
            // 
            this.vldConfirmNovoCodAtivacao.LabelText = "Confirmar Novo Código de Ativação";
            this.vldConfirmNovoCodAtivacao.Location = new System.Drawing.Point(21, 130);
            this.vldConfirmNovoCodAtivacao.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldConfirmNovoCodAtivacao.MaskedTextBox.Name = "maskedTextBox";
            this.vldConfirmNovoCodAtivacao.MaskedTextBox.TabIndex = 1;
            this.vldConfirmNovoCodAtivacao.Name = "vldConfirmNovoCodAtivacao";
            this.vldConfirmNovoCodAtivacao.Size = new System.Drawing.Size(258, 35);
            this.vldConfirmNovoCodAtivacao.TabIndex = 2;
            this.vldConfirmNovoCodAtivacao.TextChangedCallback = null;
            this.vldConfirmNovoCodAtivacao.ToolTipText = "";
            // 
            // vldNovoCodAtivacao
            // 
            this.vldNovoCodAtivacao.LabelText = "Novo Código de Ativação";
            this.vldNovoCodAtivacao.Location = new System.Drawing.Point(21, 76);
            this.vldNovoCodAtivacao.MaskedTextBox.Location = new System.Drawing.Point(0, 15);
            this.vldNovoCodAtivacao.MaskedTextBox.Name = "maskedTextBox";
            this.vldNovoCodAtivacao.MaskedTextBox.TabIndex = 1;
            this.vldNovoCodAtivacao.Name = "vldNovoCodAtivacao";
            this.vldNovoCodAtivacao.Size = new System.Drawing.Size(258, 35);
            this.vldNovoCodAtivacao.TabIndex = 1;
            this.vldNovoCodAtivacao.TextChangedCallback = null;
            this.vldNovoCodAtivacao.ToolTipText = "";
            // 
            // gbOpcaoEmergencia
            // 
            this.gbOpcaoEmergencia.Controls.Add(this.rbEmergencia);
            this.gbOpcaoEmergencia.Controls.Add(this.rbCodigo);
            this.gbOpcaoEmergencia.Location = new System.Drawing.Point(370, 40);
            this.gbOpcaoEmergencia.Name = "gbOpcaoEmergencia";
            this.gbOpcaoEmergencia.Size = new System.Drawing.Size(205, 103);
            this.gbOpcaoEmergencia.TabIndex = 3;
            this.gbOpcaoEmergencia.TabStop = false;
            this.gbOpcaoEmergencia.Text = "Tipo de Código";
            // 
            // rbEmergencia
            // 
            this.rbEmergencia.AutoSize = true;
            this.rbEmergencia.Cursor = System.Windows.Forms.Cursors.Help;
            this.rbEmergencia.Location = new System.Drawing.Point(7, 55);
            this.rbEmergencia.Name = "rbEmergencia";
            this.rbEmergencia.Size = new System.Drawing.Size(192, 17);
            this.rbEmergencia.TabIndex = 1;
            this.rbEmergencia.TabStop = true;
            this.rbEmergencia.Text = "Código de Ativação de Emergência";
            this.rbEmergencia.UseVisualStyleBackColor = true;
            this.rbEmergencia.MouseEnter += new System.EventHandler(this.radioButtons_MouseEnter);
            // 
            // rbCodigo
            // 
            this.rbCodigo.AutoSize = true;
            this.rbCodigo.Checked = true;
            this.rbCodigo.Cursor = System.Windows.Forms.Cursors.Help;
            this.rbCodigo.Location = new System.Drawing.Point(7, 31);
            this.rbCodigo.Name = "rbCodigo";
            this.rbCodigo.Size = new System.Drawing.Size(118, 17);
            this.rbCodigo.TabIndex = 0;
            this.rbCodigo.TabStop = true;
            this.rbCodigo.Text = "Código de Ativação";
            this.rbCodigo.UseVisualStyleBackColor = true;
            this.rbCodigo.MouseEnter += new System.EventHandler(this.radioButtons_MouseEnter);
            // 
            // btTrocar
            // 
            this.btTrocar.Enabled = false;
            this.btTrocar.Location = new System.Drawing.Point(593, 222);
            this.btTrocar.Name = "btTrocar";
            this.btTrocar.Size = new System.Drawing.Size(75, 23);
            this.btTrocar.TabIndex = 9;
            this.btTrocar.Text = "Trocar";
            this.btTrocar.UseVisualStyleBackColor = true;
            this.btTrocar.Click += new System.EventHandler(this.btTrocar_Click);
            // 
            // btLimpar
            // 
            this.btLimpar.Location = new System.Drawing.Point(512, 222);
            this.btLimpar.Name = "btLimpar";
            this.btLimpar.Size = new System.Drawing.Size(75, 23);
            this.btLimpar.TabIndex = 8;
            this.btLimpar.Text = "Limpar";
            this.btLimpar.UseVisualStyleBackColor = true;
            this.btLimpar.Click += new System.EventHandler(this.btLimpar_Click);
            // 
            // pictureBox_TrocaCodigoAtivacao
            // 
            this.pictureBox_TrocaCodigoAtivacao.Image = global::ActivationSoftware.Properties.Resources.help_icon1;
            this.pictureBox_TrocaCodigoAtivacao.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_TrocaCodigoAtivacao.Name = "pictureBox_TrocaCodigoAtivacao";
            this.pictureBox_TrocaCodigoAtivacao.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_TrocaCodigoAtivacao.TabIndex = 12;
            this.pictureBox_TrocaCodigoAtivacao.TabStop = false;
            this.pictureBox_TrocaCodigoAtivacao.MouseEnter += new System.EventHandler(this.pictureBox_TrocaCodigoAtivacao_MouseEnter);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 2147483647;
            this.toolTip.AutoPopDelay = 2147483647;
            this.toolTip.InitialDelay = 2147483647;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Troca Codigo de Ativação";
            // 
            // TabPageTrocarCodigoAtivacao
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox_TrocaCodigoAtivacao);
            this.Controls.Add(this.btLimpar);
            this.Controls.Add(this.btTrocar);
            this.Controls.Add(this.gbOpcaoEmergencia);
            this.Controls.Add(this.vldCodAtivacao);
            this.Controls.Add(this.vldNovoCodAtivacao);
            this.Controls.Add(this.vldConfirmNovoCodAtivacao);
            this.Location = new System.Drawing.Point(4, 22);
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(674, 251);
            this.gbOpcaoEmergencia.ResumeLayout(false);
            this.gbOpcaoEmergencia.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_TrocaCodigoAtivacao)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbOpcaoEmergencia;
        private System.Windows.Forms.RadioButton rbEmergencia;
        private System.Windows.Forms.RadioButton rbCodigo;
        private System.Windows.Forms.Button btTrocar;
        private System.Windows.Forms.Button btLimpar;
        private Components.ValidatorComponent vldCodAtivacao;
        private Components.ValidatorComponent vldNovoCodAtivacao;
        private Components.ValidatorComponent vldConfirmNovoCodAtivacao;
        private System.Windows.Forms.PictureBox pictureBox_TrocaCodigoAtivacao;
        private System.Windows.Forms.ToolTip toolTip;


    }
}
