namespace ELLEDEX.Monitor.Installer
{
    using System;
    using System.Windows.Forms;
    using ELLEDEX.Monitor.Installer.Forms;
    using ELLEDEX.Monitor.Installer.Parameters;
    using ELLEDEX.Monitor.Installer.Types;

    internal static class Program
    {
        /// <summary>
        /// Starts the logger, applies the command line options and runs the wizard.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Logger.Initialize();
            ParameterHelper.ParseParameters(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
