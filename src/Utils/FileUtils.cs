/*
 * Provides file helpers: reading and writing text files, building paths under the roaming
 * application-data folder or the executable folder, and loading embedded resources. It also
 * word-wraps tooltip text taken from the JSON configuration. The static constructor fixes both
 * base paths and creates the application-data folder before any member runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using log4net;

namespace ActivationSoftware.Utils
{
    public class FileUtils
    {
        public static readonly string APPDATA_DIRECTORY;
        public static readonly string EXECUTABLE_DIRECTORY;
        
        
        /// <summary>
        /// Runs once, before the first use of any member. If creating the folder fails, the error
        /// surfaces as a TypeInitializationException and the class stays unusable.
        /// </summary>
        static FileUtils() {
            APPDATA_DIRECTORY = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Constants.APP_NAME;
            EXECUTABLE_DIRECTORY = AppDomain.CurrentDomain.BaseDirectory;

            bool exists = Directory.Exists(APPDATA_DIRECTORY);
            if (!exists) Directory.CreateDirectory(APPDATA_DIRECTORY);
        }

        public static void SaveFile(string fileName, List<string> fileContent)
        {
            // Encoding.UTF8 writes a byte-order mark first, and an existing file is overwritten.
            File.WriteAllLines(fileName, fileContent.ToArray(), Encoding.UTF8);
        }

        public static List<string> ReadFile(string fileName)
        {
            return new List<string>(File.ReadAllLines(fileName));
        }

        /// <summary>
        /// Inserts a newline after each run of at least width characters, stretched to the end of
        /// the current word. With width 50, the break falls before the first space at or after
        /// character 50, so that space starts the next line. Width must be digit text because it
        /// becomes the regex quantifier, and a null Tip returns null.
        /// </summary>
        public static String FormatTip(String Tip, String width)
        {
            try
            {
                return Regex.Replace(Tip, "(.{" + width + "}[^ ]*)", "$1" + Environment.NewLine);
            }
            catch (ArgumentNullException)
            {
                return null;
            }
        }

        public static string getPathInAppdataDirectory(string fileName)
        {
            if (String.IsNullOrEmpty(fileName)) return null;
            return APPDATA_DIRECTORY + "\\" + fileName;
        }

        public static string getPathInExecutableDirectory(string fileName)
        {
            if (String.IsNullOrEmpty(fileName)) return null;
            return EXECUTABLE_DIRECTORY + "\\" + fileName;
        }

        public static string readFileFromResources(string ResourceName) {
            
            var assembly = Assembly.GetExecutingAssembly();
            string result;
            // Looks names up as ActivationSoftware.Resources.<ResourceName>. An unknown name gives
            // a null stream, which makes the StreamReader constructor throw.
            using (Stream stream = assembly.GetManifestResourceStream($"ActivationSoftware.Resources.{ResourceName}"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    result = reader.ReadToEnd();
                }
            }
            return result;
        }

        /// <summary>
        /// Setar o Tooltip do Controle de Acordo com as Regras para Manter a Consistência da aplicação
        /// </summary>
        /// <param name="toolTip">Tooltip Será Manipulado</param>
        /// <param name="control">Controle a Ter o Tooltip Setado</param>
        /// <param name="tooltipKey">Key do Objeto a Ter o Tooltip Setado</param>
        internal static void setToolTip(ToolTip toolTip, Control control, string tooltipKey)
        {
            RootObject json = ActivationSoftware.Utils.ConfigSingleton.Instance.jsonConfig;
            string tip;

            if (!json.Tips.TryGetValue(tooltipKey, out tip)) tip = String.Empty;
            string strWidth;
            int width;
            // If the key is absent or its text is not an integer, the width falls back to
            // TOOLTIP_DEFAULT_ICON_WIDTH.
            if (!json.Tips.TryGetValue("TextWidth", out strWidth) || !int.TryParse(strWidth, out width)) width = Constants.TOOLTIP_DEFAULT_ICON_WIDTH;

            toolTip.SetToolTip(control, FormatTip(tip, width+""));     
        }
    }
}
