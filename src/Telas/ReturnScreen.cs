/*
 * Shows a fixed-size dialog that lists SAT response pairs as read-only key/value text boxes in a
 * two-column table, optionally followed by a bold heading and the tail of a quick-lookup log, or
 * by a multi-line text area. Every row goes through AddTableRow, which grows the panel's row count
 * and scroll area by 20 pixels, so rows must be added in display order. Screens built through the
 * two-argument constructor register themselves as an application message filter that forwards
 * mouse-wheel messages to the table panel, and they remove it when closing. The save and clipboard
 * actions export only the pairs, through PelrizoPairCollectionStringifier.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using ActivationSoftware.Utils;
using ActivationSoftware.Utils.QuickLog;
using System.Threading;

namespace ActivationSoftware.Telas
{
    public class ReturnScreen : Form, IMessageFilter
    {

        /// <summary>
        /// Floor for the number of quick-log lines shown; a configured NumeroDeLinhas below it is
        /// raised to it.
        /// </summary>
        private static int QUICK_LOG_MIN_LINES = 150;

        /// <summary>
        /// Windows message id of a mouse-wheel event, matched in PreFilterMessage.
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x020A;

        /// <summary>
        /// Pairs shown at the top of the table; they are also the only data written by Save and
        /// copied by the clipboard button.
        /// </summary>
        private List<PelrizoPair> pares;
        /// <summary>
        /// Trimmed and reversed copy of the log lines; stays null when no log is given.
        /// </summary>
        private List<string> quickLogContent;

        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btSave;
        private SaveFileDialog sfdReturn;
        private TableLayoutPanel tablePanel;
        private Label label1;
        private Label label2;
        private Button btnClipboard;
        private Label lblCopied;
        /// <summary>
        /// Reads and writes the window caption, which the designer initialises.
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// To avoid unit testing errors
        /// </summary>
        private ReturnScreen() { }

        /// <summary>
        /// Returns a ReturnScreen WITHOUT a log
        /// </summary>
        /// <param name="pares"></param>
        public ReturnScreen(List<PelrizoPair> pares) : this(pares, null) { }

        /// <summary>
        /// This method obtains a partial log based on the response for an ativation code
        /// </summary>
        /// <param name="pelrizoPair"> pairs returned by the SAT</param>
        /// <param name="codAtivacao"> sat's response for activation key</param>
        /// <returns></returns>
        public static ReturnScreen newReturnScreenWithLogExtraction(List<PelrizoPair> pelrizoPair, string codAtivacao)
        {
            // Stays null, giving a screen with no log section, when the activation code is null or
            // empty or quick lookup is off in the configuration. Otherwise it holds what
            // LogAnalyser.attemptLogExtraction returns, and the constructor also treats a null or
            // empty result as no log.
            List<string> log = null;
            if (!string.IsNullOrEmpty(codAtivacao) && ConfigSingleton.Instance.jsonConfig.ConsultaRapidaLog.UsarConsultaRapida) log = LogAnalyser.attemptLogExtraction(pelrizoPair, codAtivacao);
            return new ReturnScreen(pelrizoPair, log);
        }

        /// <summary>
        /// Instantiate a ReturnScreen with already prepared list of strings for Quick Log.
        /// </summary>
        /// <param name="logContent">List of lines that are going to be printed. Only the last configured number of lines (at least 150) is shown.</param>
        public static ReturnScreen newReturnScreenWithLogProvided(List<PelrizoPair> pelrizoPair, List<string> logContent)
        {
            // Passes the lines through untouched; trimming to the configured count and reversing
            // happen in the constructor.
            return new ReturnScreen(pelrizoPair, logContent);
        }

        /// <summary>
        /// Builds through the parameterless constructor, so unlike the other entry points it never
        /// registers the mouse-wheel message filter. The pairs come first, then a bold title row,
        /// then the text area.
        /// </summary>
        public static ReturnScreen returnScreenWithTextArea(List<PelrizoPair> pares, string title, string textAreaContent)
        {
            var me = new ReturnScreen();
            me.pares = pares;
            me.InitializeComponent();
            me.fillTextbox(pares);
            me.appendTitle(title);

            var textArea = me.buildTextArea(textAreaContent);

            // The area spans both columns and five rows; AddTableRow(6) reserves six 20-pixel rows
            // and returns the first, so the area starts directly under the title row.
            me.tablePanel.SetColumnSpan(textArea, 2);
            me.tablePanel.SetRowSpan(textArea, 5);
            me.tablePanel.Controls.Add(textArea, 0, me.AddTableRow(6));

            return me;
        }

        /// <summary>
        /// Rows are added in display order: the filtered pairs, then a lone "*" row and the bold
        /// log heading, then one full-width row per formatted log line.
        /// </summary>
        private ReturnScreen(List<PelrizoPair> pares, List<string> logContent)
        {
            this.pares = pares;
            InitializeComponent();

            fillTextbox(pares);

            if (logContent != null && logContent.Count > 0)
            {
                appendTitle("*");
                appendTitle("* Log para consulta rápida *");

                int numeroLinhas = ConfigSingleton.Instance.jsonConfig.ConsultaRapidaLog.NumeroDeLinhas;
                // Example: a configured 100 becomes 150, while 300 stays 300.
                numeroLinhas = (numeroLinhas < QUICK_LOG_MIN_LINES) ? QUICK_LOG_MIN_LINES : numeroLinhas;
                quickLogContent = logContent.TakeLast(numeroLinhas).ToList();
                quickLogContent.Reverse();
                // QuickLogFormatter.format turns the lines into the strings that each become one
                // full-width row.
                fillTextbox(QuickLogFormatter.format(quickLogContent));
            }

            // The filter is application-wide, so wheel events anywhere in the process scroll this
            // table until OnFormClosing removes it.
            Application.AddMessageFilter(this);
            btSave.Focus();
        }

        private void fillTextbox(List<PelrizoPair> localPairs)
        {
            if (localPairs == null)
                return;

            foreach (var pair in localPairs)
                if (pair.Value.CompareTo("") != 0 && pair.Value.CompareTo("000.000.000.000") != 0)
                {
                    AddRow(pair.Key, pair.Value);
                }
        }

        /// <summary>
        /// Each string becomes one full-width, left-aligned row.
        /// </summary>
        private void fillTextbox(List<string> strings)
        {
            foreach (var s in strings)
                AddRow(s);
        }

        private void AddRow(string s)
        {
            var tbLeft = buildTextBox(s, HorizontalAlignment.Left);
            tablePanel.Controls.Add(tbLeft, 0, AddTableRow());
            tablePanel.SetColumnSpan(tbLeft, 2);
        }

        private void AddRow(string key, string value)
        {
            // The key is right-aligned and the value left-aligned, so they meet at the column
            // boundary; a null value leaves the right cell empty.
            var tbLeft = buildTextBox(key, HorizontalAlignment.Right);
            var tbRight = buildTextBox(value, HorizontalAlignment.Left);

            var rowNumber = AddTableRow();
            tablePanel.Controls.Add(tbLeft, 0, rowNumber);
            if (null != value) tablePanel.Controls.Add(tbRight, 1, rowNumber);
        }

        private int AddTableRow(int numberOfRows)
        {
            // Adds the first row to learn its index, then numberOfRows minus one more. With 6 the
            // caller gets index n, and rows n to n+5 exist.
            var target = AddTableRow();
            numberOfRows--;

            for (int i = numberOfRows; i > 0; i--)
                AddTableRow();

            return target;
        }

        private int AddTableRow()
        {
            // The postfix increment returns the old count as the new row's index. The designer
            // starts RowCount at 1 with one auto-sized row, so the first added row is index 1 and
            // the count becomes 2.
            var rowNumber = tablePanel.RowCount++;

            var rowStyle = new RowStyle(SizeType.Absolute);
            // Each row is a fixed 20 pixels high; the scroll-area height below assumes the same
            // value.
            rowStyle.Height = 20;
            tablePanel.RowStyles.Add(rowStyle);
            // Mono's TableLayoutPanel computes no scroll area for AutoScroll; the rows give it.
            tablePanel.AutoScrollMinSize = new System.Drawing.Size(0, tablePanel.RowCount * 20);

            return rowNumber;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Mono hangs on a second UI thread over the same X connection; this screen's thread runs it.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                showFileDialog();
                return;
            }
            // Elsewhere the dialog runs on its own background STA thread, which SaveFileDialog
            // needs. sfdReturn_FileOk then runs on that thread, and because it is a background
            // thread it does not keep the process alive.
            Thread thread = new Thread(showFileDialog);
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void showFileDialog()
        {
            // Blocks the calling thread until the user saves or cancels; the file is written in
            // the FileOk handler, not here.
            sfdReturn.ShowDialog();
        }

        private string getPairsAsString()
        {
            return new PelrizoPairCollectionStringifier(pares).ToString();
        }

        private void sfdReturn_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // Writes the pairs' text form, overwriting any existing file; a failure is
                // reported in a message box instead of propagating out of the dialog.
                File.WriteAllText(sfdReturn.FileName, getPairsAsString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void appendTitle(string title)
        {
            TextBox textBox = buildTextBox(title, HorizontalAlignment.Center);
            // Same font family and size as the default text-box font, only bold.
            textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Bold);

            int rowNumber = AddTableRow();
            tablePanel.Controls.Add(textBox, 0, rowNumber);
            tablePanel.SetColumnSpan(textBox, 2);
        }

        private TextBox buildTextBox(string s, HorizontalAlignment alignment)
        {
            var tb = new TextBox();
            // A null string becomes an empty box rather than a failure.
            tb.Text = (s == null) ? "" : s;
            tb.Multiline = false;
            tb.ReadOnly = true;
            // Every cell uses a fixed-width Courier font at the default size.
            tb.Font = new Font("Courier", tb.Font.Size, FontStyle.Regular);
            tb.AutoSize = true;
            tb.Dock = DockStyle.Fill;
            tb.TextAlign = alignment;

            return tb;
        }

        private TextBox buildTextArea(string s)
        {
            var result = new TextBox();
            result.Text = s;
            // Unlike the table cells it is multi-line with a vertical scroll bar, so long content
            // scrolls inside the area.
            result.Multiline = true;
            result.ReadOnly = true;
            result.Dock = DockStyle.Fill;
            result.ScrollBars = ScrollBars.Vertical;

            return result;
        }

        #region messagefilter
        public bool PreFilterMessage(ref Message m)
        {
            // Wheel messages are forwarded to the table panel's handle and then swallowed by
            // returning true, so the control under the cursor never receives them; all other
            // messages pass through.
            if (m.Msg == WM_MOUSEWHEEL) // MOUSE WHEEL
            {
                DllMisc.SendMsg(tablePanel.Handle, m.Msg, m.WParam, m.LParam); // send messages to scroll
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Hides Form.ShowDialog with new, so only calls made through a ReturnScreen-typed
        /// reference take this path.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
                return base.ShowDialog();

            // Mono hangs scrolling a dialog that a worker thread runs (the X events go to the UI thread); the UI thread runs it.
            var result = DialogResult.None;
            // The lambda writes the captured local, so the value chosen on the main form's thread
            // is returned to this caller.
            FormPrincipal.Instance.InvokeIfRequired(() => result = base.ShowDialog());
            return result;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Removing the filter here stops a closed screen from swallowing wheel events; it also
            // runs for text-area screens, which never added it.
            Application.RemoveMessageFilter(this);
            base.OnFormClosing(e);
        }

        private void btnClipboard_Click(object sender, EventArgs e)
        {
            // Copies the same text that Save writes; the confirmation label stays visible until
            // the screen closes.
            Clipboard.SetText(getPairsAsString());
            lblCopied.Visible = true;
        }

        #region Windows Forms Designer

        // Components
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK returns DialogResult.Cancel and is also the CancelButton, so Escape closes the
        /// dialog. The form is fixed at 500 by 350 pixels, and the table scrolls within its 460 by
        /// 240 area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReturnScreen));
            this.btOk = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            this.sfdReturn = new System.Windows.Forms.SaveFileDialog();
            this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClipboard = new System.Windows.Forms.Button();
            this.lblCopied = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btOk.Location = new System.Drawing.Point(378, 277);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(94, 23);
            this.btOk.TabIndex = 2;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSave.Location = new System.Drawing.Point(279, 277);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(93, 23);
            this.btSave.TabIndex = 0;
            this.btSave.Text = "Salvar";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // sfdReturn
            // 
            this.sfdReturn.Filter = "Text File | *.txt";
            this.sfdReturn.Title = "Salvar arquivo de retorno";
            this.sfdReturn.FileOk += new System.ComponentModel.CancelEventHandler(this.sfdReturn_FileOk);
            // 
            // tablePanel
            // 
            this.tablePanel.AutoScroll = true;
            this.tablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tablePanel.ColumnCount = 2;
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.Location = new System.Drawing.Point(12, 29);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.RowCount = 1;
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePanel.Size = new System.Drawing.Size(460, 240);
            this.tablePanel.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(173, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Campo";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(255, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "Valor";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClipboard
            // 
            this.btnClipboard.AutoSize = true;
            this.btnClipboard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClipboard.Image = global::ActivationSoftware.Properties.Resources.clipboard;
            this.btnClipboard.Location = new System.Drawing.Point(241, 273);
            this.btnClipboard.Name = "btnClipboard";
            this.btnClipboard.Size = new System.Drawing.Size(32, 32);
            this.btnClipboard.TabIndex = 9;
            this.btnClipboard.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btnClipboard.UseVisualStyleBackColor = true;
            this.btnClipboard.Click += new System.EventHandler(this.btnClipboard_Click);
            // 
            // lblCopied
            // 
            this.lblCopied.AutoSize = true;
            this.lblCopied.Location = new System.Drawing.Point(186, 283);
            this.lblCopied.Name = "lblCopied";
            this.lblCopied.Size = new System.Drawing.Size(49, 13);
            this.lblCopied.TabIndex = 10;
            this.lblCopied.Text = "Copiado!";
            this.lblCopied.Visible = false;
            // 
            // ReturnScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btOk;
            this.ClientSize = new System.Drawing.Size(484, 311);
            this.Controls.Add(this.lblCopied);
            this.Controls.Add(this.btnClipboard);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tablePanel);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 350);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "ReturnScreen";
            this.Text = "Retorno do S@T";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
