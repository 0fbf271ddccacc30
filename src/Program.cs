/*
 * Loads software information and the log4net XML configuration, then runs the main window on an
 * STA thread until that window closes.
 */
using System;
using System.Windows.Forms;

namespace ActivationSoftware
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            SoftwareInformation.initialize();
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormPrincipal());
        }
    }
}
