using System.Collections.Generic;
using System.Linq;
using ActivationSoftware.Utils;

namespace ActivationSoftware.Language
{
    /// <summary>
    /// Return codes of the SAT specification, as they come in the reply's "Código de Retorno".
    /// </summary>
    public static class ReturnCodesSefaz
    {
        public enum ReturnCode
        {
            ACTIVATION_SUCCESSFULL = 4000
        }

        public static bool isReturnCode(ReturnCode code, List<PelrizoPair> pairs)
        {
            string expected = ((int)code).ToString("D5");
            return pairs.Any(pair => pair.Key == "Código de Retorno" && pair.Value == expected);
        }
    }
}
