/*
 * Holds the Configurar Interface de Rede page's values as a plain serializable object with one
 * public settable property per page field. Every property is a string except the proxy type, which
 * is an int index.
 */
using System;

namespace ActivationSoftware.Bean
{
    /// <summary>
    /// What the Configurar Interface de Rede page saves to and loads from an XML file.
    /// </summary>
    [Serializable]
    public class ConfigurarRedeBean
    {
        public string VldCodigoAtivacaoText { get; set; }
        public string CbTipoRedeText { get; set; }
        public string TbNomeRedeText { get; set; }
        public string CbSegurancaText { get; set; }
        public string TbCodigoText { get; set; }
        public string CbTipoLanText { get; set; }
        public string ValidIPText { get; set; }
        public string ValidMaskText { get; set; }
        public string VldGatewayText { get; set; }
        public string VldDns1Text { get; set; }
        public string VldDns2Text { get; set; }
        /// <summary>
        /// This is the only field stored as a number rather than as text.
        /// </summary>
        public int CbTipoProxyIndex { get; set; }
        public string ValidProxyIPText { get; set; }
        public string ValidPortText { get; set; }
        public string TbUserProxyText { get; set; }
        public string TbSenhaProxyText { get; set; }
    }
}
