namespace ActivationSoftware
{
    partial class FormPrincipal
    {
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
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrincipal));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mstcContextos = new System.Windows.Forms.ToolStripMenuItem();
            this.ativaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atualizaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bloqueioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validarDadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modoOperacaoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modoOperacaoConfigurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sistemaDeRetaguardaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sRGSATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sobreToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.tabPageAtivar = new ActivationSoftware.Telas.TabPageAtivar(this.components);
            this.tabPageComunicarCertificado = new ActivationSoftware.Telas.TabPageComunicarCertificado(this.components);
            this.tabPageTrocar = new ActivationSoftware.Telas.TabPageTrocarCodigoAtivacao(this.components);
            this.tabPageTesteFimAFim = new ActivationSoftware.Telas.TabPageTesteFimAFim(this.components);
            this.tabPageAtualizar = new ActivationSoftware.Telas.TabPageAtualizar(this.components);
            this.tabPageAssociar = new ActivationSoftware.Telas.TabPageAssociar(this.components);
            this.tabPageConfigurarRede = new ActivationSoftware.Telas.TabPageConfigurarRede(this.components);
            this.tabPageExtrairLogs = new ActivationSoftware.Telas.TabPageExtrairLogs(this.components);
            this.tabPageBloquear = new ActivationSoftware.Telas.TabPageBloquear(this.components);
            this.tabPageDesbloquear = new ActivationSoftware.Telas.TabPageDesbloquear(this.components);
            this.tabPageConsultarStatus = new ActivationSoftware.Telas.TabPageConsultarStatus(this.components);
            this.tabPageConsultarRede = new ActivationSoftware.Telas.TabPageConsultarRede(this.components);
            this.tabPageConsultarSAT = new ActivationSoftware.Telas.TabPageConsultarSAT(this.components);
            this.tabPageValidadorDadosVenda = new ActivationSoftware.Telas.TabPageValidadorDadosVenda(this.components);
            this.tabPageValidadorDadosCancelamento = new ActivationSoftware.Telas.TabPageValidadorDadosCancelamento(this.components);
            this.tabPageModoOperacao = new ActivationSoftware.Telas.TabPageSATRemoto(this.components);
            this.tabPageConfiguracaoBroker = new ActivationSoftware.Telas.TabPageConfiguracaoBroker(this.components);
            this.tabPageConsultarSessao = new ActivationSoftware.Telas.TabPageConsultarSessao(this.components);
            this.activationFooter = new System.Windows.Forms.StatusStrip();
            this.toolStripConexao = new System.Windows.Forms.ToolStripStatusLabel();
            this.picBoxSplah = new System.Windows.Forms.PictureBox();
            this.menuStrip.SuspendLayout();
            this.activationFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSplah)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mstcContextos,
            this.modoOperacaoToolStripMenuItem,
            this.sistemaDeRetaguardaToolStripMenuItem,
            this.ajudaToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new System.Drawing.Size(740, 24);
            this.menuStrip.TabIndex = 3;
            this.menuStrip.Text = "menuStrip1";
            // 
            // mstcContextos
            // 
            this.mstcContextos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ativaçãoToolStripMenuItem,
            this.atualizaçãoToolStripMenuItem,
            this.bloqueioToolStripMenuItem,
            this.consultasToolStripMenuItem,
            this.configuraçãoToolStripMenuItem,
            this.validarDadosToolStripMenuItem,
            this.toolStripSeparator1,
            this.sairToolStripMenuItem});
            this.mstcContextos.Name = "mstcContextos";
            this.mstcContextos.Size = new System.Drawing.Size(50, 20);
            this.mstcContextos.Text = "Menu";
            // 
            // ativaçãoToolStripMenuItem
            // 
            this.ativaçãoToolStripMenuItem.CheckOnClick = true;
            this.ativaçãoToolStripMenuItem.Name = "ativaçãoToolStripMenuItem";
            this.ativaçãoToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.ativaçãoToolStripMenuItem.Text = "Ativação";
            // 
            // atualizaçãoToolStripMenuItem
            // 
            this.atualizaçãoToolStripMenuItem.Name = "atualizaçãoToolStripMenuItem";
            this.atualizaçãoToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.atualizaçãoToolStripMenuItem.Text = "Atualização";
            // 
            // bloqueioToolStripMenuItem
            // 
            this.bloqueioToolStripMenuItem.Name = "bloqueioToolStripMenuItem";
            this.bloqueioToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.bloqueioToolStripMenuItem.Text = "Bloqueio/Desbloqueio";
            // 
            // consultasToolStripMenuItem
            // 
            this.consultasToolStripMenuItem.Name = "consultasToolStripMenuItem";
            this.consultasToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.consultasToolStripMenuItem.Text = "Consultas";
            // 
            // configuraçãoToolStripMenuItem
            // 
            this.configuraçãoToolStripMenuItem.Name = "configuraçãoToolStripMenuItem";
            this.configuraçãoToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.configuraçãoToolStripMenuItem.Text = "Configuração";
            // 
            // validarDadosToolStripMenuItem
            // 
            this.validarDadosToolStripMenuItem.Name = "validarDadosToolStripMenuItem";
            this.validarDadosToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.validarDadosToolStripMenuItem.Text = "Validação de Dados Venda/Cancelamento";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(290, 6);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            // 
            // modoOperacaoToolStripMenuItem
            // 
            this.modoOperacaoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modoOperacaoConfigurarToolStripMenuItem});
            this.modoOperacaoToolStripMenuItem.Name = "modoOperacaoToolStripMenuItem";
            this.modoOperacaoToolStripMenuItem.Size = new System.Drawing.Size(135, 20);
            this.modoOperacaoToolStripMenuItem.Text = "Configuração Remota";
            // 
            // modoOperacaoConfigurarToolStripMenuItem
            // 
            this.modoOperacaoConfigurarToolStripMenuItem.Name = "modoOperacaoConfigurarToolStripMenuItem";
            this.modoOperacaoConfigurarToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.modoOperacaoConfigurarToolStripMenuItem.Text = "Configurar";
            // 
            // sistemaDeRetaguardaToolStripMenuItem
            // 
            this.sistemaDeRetaguardaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sRGSATToolStripMenuItem});
            this.sistemaDeRetaguardaToolStripMenuItem.Name = "sistemaDeRetaguardaToolStripMenuItem";
            this.sistemaDeRetaguardaToolStripMenuItem.Size = new System.Drawing.Size(139, 20);
            this.sistemaDeRetaguardaToolStripMenuItem.Text = "Sistema de Retaguarda";
            // 
            // sRGSATToolStripMenuItem
            // 
            this.sRGSATToolStripMenuItem.Name = "sRGSATToolStripMenuItem";
            this.sRGSATToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.sRGSATToolStripMenuItem.Text = "Retaguarda de Produção (SGRSAT)";
            this.sRGSATToolStripMenuItem.Click += new System.EventHandler(this.sRGSATToolStripMenuItem_Click);
            // 
            // ajudaToolStripMenuItem
            // 
            this.ajudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sobreToolStripMenuItem1});
            this.ajudaToolStripMenuItem.Name = "ajudaToolStripMenuItem";
            this.ajudaToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.ajudaToolStripMenuItem.Text = "Ajuda";
            // 
            // sobreToolStripMenuItem1
            // 
            this.sobreToolStripMenuItem1.Name = "sobreToolStripMenuItem1";
            this.sobreToolStripMenuItem1.Size = new System.Drawing.Size(104, 22);
            this.sobreToolStripMenuItem1.Text = "Sobre";
            this.sobreToolStripMenuItem1.Click += new System.EventHandler(this.sobreToolStripMenuItem1_Click);
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(29, 123);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(682, 277);
            this.tabControl.TabIndex = 1;
            // 
            // tooltip
            // 
            this.tooltip.ShowAlways = true;
            // 
            // tabPageAtivar
            // 
            this.tabPageAtivar.BackColor = System.Drawing.Color.White;
            this.tabPageAtivar.Location = new System.Drawing.Point(4, 22);
            this.tabPageAtivar.Name = "tabPageAtivar";
            this.tabPageAtivar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAtivar.Size = new System.Drawing.Size(674, 251);
            this.tabPageAtivar.TabIndex = 0;
            // 
            // tabPageComunicarCertificado
            // 
            this.tabPageComunicarCertificado.BackColor = System.Drawing.Color.White;
            this.tabPageComunicarCertificado.Location = new System.Drawing.Point(4, 22);
            this.tabPageComunicarCertificado.Name = "tabPageComunicarCertificado";
            this.tabPageComunicarCertificado.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageComunicarCertificado.Size = new System.Drawing.Size(674, 251);
            this.tabPageComunicarCertificado.TabIndex = 0;
            // 
            // tabPageTrocar
            // 
            this.tabPageTrocar.BackColor = System.Drawing.Color.White;
            this.tabPageTrocar.Location = new System.Drawing.Point(4, 22);
            this.tabPageTrocar.Name = "tabPageTrocar";
            this.tabPageTrocar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTrocar.Size = new System.Drawing.Size(674, 251);
            this.tabPageTrocar.TabIndex = 1;
            // 
            // tabPageTesteFimAFim
            // 
            this.tabPageTesteFimAFim.BackColor = System.Drawing.Color.White;
            this.tabPageTesteFimAFim.Location = new System.Drawing.Point(4, 22);
            this.tabPageTesteFimAFim.Name = "tabPageTesteFimAFim";
            this.tabPageTesteFimAFim.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTesteFimAFim.Size = new System.Drawing.Size(674, 251);
            this.tabPageTesteFimAFim.TabIndex = 0;
            // 
            // tabPageAtualizar
            // 
            this.tabPageAtualizar.BackColor = System.Drawing.Color.White;
            this.tabPageAtualizar.Location = new System.Drawing.Point(4, 22);
            this.tabPageAtualizar.Name = "tabPageAtualizar";
            this.tabPageAtualizar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAtualizar.Size = new System.Drawing.Size(674, 251);
            this.tabPageAtualizar.TabIndex = 2;
            // 
            // tabPageAssociar
            // 
            this.tabPageAssociar.BackColor = System.Drawing.Color.White;
            this.tabPageAssociar.Location = new System.Drawing.Point(4, 22);
            this.tabPageAssociar.Name = "tabPageAssociar";
            this.tabPageAssociar.Size = new System.Drawing.Size(674, 251);
            this.tabPageAssociar.TabIndex = 3;
            // 
            // tabPageConfigurarRede
            // 
            this.tabPageConfigurarRede.BackColor = System.Drawing.Color.White;
            this.tabPageConfigurarRede.Location = new System.Drawing.Point(4, 22);
            this.tabPageConfigurarRede.Name = "tabPageConfigurarRede";
            this.tabPageConfigurarRede.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConfigurarRede.Size = new System.Drawing.Size(674, 251);
            this.tabPageConfigurarRede.TabIndex = 2;
            // 
            // tabPageExtrairLogs
            // 
            this.tabPageExtrairLogs.BackColor = System.Drawing.Color.White;
            this.tabPageExtrairLogs.Location = new System.Drawing.Point(4, 22);
            this.tabPageExtrairLogs.Name = "tabPageExtrairLogs";
            this.tabPageExtrairLogs.Size = new System.Drawing.Size(674, 251);
            this.tabPageExtrairLogs.TabIndex = 4;
            // 
            // tabPageBloquear
            // 
            this.tabPageBloquear.BackColor = System.Drawing.Color.White;
            this.tabPageBloquear.Location = new System.Drawing.Point(4, 22);
            this.tabPageBloquear.Name = "tabPageBloquear";
            this.tabPageBloquear.Size = new System.Drawing.Size(674, 251);
            this.tabPageBloquear.TabIndex = 5;
            // 
            // tabPageDesbloquear
            // 
            this.tabPageDesbloquear.BackColor = System.Drawing.Color.White;
            this.tabPageDesbloquear.Location = new System.Drawing.Point(4, 22);
            this.tabPageDesbloquear.Name = "tabPageDesbloquear";
            this.tabPageDesbloquear.Size = new System.Drawing.Size(674, 251);
            this.tabPageDesbloquear.TabIndex = 5;
            // 
            // tabPageConsultarStatus
            // 
            this.tabPageConsultarStatus.BackColor = System.Drawing.Color.White;
            this.tabPageConsultarStatus.Location = new System.Drawing.Point(4, 22);
            this.tabPageConsultarStatus.Name = "tabPageConsultarStatus";
            this.tabPageConsultarStatus.Size = new System.Drawing.Size(674, 251);
            this.tabPageConsultarStatus.TabIndex = 5;
            // 
            // tabPageConsultarRede
            // 
            this.tabPageConsultarRede.BackColor = System.Drawing.Color.White;
            this.tabPageConsultarRede.Location = new System.Drawing.Point(4, 22);
            this.tabPageConsultarRede.Name = "tabPageConsultarRede";
            this.tabPageConsultarRede.Size = new System.Drawing.Size(674, 251);
            this.tabPageConsultarRede.TabIndex = 6;
            // 
            // tabPageConsultarSAT
            // 
            this.tabPageConsultarSAT.BackColor = System.Drawing.Color.White;
            this.tabPageConsultarSAT.Location = new System.Drawing.Point(4, 22);
            this.tabPageConsultarSAT.Name = "tabPageConsultarSAT";
            this.tabPageConsultarSAT.Size = new System.Drawing.Size(674, 251);
            this.tabPageConsultarSAT.TabIndex = 6;
            // 
            // tabPageValidadorDadosVenda
            // 
            this.tabPageValidadorDadosVenda.BackColor = System.Drawing.Color.White;
            this.tabPageValidadorDadosVenda.Location = new System.Drawing.Point(4, 22);
            this.tabPageValidadorDadosVenda.Name = "tabPageValidadorDadosVenda";
            this.tabPageValidadorDadosVenda.Size = new System.Drawing.Size(674, 251);
            this.tabPageValidadorDadosVenda.TabIndex = 7;
            // 
            // tabPageValidadorDadosCancelamento
            // 
            this.tabPageValidadorDadosCancelamento.BackColor = System.Drawing.Color.White;
            this.tabPageValidadorDadosCancelamento.Location = new System.Drawing.Point(4, 22);
            this.tabPageValidadorDadosCancelamento.Name = "tabPageValidadorDadosCancelamento";
            this.tabPageValidadorDadosCancelamento.Size = new System.Drawing.Size(674, 251);
            this.tabPageValidadorDadosCancelamento.TabIndex = 7;
            // 
            // tabPageModoOperacao
            // 
            this.tabPageModoOperacao.BackColor = System.Drawing.Color.White;
            this.tabPageModoOperacao.Location = new System.Drawing.Point(4, 22);
            this.tabPageModoOperacao.Name = "tabPageModoOperacao";
            this.tabPageModoOperacao.Size = new System.Drawing.Size(674, 251);
            this.tabPageModoOperacao.TabIndex = 7;
            // 
            // tabPageConfiguracaoBroker
            // 
            this.tabPageConfiguracaoBroker.BackColor = System.Drawing.Color.White;
            this.tabPageConfiguracaoBroker.Location = new System.Drawing.Point(4, 22);
            this.tabPageConfiguracaoBroker.Name = "tabPageConfiguracaoBroker";
            this.tabPageConfiguracaoBroker.Size = new System.Drawing.Size(674, 251);
            this.tabPageConfiguracaoBroker.TabIndex = 7;
            // 
            // tabPageConsultarSessao
            // 
            this.tabPageConsultarSessao.BackColor = System.Drawing.Color.White;
            this.tabPageConsultarSessao.Location = new System.Drawing.Point(4, 22);
            this.tabPageConsultarSessao.Name = "tabPageConsultarSessao";
            this.tabPageConsultarSessao.Size = new System.Drawing.Size(674, 251);
            this.tabPageConsultarSessao.TabIndex = 7;
            // 
            // activationFooter
            // 
            this.activationFooter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripConexao});
            this.activationFooter.Location = new System.Drawing.Point(0, 403);
            this.activationFooter.Name = "activationFooter";
            this.activationFooter.Size = new System.Drawing.Size(740, 22);
            this.activationFooter.SizingGrip = false;
            this.activationFooter.TabIndex = 5;
            this.activationFooter.Text = "statusStrip1";
            // 
            // toolStripConexao
            // 
            this.toolStripConexao.Name = "toolStripConexao";
            this.toolStripConexao.Size = new System.Drawing.Size(0, 17);
            // 
            // picBoxSplah
            // 
            this.picBoxSplah.Image = global::ActivationSoftware.Properties.Resources.logoSAT_White2;
            this.picBoxSplah.Location = new System.Drawing.Point(29, 27);
            this.picBoxSplah.Name = "picBoxSplah";
            this.picBoxSplah.Size = new System.Drawing.Size(682, 90);
            this.picBoxSplah.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxSplah.TabIndex = 2;
            this.picBoxSplah.TabStop = false;
            // 
            // FormPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 425);
            this.Controls.Add(this.activationFooter);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.picBoxSplah);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "FormPrincipal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrincipal_FormClosing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormPrincipal_KeyPress);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.activationFooter.ResumeLayout(false);
            this.activationFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSplah)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox picBoxSplah;
        private Telas.TabPageTrocarCodigoAtivacao tabPageTrocar;
        private Telas.TabPageTesteFimAFim tabPageTesteFimAFim;
        private Telas.TabPageAtualizar tabPageAtualizar;
        private Telas.TabPageAtivar tabPageAtivar;
        private Telas.TabPageAssociar tabPageAssociar;
        private Telas.TabPageConfigurarRede tabPageConfigurarRede;
        private Telas.TabPageExtrairLogs tabPageExtrairLogs;
        private Telas.TabPageBloquear tabPageBloquear;
        private Telas.TabPageDesbloquear tabPageDesbloquear;
        private Telas.TabPageConsultarStatus tabPageConsultarStatus;
        private Telas.TabPageConsultarRede tabPageConsultarRede;
        private Telas.TabPageConsultarSessao tabPageConsultarSessao;
        private Telas.TabPageConsultarSAT tabPageConsultarSAT;
        private Telas.TabPageValidadorDadosVenda tabPageValidadorDadosVenda;
        private Telas.TabPageValidadorDadosCancelamento tabPageValidadorDadosCancelamento;
        private Telas.TabPageSATRemoto tabPageModoOperacao;
        private Telas.TabPageConfiguracaoBroker tabPageConfiguracaoBroker;
        private Telas.TabPageComunicarCertificado tabPageComunicarCertificado;

        private System.Windows.Forms.TabControl tabControl;
        private Telas.ToolStripManagedTabPages tabSelectionManager;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mstcContextos;
        private System.Windows.Forms.ToolStripMenuItem ativaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atualizaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bloqueioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sobreToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem validarDadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sistemaDeRetaguardaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sRGSATToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modoOperacaoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modoOperacaoConfigurarToolStripMenuItem;

        private System.Windows.Forms.ToolTip tooltip;
        private System.Windows.Forms.StatusStrip activationFooter;
        private System.Windows.Forms.ToolStripStatusLabel toolStripConexao;
    }
}
