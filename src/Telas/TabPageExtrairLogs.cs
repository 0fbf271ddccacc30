/*
 * Extracts logs from the SAT service for a typed activation code, as a normal log or, when the
 * checkbox is ticked, a super log. As in the block page, the button is on only while the validator
 * accepts the code, and a click or Enter runs extrairLogs on a BackgroundThread between two
 * setProcessingScreen calls. More than four returned pairs count as success and open a
 * ReturnScreen built with the code. With a sixth pair, its log text is first reformatted line by
 * line and filtered.
 */
using ActivationSoftware.Components;
using ActivationSoftware.SatServices;
using System.Windows.Forms;
using ActivationSoftware.Telas.Pages;
using System.ComponentModel;
using ActivationSoftware.Utils;
using System.Collections.Generic;
using ActivationSoftware.Properties;
using System.Drawing;

namespace ActivationSoftware.Telas
{
    public class TabPageExtrairLogs : CustomTabPage
    {
        private ValidatorComponent vldCodAtivacao;
        private Button btExtrair;
        private Button btClear;
        private PictureBox pictureBox_ExtrairLogs;
        private ToolTip toolTip;
        private CheckBox chkSuperLog;
        private IContainer components = null;

        public TabPageExtrairLogs()
        {
            this.InitializeComponent();
            this.postInit();
        }

        public TabPageExtrairLogs(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.postInit();
        }

        /// <summary>
        /// Must follow InitializeComponent, which nulls TextChangedCallback. Unlike the block page,
        /// the field is not cleared here. The checkbox tooltip text is looked up by the key
        /// "RB_ExtrairLog_Super".
        /// </summary>
        private void postInit()
        {
            Text = "Extrair Logs";
            vldCodAtivacao.addValidation(Validation.validateCodAtivacao);
            vldCodAtivacao.TextChangedCallback = OnTextChanged;
            vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";

            FileUtils.setToolTip(toolTip, chkSuperLog, "RB_ExtrairLog_Super");
        }

        void OnTextChanged()
        {
            btExtrair.Enabled = vldCodAtivacao.IsValid;
        }

        public void btExtrair_Click(object sender, System.EventArgs e)
        {
            // The code is captured in a local before the thread starts, so the background work
            // uses that value.
            string codAtivacao = vldCodAtivacao.MaskedTextBox.Text;

            (new BackgroundThread(() => extrairLogs(codAtivacao))).Start();

        }

        /// <summary>
        /// Null ends with the processing screen off and nothing shown. Four or fewer pairs show
        /// only the first pair's value, converted with convertToUtf8.
        /// </summary>
        void extrairLogs(string codAtivacao)
        {
            FormPrincipal.setProcessingScreen(true, Controls);
            // A checked box requests LOGTYPE_SUPER; unchecked requests LOGTYPE_NORMAL.
            SatService.LogExtractionType type = getLogExtractionType();
            List<PelrizoPair> responseData = SatServiceLocator.getInstance().getService().extrairLogs(codAtivacao, type);
            if (responseData == null)
            {
                FormPrincipal.setProcessingScreen(false, Controls);
                return;
            }

            if (responseData.Count > 4) //Extração de Log registrou sucesso
            {
                if (responseData.Count == 6) //Com Super Log
                {
                    // Every formatted line containing the insufficient-payment error text is
                    // dropped before display.
                    List<string> requestLog = LogAnalyser.getFormattedLog(responseData[5].Value);
                    requestLog.RemoveAll(x => x.Contains("|SAT-AC|erro|Valor de pagamento insuficiente: "));

                    // If lines "A" and "B" remain, the value becomes NewLine + "A" + NewLine +
                    // "B", so the log starts on its own line.
                    responseData[5].Value = System.Environment.NewLine + string.Join(System.Environment.NewLine, requestLog.ToArray());
                }
                ReturnScreen returnScreen = ReturnScreen.newReturnScreenWithLogExtraction(responseData, codAtivacao);
                returnScreen.ShowDialog();
            }
            else
            {
                string body = responseData[0].Value;
                body = body.convertToUtf8();
                MessageBox.Show(body);
            }
            FormPrincipal.setProcessingScreen(false, Controls);
        }

        public override void EnterKeyPressed()
        {
            // Enter acts only while the extract button is enabled.
            if (btExtrair.Enabled) btExtrair_Click(null, null);
        }

        private SatService.LogExtractionType getLogExtractionType()
        {
            bool superLog = chkSuperLog.Checked;
            return superLog ? SatService.LogExtractionType.LOGTYPE_SUPER : SatService.LogExtractionType.LOGTYPE_NORMAL;

        }

        private void btClear_Click(object sender, System.EventArgs e)
        {
            vldCodAtivacao.clear();
        }

        #region Layout

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_ExtrairLogs;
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
            this.btExtrair = new Button();
            this.btClear = new Button();
            this.pictureBox_ExtrairLogs = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            this.chkSuperLog = new CheckBox();
            ((ISupportInitialize)(this.pictureBox_ExtrairLogs)).BeginInit();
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
            // btExtrair
            // 
            this.btExtrair.Enabled = false;
            this.btExtrair.Location = new Point(593, 222);
            this.btExtrair.Name = "btExtrair";
            this.btExtrair.Size = new Size(75, 23);
            this.btExtrair.TabIndex = 15;
            this.btExtrair.Text = "Extrair";
            this.btExtrair.UseVisualStyleBackColor = true;
            this.btExtrair.Click += new System.EventHandler(this.btExtrair_Click);
            // 
            // btClear
            // 
            this.btClear.Location = new Point(512, 222);
            this.btClear.Name = "btClear";
            this.btClear.Size = new Size(75, 23);
            this.btClear.TabIndex = 10;
            this.btClear.Text = "Limpar";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // pictureBox_ExtrairLogs
            // 
            this.pictureBox_ExtrairLogs.Image = Resources.help_icon1;
            this.pictureBox_ExtrairLogs.Location = new Point(640, 3);
            this.pictureBox_ExtrairLogs.Name = "pictureBox_ExtrairLogs";
            this.pictureBox_ExtrairLogs.Size = new Size(28, 28);
            this.pictureBox_ExtrairLogs.TabIndex = 12;
            this.pictureBox_ExtrairLogs.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Extrair Logs";
            // 
            // chkSuperLog
            // 
            this.chkSuperLog.AutoSize = true;
            this.chkSuperLog.Cursor = Cursors.Help;
            this.chkSuperLog.Location = new Point(21, 77);
            this.chkSuperLog.Name = "chkSuperLog";
            this.chkSuperLog.Size = new Size(107, 17);
            this.chkSuperLog.TabIndex = 5;
            this.chkSuperLog.Text = "Extrair Super Log";
            this.chkSuperLog.UseVisualStyleBackColor = true;
            // 
            // TabPageExtrairLogs
            // 
            this.Controls.Add(this.chkSuperLog);
            this.Controls.Add(this.pictureBox_ExtrairLogs);
            this.Controls.Add(this.btExtrair);
            this.Controls.Add(this.vldCodAtivacao);
            this.Controls.Add(this.btClear);
            this.Name = "TabPageExtrairLogs";
            this.Size = new Size(677, 251);
            ((ISupportInitialize)(this.pictureBox_ExtrairLogs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
