/*
 * Holds the program's fixed name and builds its version string once from the entry assembly's
 * version.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ActivationSoftware
{
    class SoftwareInformation
    {
        public static readonly string SOFTWARE_NAME = "ActivationSoftware";
        public static readonly string PRIRIRO_MESSAGE_VERSION = "01.00.00";
        /// <summary>
        /// Stays null until initialize runs, so call that before reading it.
        /// </summary>
        public static string SOFTWARE_VERSION { get; private set; }

        internal static void initialize()
        {
            Version versao = Assembly.GetEntryAssembly().GetName().Version;

            // Parts pad to two digits, so version 1.2.3 becomes "01.02.03".
            string major = versao.Major.ToString().PadLeft(2, '0');
            string minor = versao.Minor.ToString().PadLeft(2, '0');
            string build = versao.Build.ToString().PadLeft(2, '0');
            SOFTWARE_VERSION = "" + major + "." + minor + "." + build;
        }
    }
}
