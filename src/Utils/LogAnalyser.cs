using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ActivationSoftware.SatServices;

namespace ActivationSoftware.Utils
{
    /// <summary>
    /// Reads the device log that ExtrairLogs returns base64-encoded, one line per event shaped
    /// "timestamp|origin|level|text", and matches its errors against the advice of Config.json.
    /// </summary>
    public static class LogAnalyser
    {
        private const int LOG_FIELD = 5;

        /// <summary>
        /// The lines of the base64 log; a text that is not base64 (a "não conectado" answer) gives
        /// its own lines.
        /// </summary>
        public static List<string> getFormattedLog(string logField)
        {
            string log;
            try
            {
                log = Encoding.UTF8.GetString(Convert.FromBase64String(logField.Trim()));
            }
            catch (FormatException)
            {
                log = logField;
            }
            return log.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public static List<string> getLogSimple(string codAtivacao)
        {
            List<PelrizoPair> pairs = SatServiceLocator.getInstance().getService().extrairLogs(codAtivacao, SatService.LogExtractionType.LOGTYPE_NORMAL);
            if (pairs == null || pairs.Count <= LOG_FIELD)
                return new List<string>();
            return getFormattedLog(pairs[LOG_FIELD].Value);
        }

        /// <summary>
        /// The log to show beside an answer, or null when it can't be extracted.
        /// </summary>
        public static List<string> attemptLogExtraction(List<PelrizoPair> pairs, string codAtivacao)
        {
            try
            {
                return getLogSimple(codAtivacao);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks at the last lines of the log extracted with the default activation code: its
        /// error lines go into errorMsgs, and the advice of the first one that Avisos knows is
        /// returned (string.Empty when none).
        /// </summary>
        public static string LogAnalysis(out List<string> errorMsgs, int lines)
        {
            errorMsgs = (attemptLogExtraction(null, Constants.DEFAULT_ACTIVATION_CODE) ?? new List<string>())
                .TakeLast(lines)
                .Where(line => line.Split('|').Length > 3 && line.Split('|')[2] == "erro")
                .ToList();
            Dictionary<string, string> avisos = ConfigSingleton.Instance.jsonConfig.Avisos;
            foreach (string error in errorMsgs)
                foreach (KeyValuePair<string, string> aviso in avisos)
                    if (error.Contains(aviso.Key))
                        return aviso.Value;
            return string.Empty;
        }
    }
}
