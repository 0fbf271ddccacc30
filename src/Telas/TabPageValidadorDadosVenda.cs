/*
 * Validates a sales XML file against the dadosVenda.xsd schema taken from resources and reports
 * the result through a ReturnScreen dialog. The file path is typed in or picked with an
 * OpenFileDialog, and each change re-evaluates whether Validar is enabled. The path box is added
 * with addToPersistentList. Enter runs the same validation only while the button is enabled.
 */
using ActivationSoftware.Properties;
using ActivationSoftware.Telas.Pages;
using ActivationSoftware.Utils;
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActivationSoftware.Telas
{
    public class TabPageValidadorDadosVenda : CustomTabPage
    {
        private Button btnClear;
        private Button btnSearch;
        private Button btnValidate;
        private TextBox txtFileLocation;
        private Label lblFileLocation;
        private PictureBox pictureBox_ValidarDadosVenda;
        private ToolTip toolTip;

        /// <summary>
        /// Hands all setup to the container constructor with a null container; that constructor
        /// already calls postInit, and this body repeats it.
        /// </summary>
        public TabPageValidadorDadosVenda() : this(null)
        {
            postInit();
        }

        private void postInit()
        {
            this.Text = "Validar Dados de Venda";
        }

        private IContainer components = null;

        public TabPageValidadorDadosVenda(IContainer container)
        {
            if (container != null)
                container.Add(this);
            InitializeComponent();
            // Placed after InitializeComponent so the button matches the starting text; an empty
            // box fails the pattern and leaves Validar disabled.
            updateBtnValidateEnabled();
            addToPersistentList(txtFileLocation);
            postInit();
        }

        private void btnValidate_Click(object sender, EventArgs e)
        {
            string targetFile = txtFileLocation.Text;

            // The path pattern says nothing about whether the file exists, so that is checked here
            // before any schema work.
            if (!File.Exists(txtFileLocation.Text))
            {
                MessageBox.Show("Erro ao ler arquivo: " + targetFile);
                return;
            }

            // The schema read and the validation run on the UI thread; ShowDialog blocks until the
            // user closes the result. The dialog is then disposed and the processing screen is
            // removed.
            FormPrincipal.setProcessingScreen(true, Controls);
            string xsdString = FileUtils.readFileFromResources("dadosVenda.xsd");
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
            openDialog.Title = "Carregue um arquivo de vendas!";
            openDialog.FileOk += ofd_FileOk;

            openDialog.ShowDialog();
            openDialog.Dispose();
        }

        /// <summary>
        /// Called only after the user confirms a file in the dialog. The new text raises
        /// TextChanged, which re-evaluates Validar.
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
            // Case-sensitive, with the dot before xml unescaped: vendas.xml and abxml enable the
            // button, while vendas.XML or a path under five characters does not.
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
            return pictureBox_ValidarDadosVenda;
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
            this.toolTip = new ToolTip(this.components);
            this.pictureBox_ValidarDadosVenda = new PictureBox();
            ((ISupportInitialize)(this.pictureBox_ValidarDadosVenda)).BeginInit();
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
            // toolTip
            // 
            this.toolTip.AutomaticDelay = int.MaxValue;
            this.toolTip.AutoPopDelay = int.MaxValue;
            this.toolTip.InitialDelay = int.MaxValue;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Validar Dados de Venda";
            // 
            // pictureBox_ValidarDadosVenda
            // 
            this.pictureBox_ValidarDadosVenda.Image = Resources.help_icon1;
            this.pictureBox_ValidarDadosVenda.Location = new System.Drawing.Point(640, 3);
            this.pictureBox_ValidarDadosVenda.Name = "pictureBox_ValidarDadosVenda";
            this.pictureBox_ValidarDadosVenda.Size = new System.Drawing.Size(28, 28);
            this.pictureBox_ValidarDadosVenda.TabIndex = 12;
            this.pictureBox_ValidarDadosVenda.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox_ValidarDadosVenda, "Valida os dados de venda (XML) gerado pelo Aplicativo\r\n Comercial.");
            // 
            // TabPageValidadorDadosVenda
            // 
            this.Controls.Add(this.pictureBox_ValidarDadosVenda);
            this.Controls.Add(this.lblFileLocation);
            this.Controls.Add(this.txtFileLocation);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnClear);
            this.Name = "TabPageValidadorDeDados";
            this.Size = new System.Drawing.Size(709, 265);
            ((ISupportInitialize)(this.pictureBox_ValidarDadosVenda)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
