/*
 * Holds a set of text values as plain string properties. Each property is a get/set wrapper over a
 * private backing field with no checks, so any value, including null, is stored exactly as given.
 */
namespace ActivationSoftware.Utils
{
    /// <summary>
    /// Json.NET maps JSON keys to these public property names, case-insensitively by default. Keys
    /// with no matching property are skipped, and properties with no matching key stay null.
    /// </summary>
    public class Tips
    {
        private string _textWidth;
        /// <summary>
        /// Typed as string, so nothing here checks that its content has any particular form.
        /// </summary>
        public string TextWidth
        {
            get => _textWidth;
            set => _textWidth = value;
        }
        private string _AtivarTip;

        public string AtivarTip
        {
            get => _AtivarTip;
            set => _AtivarTip = value;
        }
        private string _associarTip;

        public string AssociarTip
        {
            get => _associarTip;
            set => _associarTip = value;
        }
        private string _AtualizarTip;

        public string AtualizarTip
        {
            get => _AtualizarTip;
            set => _AtualizarTip = value;
        }
        private string _BloquearTip;

        public string BloquearTip
        {
            get => _BloquearTip;
            set => _BloquearTip = value;
        }
        private string _DesbloquearTip;

        public string DesbloquearTip
        {
            get => _DesbloquearTip;
            set => _DesbloquearTip = value;
        }
        private string _ConsultarSATTip;

        public string ConsultarSATTip
        {
            get => _ConsultarSATTip;
            set => _ConsultarSATTip = value;
        }
        private string _ConsultarStatusTip;

        public string ConsultarStatusTip
        {
            get => _ConsultarStatusTip;
            set => _ConsultarStatusTip = value;
        }
        private string _ExtrairLogTip;

        public string ExtrairLogTip
        {
            get => _ExtrairLogTip;
            set => _ExtrairLogTip = value;
        }
        private string _TesteFimAFimTip;

        public string TesteFimAFimTip
        {
            get => _TesteFimAFimTip;
            set => _TesteFimAFimTip = value;
        }
        private string _ConsultarSessaoTip;

        public string ConsultarSessaoTip
        {
            get => _ConsultarSessaoTip;
            set => _ConsultarSessaoTip = value;
        }

        private string _ConsultarRedeTip;

        public string ConsultarRedeTip
        {
            get => _ConsultarRedeTip;
            set => _ConsultarRedeTip = value;
        }
        private string _ConfigurarInterfaceRedeTip;

        public string ConfigurarInterfaceRedeTip
        {
            get => _ConfigurarInterfaceRedeTip;
            set => _ConfigurarInterfaceRedeTip = value;
        }
        private string _TrocarCodigoAtivacaoTip;

        public string TrocarCodigoAtivacaoTip
        {
            get => _TrocarCodigoAtivacaoTip;
            set => _TrocarCodigoAtivacaoTip = value;
        }
        /// <summary>
        /// Unlike most entries, this name has no Tip suffix, so a JSON key must use this exact name
        /// to fill it.
        /// </summary>
        private string _ValidarDadosDeVenda;

        public string ValidarDadosDeVenda
        {
            get => _ValidarDadosDeVenda;
            set => _ValidarDadosDeVenda = value;
        }
        /// <summary>
        /// Named the same way as the entry above; renaming either property changes the JSON key it
        /// binds to.
        /// </summary>
        private string _ValidarDadosDeCancelamento;

        public string ValidarDadosDeCancelamento
        {
            get => _ValidarDadosDeCancelamento;
            set => _ValidarDadosDeCancelamento = value;
        }
    }
}
