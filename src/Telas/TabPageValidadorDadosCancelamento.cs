/*
 * Checks an XML file chosen by the user against the dadosCancelamento.xsd schema read from
 * resources and shows the result in a ReturnScreen dialog. The path is typed in or filled in by an
 * OpenFileDialog. Every text change re-checks the path pattern that enables the Validar button.
 * The path box is registered with addToPersistentList, and Enter validates only while the button
 * is enabled.
 */
using ActivationSoftware.Properties;
using ActivationSoftware.Telas.Pages;
using ActivationSoftware.Utils;
using log4net;
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActivationSoftware.Telas
{
    public class TabPageValidadorDadosCancelamento : CustomTabPage
    {
        private Label lblFileLocation;
        private TextBox txtFileLocation;
        private Button btnValidate;
        private Button btnSearch;
        private Button btnClear;
        private PictureBox pictureBox_ValidarDadosCancelamento;
        private ToolTip toolTip;

        /// <summary>
        /// Passes a null container to the other constructor, which does all the setup, including
        /// postInit; the call here sets the same title again.
        /// </summary>
        public TabPageValidadorDadosCancelamento() : this(null)
        {
            postInit();
        }

        private void postInit()
        {
            this.Text = "Validar Dados de Cancelamento";
        }

        private IContainer components = null;

        public TabPageValidadorDadosCancelamento(IContainer container)
        {
            if (container != null)
                container.Add(this);
            InitializeComponent();
            // Runs after InitializeComponent so the button starts in step with the initial text;
            // an empty path does not match the pattern, so the button starts disabled.
            updateBtnValidateEnabled();
            addToPersistentList(txtFileLocation);
            postInit();
        }

        private void btnValidate_Click(object sender, EventArgs e)
        {
            string targetFile = txtFileLocation.Text;

            // The enabling pattern only looks at the text, so whether the file exists is checked
            // here at click time.
            if (!File.Exists(txtFileLocation.Text))
            {
                MessageBox.Show("Erro ao ler arquivo: " + targetFile);
                return;
            }

            // Validation runs synchronously on the UI thread. The modal dialog blocks until it is
            // closed, and it is disposed before the processing screen is switched off.
            FormPrincipal.setProcessingScreen(true, Controls);
            string xsdString = FileUtils.readFileFromResources("dadosCancelamento.xsd");
            ReturnScreen returnScreen = Validation.returnScreenXMLValidator(targetFile, xsdString);
            returnScreen.Title = "Resultado da Validação";
            returnScreen.ShowDialog();
            returnScreen.Dispose();
            FormPrincipal.setProcessingScreen(false, Controls);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "XML file | *.xml";
            openDialog.Title = "Carregue um Cupom de Cancelamento!";
            openDialog.FileOk += ofd_FileOk;

            openDialog.ShowDialog();
            openDialog.Dispose();
        }

        /// <summary>
        /// FileOk fires only when the user confirms a file. Setting the text raises TextChanged, so
        /// the button state follows.
        /// </summary>
        public void ofd_FileOk(object sender, CancelEventArgs e)
        {
            OpenFileDialog dialog = (OpenFileDialog)sender;
            txtFileLocation.Text = dialog.FileName;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtFileLocation.Clear();
        }

        private void txtFileLocation_TextChanged(object sender, EventArgs e)
        {
            updateBtnValidateEnabled();
        }

        private void updateBtnValidateEnabled()
        {
            // The path needs at least one character, then any one character, then lowercase xml at
            // the very end, because the dot is not escaped and the match is case-sensitive. So
            // c:\v.xml matches, a.XML does not, and abxml also matches.
            btnValidate.Enabled = Regex.IsMatch(txtFileLocation.Text, ".+.xml$"); 
        }

        public override void EnterKeyPressed()
        {
            if (btnValidate.Enabled)
                btnValidate_Click(null, null);
        }

        public override ToolTip getTooltip()
        {
            return toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_ValidarDadosCancelamento;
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
            this.btnClear = new Button();
            this.btnSearch = new Button();
            this.btnValidate = new Button();
            this.txtFileLocation = new TextBox();
            this.lblFileLocation = new Label();
            this.pictureBox_ValidarDadosCancelamento = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            ((ISupportInitialize)(this.pictureBox_ValidarDadosCancelamento)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(512, 222);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 0;
            this.btnClear.Text = "Limpar";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(412, 35);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Procurar";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // btnValidate
            // 
            this.btnValidate.Location = new System.Drawing.Point(593, 222);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(75, 23);
            this.btnValidate.TabIndex = 2;
            this.btnValidate.Text = "Validar";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new EventHandler(this.btnValidate_Click);
            // 
            // txtFileLocation
            // 
            this.txtFileLocation.Location = new System.Drawing.Point(21, 37);
            this.txtFileLocation.Name = "txtFileLocation";
            this.txtFileLocation.Size = new System.Drawing.Size(385, 20);
            this.txtFileLocation.TabIndex = 3;
            this.txtFileLocation.TextChanged += new EventHandler(this.txtFileLocation_TextChanged);
            // 
            // lblFileLocation
            // 
            this.lblFileLocation.AutoSize = true;
            this.lblFileLocation.Location = new System.Drawing.Point(21, 22);
            this.lblFileLocation.Name = "lblFileLocation";
            this.lblFileLocation.Size = new System.Drawing.Size(123, 13);
            this.lblFileLocation.TabIndex = 4;
            this.lblFileLocation.Text = "Arquivo de Venda (XML)";
            // 
            // pictureBox_ValidarDadosCancelamento
            // 
            this.pictureBox_ValidarDadosCancelamento.Image = Resources.help_icon1;
            this.pictureBox_ValidarDadosCancelamento.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_ValidarDadosCancelamento.Name = "pictureBox_ValidarDadosCancelamento";
            this.pictureBox_ValidarDadosCancelamento.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_ValidarDadosCancelamento.TabIndex = 12;
            this.pictureBox_ValidarDadosCancelamento.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Validar Dados de Cancelamento";
            // 
            // TabPageValidadorDadosCancelamento
            // 
            this.Controls.Add(this.pictureBox_ValidarDadosCancelamento);
            this.Controls.Add(this.lblFileLocation);
            this.Controls.Add(this.txtFileLocation);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnClear);
            this.Size = new System.Drawing.Size(709, 265);
            ((ISupportInitialize)(this.pictureBox_ValidarDadosCancelamento)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
