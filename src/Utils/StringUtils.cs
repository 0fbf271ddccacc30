using System;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace ActivationSoftware.Utils
{
    public static class StringUtils
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// Text whose UTF-8 bytes were read one byte per character (e.g. "SessÃ£o") comes back
        /// decoded ("Sessão"); any other text is returned as it is.
        /// </summary>
        public static string convertToUtf8(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Any(c => c > 0xFF))
                return text;
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
            try
            {
                return new UTF8Encoding(false, true).GetString(bytes);
            }
            catch (ArgumentException)
            {
                return text;
            }
        }

        /// <summary>
        /// Element with the value escaped as XML text.
        /// </summary>
        public static string makeTag(string tag, string value)
        {
            return makeTag(tag, value, false);
        }

        /// <summary>
        /// With contentIsXml the content goes in as it is, for elements built of other tags.
        /// </summary>
        public static string makeTag(string tag, string content, bool contentIsXml)
        {
            return "<" + tag + ">" + (contentIsXml ? content : SecurityElement.Escape(content ?? "")) + "</" + tag + ">";
        }

        /// <summary>
        /// Puts content where the template's first XML comment stands.
        /// </summary>
        public static string replaceXMLComment(string template, string content)
        {
            return new Regex("<!--.*?-->", RegexOptions.Singleline).Replace(template, content, 1);
        }

        /// <summary>
        /// "127.000.000.001" gives "127.0.0.1"; the mask's unfilled places (spaces, or the prompt
        /// character under Mono) are dropped, and a mask with no digit ("   .   .   .") gives "".
        /// </summary>
        public static string IpWithoutLeftZero(string maskedIp)
        {
            string ip = maskedIp.Replace(" ", "").Replace("_", "");
            if (ip.Trim('.').Length == 0)
                return "";
            return string.Join(".", ip.Split('.').Select(octet => octet.Length == 0 ? octet : int.Parse(octet).ToString()));
        }

        public static string trimToLength(string text, int length)
        {
            return (text == null || text.Length <= length) ? text : text.Substring(0, length);
        }

        public static string generateRandomStringFromPool(string pool, int length)
        {
            StringBuilder sb = new StringBuilder(length);
            lock (random)
            {
                for (int i = 0; i < length; i++)
                    sb.Append(pool[random.Next(pool.Length)]);
            }
            return sb.ToString();
        }
    }

    public static class StringExtension
    {
        public static string convertToUtf8(this string text)
        {
            return StringUtils.convertToUtf8(text);
        }
    }
}
