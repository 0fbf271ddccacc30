using System.Collections.Generic;

namespace ActivationSoftware.Utils
{
    /// <summary>
    /// Contents of Config.json: the advice shown for known device log errors, the quick log
    /// settings and the help texts keyed by page type name or control key.
    /// </summary>
    public class RootObject
    {
        public Dictionary<string, string> Avisos { get; set; }
        public ConsultaRapidaLog ConsultaRapidaLog { get; set; }
        public Dictionary<string, string> Tips { get; set; }
    }

    public class ConsultaRapidaLog
    {
        public bool UsarConsultaRapida { get; set; }
        public int NumeroDeLinhas { get; set; }
    }
}
