using ActivationSoftware.Components;
using ActivationSoftware.SatServices;
using ActivationSoftware.Sessao;
using System.Windows.Forms;
using ActivationSoftware.Telas.Pages;
using System.ComponentModel;
using ActivationSoftware.Utils;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ActivationSoftware.Telas
{
    /// <summary>
    /// Tab page that asks the device for the answer of an earlier session, picked among the
    /// sessions this program used or typed, or for the last fiscal session.
    /// </summary>
    public class TabPageConsultarSessao : CustomTabPage
    {
        private ValidatorComponent vldCodAtivacao;
        private GroupBox gbConsulta;
        private RadioButton rbNumeroSessao;
        private RadioButton rbUltimaSessaoFiscal;
        private ComboBox cbSessao;
        private Button btConsultar;
        private Button btClear;
        private PictureBox pictureBox_ConsultarSessao;
        private ToolTip toolTip;
        private IContainer components = null;

        public TabPageConsultarSessao()
        {
            this.InitializeComponent();
            this.postInit();
        }

        public TabPageConsultarSessao(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.postInit();
        }

        void postInit()
        {
            Text = "Consultar Sessão";
            vldCodAtivacao.addValidation(Validation.validateCodAtivacao);
            vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";
            vldCodAtivacao.TextChangedCallback = updateButtonState;
            vldCodAtivacao.clear();
            // Sessions are reloaded each time the page is selected, so sessions used elsewhere
            // since then appear in the list.
            OnSelectEvent += loadSessions;
            loadSessions();
        }

        /// <summary>
        /// Selects the session-number query with the last session the program used.
        /// </summary>
        public void setConsultaPadraoSelecionada()
        {
            rbNumeroSessao.Checked = true;
            loadSessions();
            // Index 0 is the first register NumberSession returns.
            if (cbSessao.Items.Count > 0) cbSessao.SelectedIndex = 0;
            updateButtonState();
        }

        void loadSessions()
        {
            // The typed text is saved and put back, so reloading the list keeps what the user
            // typed.
            string typed = cbSessao.Text;
            cbSessao.Items.Clear();
            cbSessao.Items.AddRange(NumberSession.Instance().getRegisters().ToArray());
            cbSessao.Text = typed;
        }

        /// <summary>
        /// A picked register gives its number; otherwise the typed text is the number.
        /// </summary>
        string getSessao()
        {
            PelrizoSessionRegister register = cbSessao.SelectedItem as PelrizoSessionRegister;
            // SelectedItem is null when the text was typed rather than picked from the list.
            return register != null ? register.NumberSession : cbSessao.Text.Trim();
        }

        void updateButtonState()
        {
            string sessao = getSessao();
            // The session number must be 1 to 6 digits. For example, "123456" passes, while
            // "1234567" and "12a" do not.
            bool sessaoValida = sessao.Length > 0 && sessao.Length <= 6 && sessao.All(char.IsDigit);
            // The session box is disabled for the last-fiscal-session query, and its text is then
            // ignored.
            cbSessao.Enabled = rbNumeroSessao.Checked;
            // A valid activation code is required in both modes.
            btConsultar.Enabled = vldCodAtivacao.IsValid && (rbUltimaSessaoFiscal.Checked || sessaoValida);
        }

        void inputs_Changed(object sender, System.EventArgs e)
        {
            updateButtonState();
        }

        void btClear_Click(object sender, System.EventArgs e)
        {
            rbNumeroSessao.Checked = true;
            // Both the index and the text are reset, because -1 alone would leave typed text
            // behind.
            cbSessao.SelectedIndex = -1;
            cbSessao.Text = string.Empty;
            vldCodAtivacao.clear();
        }

        /// <summary>
        /// Runs on a BackgroundThread. A null sessao selects the last-fiscal-session query.
        /// </summary>
        void consultarSessao(string codAtivacao, string sessao)
        {
            FormPrincipal.setProcessingScreen(true, Controls);
            SatService service = SatServiceLocator.getInstance().getService();
            List<PelrizoPair> responseData = sessao == null ? service.consultarUltimaSessaoFiscal(codAtivacao) : service.consultarNumeroSessao(codAtivacao, sessao);
            if (responseData == null)
            {
                FormPrincipal.setProcessingScreen(false, Controls);
                return;
            }
            // Same rule as Consultar SAT: five or more fields open the return screen, otherwise
            // only the first value is shown.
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
            // Both values are read on the UI thread before the worker starts, so the query uses
            // the inputs as they were at the click.
            string codAtivacao = vldCodAtivacao.MaskedTextBox.Text;
            string sessao = rbNumeroSessao.Checked ? getSessao() : null;
            (new BackgroundThread(() => consultarSessao(codAtivacao, sessao))).Start();
        }

        public override void EnterKeyPressed()
        {
            if (btConsultar.Enabled) btConsultar_Click(null, null);
        }

        #region Layout

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_ConsultarSessao;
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
            this.vldCodAtivacao = new ValidatorComponent();
            this.gbConsulta = new GroupBox();
            this.rbNumeroSessao = new RadioButton();
            this.rbUltimaSessaoFiscal = new RadioButton();
            this.cbSessao = new ComboBox();
            this.btConsultar = new Button();
            this.btClear = new Button();
            this.pictureBox_ConsultarSessao = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            this.gbConsulta.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_ConsultarSessao)).BeginInit();
            this.SuspendLayout();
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
            // gbConsulta
            // 
            this.gbConsulta.Controls.Add(this.rbNumeroSessao);
            this.gbConsulta.Controls.Add(this.rbUltimaSessaoFiscal);
            this.gbConsulta.Controls.Add(this.cbSessao);
            this.gbConsulta.Location = new Point(21, 70);
            this.gbConsulta.Name = "gbConsulta";
            this.gbConsulta.Size = new Size(440, 90);
            this.gbConsulta.TabIndex = 1;
            this.gbConsulta.TabStop = false;
            this.gbConsulta.Text = "Consulta";
            // 
            // rbNumeroSessao
            // 
            this.rbNumeroSessao.AutoSize = true;
            this.rbNumeroSessao.Checked = true;
            this.rbNumeroSessao.Location = new Point(9, 22);
            this.rbNumeroSessao.Name = "rbNumeroSessao";
            this.rbNumeroSessao.Size = new Size(118, 17);
            this.rbNumeroSessao.TabIndex = 0;
            this.rbNumeroSessao.TabStop = true;
            this.rbNumeroSessao.Text = "Número de Sessão";
            this.rbNumeroSessao.CheckedChanged += new System.EventHandler(this.inputs_Changed);
            // 
            // rbUltimaSessaoFiscal
            // 
            this.rbUltimaSessaoFiscal.AutoSize = true;
            this.rbUltimaSessaoFiscal.Location = new Point(9, 55);
            this.rbUltimaSessaoFiscal.Name = "rbUltimaSessaoFiscal";
            this.rbUltimaSessaoFiscal.Size = new Size(126, 17);
            this.rbUltimaSessaoFiscal.TabIndex = 2;
            this.rbUltimaSessaoFiscal.Text = "Última Sessão Fiscal";
            this.rbUltimaSessaoFiscal.CheckedChanged += new System.EventHandler(this.inputs_Changed);
            // 
            // cbSessao
            // 
            this.cbSessao.Location = new Point(140, 20);
            this.cbSessao.Name = "cbSessao";
            this.cbSessao.Size = new Size(290, 21);
            this.cbSessao.TabIndex = 1;
            this.cbSessao.SelectedIndexChanged += new System.EventHandler(this.inputs_Changed);
            this.cbSessao.TextChanged += new System.EventHandler(this.inputs_Changed);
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
            // pictureBox_ConsultarSessao
            // 
            this.pictureBox_ConsultarSessao.Image = global::ActivationSoftware.Properties.Resources.help_icon1;
            this.pictureBox_ConsultarSessao.Location = new Point(640, 3);
            this.pictureBox_ConsultarSessao.Name = "pictureBox_ConsultarSessao";
            this.pictureBox_ConsultarSessao.Size = new Size(28, 28);
            this.pictureBox_ConsultarSessao.TabIndex = 13;
            this.pictureBox_ConsultarSessao.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Consultar Sessão";
            // 
            // TabPageConsultarSessao
            // 
            this.Controls.Add(this.pictureBox_ConsultarSessao);
            this.Controls.Add(this.btConsultar);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.gbConsulta);
            this.Controls.Add(this.vldCodAtivacao);
            this.Size = new Size(677, 251);
            this.gbConsulta.ResumeLayout(false);
            this.gbConsulta.PerformLayout();
            ((ISupportInitialize)(this.pictureBox_ConsultarSessao)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
