/*
 * Fills placeholders in the extracted configuration files with values gathered for this install:
 * the database connection string, the network hostname, a web application URL built from that
 * hostname, and the license product key. Each file, or each pair of edits to one file, has its own
 * try block. A failure there adds a FileWriteError, and the remaining files are still written.
 * Rollback changes nothing, because these files live in the install folder that the extraction
 * step's rollback deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Install.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.OperatingSystem;

namespace ELLEDEX.Monitor.Installer.Install.Actions.OperatingSystem
{
    internal class SetConfigurationFiles : InstallAction
    {
        public SetConfigurationFiles()
            : base("Set Configuration Files")
        { }

        public override List<InstallerValidationError> ExecuteAction()
        {
            State = StatusStates.InProgress;

            // The connection string is built before the try. An exception here therefore leaves
            // the method and reaches the engine's handler instead of being added to Errors.
            string connectionString = SQLHelper.GetConnectionString(InstallerData.Instance, InstallerData.SQL_DATABASE_NAME);

            try
            {
                try
                {
                    // Each edit replaces a placeholder token in the named file. The path is under
                    // the install folder, so the extraction step must have run first.
                    IOOperations.ReplaceInFile(Path.Combine(InstallerData.INSTALL_DIR, "Admin", "PCMonitorAdmin.exe.config"), "%CONNECTION_STRING%", connectionString);
                }
                catch { Errors.Add(new FileWriteError(GetType(), "Unable to write back to Pulseway Admin Configuration file.")); }

                try
                {
                    IOOperations.ReplaceInFile(Path.Combine(InstallerData.INSTALL_DIR, "Service", "Web.config"), "%CONNECTION_STRING%", connectionString);
                }
                catch { Errors.Add(new FileWriteError(GetType(), "Unable to write back to Pulseway Service Configuration file.")); }

                try
                {
                    IOOperations.ReplaceInFile(Path.Combine(InstallerData.INSTALL_DIR, "WebApp", "configuration", "settings.pcm"), "%SERVER_URL%", InstallerData.Instance.NetworkHostname);
                }
                catch { Errors.Add(new FileWriteError(GetType(), "Unable to write back to Pulseway Web Application Configuration file.")); }

                try
                {
                    IOOperations.ReplaceInFile(Path.Combine(InstallerData.INSTALL_DIR, "Service", "crossdomain.xml"), "%SERVER_URL%", InstallerData.Instance.NetworkHostname);
                    // The second token becomes an https URL made of the hostname, a slash and the
                    // web application alias. Both edits share one catch, so if the first edit
                    // throws, the second is skipped.
                    IOOperations.ReplaceInFile(Path.Combine(InstallerData.INSTALL_DIR, "Service", "crossdomain.xml"), "%WEBAPP_URL%", string.Format("https://{0}/{1}", InstallerData.Instance.NetworkHostname, InstallerData.IIS_WEB_APPLICATION_ALIAS));
                }
                catch { Errors.Add(new FileWriteError(GetType(), "Unable to write back to Pulseway Service Crossdomain's Configuration file.")); }

                try
                {
                    IOOperations.ReplaceInFile(Path.Combine(InstallerData.INSTALL_DIR, "App", "Web.config"), "%SERVER_URL%", InstallerData.Instance.NetworkHostname);
                    IOOperations.ReplaceInFile(Path.Combine(InstallerData.INSTALL_DIR, "App", "Web.config"), "%PRODUCT_KEY%", InstallerData.Instance.ServerLicense.ProductKey);
                }
                catch { Errors.Add(new FileWriteError(GetType(), "Unable to write back to App Configuration file.")); }
            }
            catch (Exception e)
            {
                Errors.Add(new CriticalError(GetType(), e.Message));
            }

            UpdateResultAndState();

            return Errors;
        }
        public override List<InstallerValidationError> RollbackAction()
        {
            State = StatusStates.InProgress;
            Errors.Clear();

            UpdateResultAndState();

            return Errors;
        }
    }
}
