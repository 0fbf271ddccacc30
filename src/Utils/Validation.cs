/*
 * Static checks for values typed into the application's fields, each giving true when the value is
 * acceptable, plus an XML check that reports its outcome as a ReturnScreen. The CNPJ and state
 * registration rules reduce the text to its digits first, and the IP rules strip mask padding
 * before splitting, so separators never count. The XML check gathers schema errors, with their
 * lines, into one result page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using ActivationSoftware.Telas;

namespace ActivationSoftware.Utils
{
    /// <summary>
    /// Rules for the pages' ValidatorComponents. Each takes the MaskedTextBox text, separators
    /// and mask spaces included.
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Keeps the characters char.IsDigit accepts, in order, so a masked "11.222.333/0001-81"
        /// becomes "11222333000181".
        /// </summary>
        private static string digits(string text)
        {
            return new string(text.Where(char.IsDigit).ToArray());
        }

        public static bool validateCnpj(string maskedCnpj)
        {
            string cnpj = digits(maskedCnpj);
            // Exactly 14 digits are required, and a number made of one repeated digit is refused
            // outright, since fourteen zeros would otherwise pass the check-digit arithmetic
            // below.
            if (cnpj.Length != 14 || cnpj.Distinct().Count() == 1)
                return false;
            // One weight table serves both check digits: the offset i + 13 - digit starts the 12
            // weights for position 12 at 5, and the 13 weights for position 13 at 6.
            int[] weights = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            for (int digit = 12; digit <= 13; digit++)
            {
                int sum = 0;
                for (int i = 0; i < digit; i++)
                    sum += (cnpj[i] - '0') * weights[i + 13 - digit];
                // A rest of 0 or 1 requires a 0, otherwise 11 minus the rest; for 11222333000181
                // the first sum is 102, rest 3, so position 12 must be 8, and the second is 120,
                // rest 10, so position 13 must be 1.
                int rest = sum % 11;
                if (cnpj[digit] - '0' != (rest < 2 ? 0 : 11 - rest))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The SAT takes an activation code of 8 to 32 characters, with no spaces.
        /// </summary>
        public static bool validateCodAtivacao(string codAtivacao)
        {
            return codAtivacao.Length >= 8 && codAtivacao.Length <= 32 && !codAtivacao.Any(char.IsWhiteSpace);
        }

        public static bool validateIPv4(string maskedIp)
        {
            string[] octets = maskedIp.Replace(" ", "").Replace("_", "").Split('.');
            // The checks short-circuit, so int.Parse only sees one to three digits and cannot
            // overflow; "256" and an empty part, as in "10..1.1", are refused.
            return octets.Length == 4 && octets.All(o => o.Length > 0 && o.Length <= 3 && o.All(char.IsDigit) && int.Parse(o) <= 255);
        }

        public static bool validateIPv4OrEmpty(string maskedIp)
        {
            // The field passes when StringUtils.IpWithoutLeftZero leaves nothing of it; anything
            // else must be a full IPv4 address.
            return StringUtils.IpWithoutLeftZero(maskedIp).Length == 0 || validateIPv4(maskedIp);
        }

        public static bool validateInscricaoEstadual(string maskedIe)
        {
            // Only the count of digits matters, 2 to 14; letters and separators are ignored, so
            // text without digits fails.
            int length = digits(maskedIe).Length;
            return length >= 2 && length <= 14;
        }

        /// <summary>
        /// A name that can stand as one MQTT topic level: no '/', no wildcard, no spaces.
        /// </summary>
        public static bool validateName(string name)
        {
            // The + requires at least one character, so an empty name fails.
            return Regex.IsMatch(name, "^[A-Za-z0-9_.-]+$");
        }

        public static ReturnScreen returnScreenXMLValidator(string file, string xsdText)
        {
            List<string> errors = new List<string>();
            XmlReaderSettings settings = new XmlReaderSettings();
            // A null namespace takes the target namespace from the schema itself; schema text that
            // cannot be loaded throws here, outside the try below.
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(xsdText)));
            settings.ValidationType = ValidationType.Schema;
            // With a handler attached, schema violations come here instead of being thrown, so
            // reading goes on and each one is kept with its line number.
            settings.ValidationEventHandler += (sender, e) => errors.Add("Linha " + e.Exception.LineNumber + ": " + e.Message);
            try
            {
                using (XmlReader reader = XmlReader.Create(file, settings))
                    while (reader.Read()) { }
            }
            catch (Exception e)
            {
                // A missing file or malformed XML throws and ends the read; its message joins any
                // schema errors already gathered.
                errors.Add(e.Message);
            }

            List<PelrizoPair> pairs = new List<PelrizoPair> {
                new PelrizoPair("Arquivo", Path.GetFileName(file)),
                new PelrizoPair("Resultado", errors.Count == 0 ? "Arquivo válido" : "Arquivo inválido")
            };
            string text = errors.Count == 0 ? "O arquivo está de acordo com o schema." : string.Join(Environment.NewLine, errors);
            return ReturnScreen.returnScreenWithTextArea(pairs, errors.Count == 0 ? "Sem erros" : "Erros encontrados", text);
        }
    }
}
