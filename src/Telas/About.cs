/*
 * Fixed dialog that shows the program's title, plus the name and version from SoftwareInformation.
 * Its single OK button both accepts and cancels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ActivationSoftware.Telas
{
    /// <summary>
    /// Ajuda → Sobre: the program's name and version.
    /// </summary>
    public class About : Form
    {
        private Label lblNome;
        private Label lblVersao;
        private Button btOk;

        public About()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the labels exist only then.
            postInit();
        }

        void postInit()
        {
            lblNome.Text = "SAT - Software de Ativação";
            lblVersao.Text = SoftwareInformation.SOFTWARE_NAME + " - Versão " + SoftwareInformation.SOFTWARE_VERSION;
        }

        private void InitializeComponent()
        {
            this.lblNome = new Label();
            this.lblVersao = new Label();
            this.btOk = new Button();
            this.SuspendLayout();
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.lblNome.Location = new Point(20, 20);
            this.lblNome.Name = "lblNome";
            // 
            // lblVersao
            // 
            this.lblVersao.AutoSize = true;
            this.lblVersao.Location = new Point(20, 50);
            this.lblVersao.Name = "lblVersao";
            // 
            // btOk
            // 
            this.btOk.DialogResult = DialogResult.OK;
            this.btOk.Location = new Point(277, 85);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // About
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btOk;
            this.ClientSize = new Size(370, 120);
            this.Controls.Add(this.lblNome);
            this.Controls.Add(this.lblVersao);
            this.Controls.Add(this.btOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sobre";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
