/*
 * A tab that changes the SAT activation code or the emergency code. Three validated fields enable
 * the Trocar button only when the current code and the new code pass validateCodAtivacao and the
 * confirmation matches the new code. The click reads the fields and the selected option on the UI
 * thread, then calls the SAT service on a background thread behind the processing screen. Five
 * returned pairs go to a ReturnScreen dialog; any other count shows the first pair's text in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ActivationSoftware.Utils;
using ActivationSoftware.Components;
using ActivationSoftware.SatServices.SatRemote;
using ActivationSoftware.SatServices;
using ActivationSoftware.Telas.Pages;

namespace ActivationSoftware.Telas
{
    public partial class TabPageTrocarCodigoAtivacao : CustomTabPage
    {
        public TabPageTrocarCodigoAtivacao()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it configures the validators and
            // tooltips created there.
            postInit();
        }

        public TabPageTrocarCodigoAtivacao(System.ComponentModel.IContainer container)
        {
            ///
            /// Necessário para o Suporte ao Designer do Windows.Forms
            ///
            container.Add(this);
            InitializeComponent();
            postInit();
        }

        private void postInit()
        {
            Text = "Trocar Código Ativação";
            vldCodAtivacao.addValidation(Validation.validateCodAtivacao);
            vldCodAtivacao.TextChangedCallback = OnTextChanged;
            vldCodAtivacao.ToolTipText = "Código de Ativação Inválido";

            vldNovoCodAtivacao.addValidation(Validation.validateCodAtivacao);
            vldNovoCodAtivacao.TextChangedCallback = OnTextChanged;
            vldNovoCodAtivacao.ToolTipText = "Código de Ativação Inválido";

            // The confirmation check ignores its argument and compares the text in the two
            // new-code boxes.
            vldConfirmNovoCodAtivacao.addValidation(compararCodigoAtivacao);
            vldConfirmNovoCodAtivacao.TextChangedCallback = OnTextChanged;
            vldConfirmNovoCodAtivacao.ToolTipText = "Os Códigos De Ativação Digitados Não Conferem";

            FileUtils.setToolTip(toolTip, rbCodigo, "RB_Trocar_Código_Ativação");
            FileUtils.setToolTip(toolTip, rbEmergencia, "RB_Trocar_Código_Emergência");
        }

        /// <summary>
        /// Habilita o Botão Trocar Caso Válido
        /// </summary>
        private void OnTextChanged()
        {
            // Both new-code fields are checked again on any edit, because the confirmation's
            // validity depends on the other box, so changing the new code updates the
            // confirmation's state as well.
            vldNovoCodAtivacao.checkValidity();
            vldConfirmNovoCodAtivacao.checkValidity();
            btTrocar.Enabled = vldCodAtivacao.IsValid
                && vldNovoCodAtivacao.IsValid
                && vldConfirmNovoCodAtivacao.IsValid
                && vldNovoCodAtivacao.MaskedTextBox.Text == vldConfirmNovoCodAtivacao.MaskedTextBox.Text;
        }

        /// <summary>
        /// Compara o Codigo de Ativacao Novo com o Confirmado
        /// </summary>
        /// <returns><c>false</c> caso Diferente</returns>
        private bool compararCodigoAtivacao(string e)
        {
            // A plain string comparison, so an empty new code matches an empty confirmation.
            return vldNovoCodAtivacao.MaskedTextBox.Text == vldConfirmNovoCodAtivacao.MaskedTextBox.Text;
        }

        /// <summary>
        /// Reset NOVO CODIGO DE ATIVAÇÃO, CONFIRMAR NOVO CODIGO DE ATIVAÇÃO  assim como seus formatadores
        /// </summary>
        private void btLimpar_Click(object sender, EventArgs e)
        {
            // Resets the choice to the normal activation code before the three fields are cleared.
            rbCodigo.Checked = true;
            vldCodAtivacao.clearEventHandler(sender, e);
            vldConfirmNovoCodAtivacao.clearEventHandler(sender, e);
            vldNovoCodAtivacao.clearEventHandler(sender, e);
        }

        /// <summary>
        /// Tenta Trocar O Código de Ativação
        /// </summary>
        private void btTrocar_Click(object sender, EventArgs e)
        {
            // The values are read here, on the UI thread; the background lambda only captures
            // these strings and never touches the controls.
            string codAtivacao = vldCodAtivacao.MaskedTextBox.Text;
            string novoCodigo = vldNovoCodAtivacao.MaskedTextBox.Text;
            string confNovoCodigo = vldConfirmNovoCodAtivacao.MaskedTextBox.Text;
            // "1" selects the activation code and "2" the emergency code; the same value picks the
            // GUI type below.
            string opcao = rbCodigo.Checked ? "1" : "2";

            BackgroundThread t = new BackgroundThread(() => trocarCodigoSAT(codAtivacao, novoCodigo, confNovoCodigo, opcao));
            t.Start();
        }

        /// <summary>
        /// Troca o Código de Ativação do Eqpto SAT
        /// </summary>
        /// <param name="codAtivacao">Código de Ativação Atual do SAT</param>
        /// <param name="novoCodigo">Novo Código de Ativação</param>
        /// <param name="confNovoCodigo">Confirmação do Novo Código de Ativação</param>
        /// <param name="opcao">Qual Código Será Trocado:<para>Opção 1: Código de Ativação</para> <para>Opção 2: Código de Ativação Emergência</para></param>
        private void trocarCodigoSAT(string codAtivacao, string novoCodigo, string confNovoCodigo, string opcao)
        {
            FormPrincipal.setProcessingScreen(true, Controls);
            ChangeActivationCodeTypeGUI guiOption = (opcao == "2") ? ChangeActivationCodeTypeGUI.Emergency : ChangeActivationCodeTypeGUI.Activation;
            List<PelrizoPair> resposta = SatServiceLocator.getInstance().getService().trocarCodigoAtivacao(codAtivacao, opcao, novoCodigo, confNovoCodigo, guiOption);
            // With no response, only the processing screen is removed and no message is shown.
            if (resposta == null)
            {
                FormPrincipal.setProcessingScreen(false, Controls);
                return;
            }
            // A five-pair response opens the detailed ReturnScreen; other responses carry their
            // message in the first pair's value, which is converted to UTF-8 before display.
            if (resposta.Count == 5)
            {
                ReturnScreen rs = new ReturnScreen(resposta);
                rs.ShowDialog();
            }
            else
            {
                string msg = resposta[0].Value;
                msg = StringUtils.convertToUtf8(msg);
                MessageBox.Show(msg);
            }
            FormPrincipal.setProcessingScreen(false, Controls);
        }

        /// <summary>
        /// Corresponde A Ação ao Pressionar a Tecla "Entrar"
        /// </summary>
        public override void EnterKeyPressed()
        {
            // Enter triggers the change only when the button is enabled, so it needs the same
            // valid fields as a click.
            if (btTrocar.Enabled)
            {
                this.btTrocar_Click(null, null);
            }
        }

        public override ToolTip getTooltip()
        {
            return this.toolTip;
        }

        public override PictureBox getPictureBox()
        {
            return pictureBox_TrocaCodigoAtivacao;
        }

        private void radioButtons_MouseEnter(object sender, EventArgs e)
        {
            // Shows the hovered option's label as the tooltip title.
            if (sender is RadioButton) toolTip.ToolTipTitle = ((RadioButton)sender).Text;
        }

        private void pictureBox_TrocaCodigoAtivacao_MouseEnter(object sender, EventArgs e)
        {
            // Restores the page title when the help icon is hovered, after a radio button changed
            // it.
            toolTip.ToolTipTitle = "Trocar Código Ativação";
        }

    }
}
