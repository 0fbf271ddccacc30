/*
 * Fixed confirmation dialog whose buttons only set DialogResult to OK or Cancel. Enter and Escape
 * map to those two buttons, and the caller acts on the returned result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ActivationSoftware.Telas
{
    /// <summary>
    /// Confirmation shown before the SAT's software is updated: OK goes on, Cancelar starts
    /// nothing.
    /// </summary>
    public class AtualizarSatScreen : Form
    {
        private Label lblAviso;
        private Button btOk;
        private Button btCancelar;

        public AtualizarSatScreen()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblAviso = new Label();
            this.btOk = new Button();
            this.btCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblAviso
            // 
            this.lblAviso.Location = new Point(20, 20);
            this.lblAviso.Name = "lblAviso";
            this.lblAviso.Size = new Size(380, 60);
            this.lblAviso.Text = "A atualização do software do SAT pode levar vários minutos. Não desligue o SAT nem o desconecte durante a atualização. Deseja continuar?";
            // 
            // btOk
            // 
            this.btOk.DialogResult = DialogResult.OK;
            this.btOk.Location = new Point(244, 95);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.Location = new Point(325, 95);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // AtualizarSatScreen
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(420, 130);
            this.Controls.Add(this.lblAviso);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AtualizarSatScreen";
            this.Text = "Atualizar SAT";
            this.ResumeLayout(false);
        }
    }
}
