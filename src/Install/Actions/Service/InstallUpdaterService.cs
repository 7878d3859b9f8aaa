/*
 * Makes sure the updater service is installed and running. When no service by that name exists,
 * the bundled package is installed silently through msiexec, and then the service's presence and
 * its start are each checked, with each failure adding its own error. When the service already
 * exists, it is only started if it is stopped. The serviceInstalled flag links the two halves:
 * rollback uninstalls the package only if this run launched the installer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Install.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.Service;

namespace ELLEDEX.Monitor.Installer.Install.Actions.Service
{
    internal class InstallUpdaterService : InstallAction
    {
        /// <summary>
        /// Set when this install ran the package, so the rollback leaves a service that was there
        /// before alone.
        /// </summary>
        private bool serviceInstalled;

        public InstallUpdaterService()
            : base("Install Updater Service")
        { }

        public override List<InstallerValidationError> ExecuteAction()
        {
            State = StatusStates.InProgress;

            try
            {
                if (!ServiceHelper.ServiceExists(InstallerData.UPDATER_SERVICE_NAME))
                {
                    Process installer = new Process();
                    // The package is handed to msiexec, as the rollback does, with its path quoted.
                    installer.StartInfo.FileName = "msiexec";
                    // The /q switch runs msiexec with no UI, so no prompt holds up the thread
                    // while WaitForExit waits.
                    installer.StartInfo.Arguments = "/i \"" + Path.Combine(InstallerData.INSTALL_DIR, "Updater", "ServerUpdate_x64.msi") + "\" /q";
                    installer.Start();
                    // The flag is set as soon as the process starts, before it finishes. Rollback
                    // therefore still uninstalls after a package run that failed or threw while it
                    // was being waited on.
                    serviceInstalled = true;
                    installer.WaitForExit();
                    installer.Dispose();

                    // Success is judged by looking the service up again after msiexec exits, not
                    // by the exit code.
                    if (!ServiceHelper.ServiceExists(InstallerData.UPDATER_SERVICE_NAME))
                        Errors.Add(new ServiceFailedToInstall(GetType(), "Pulseway Updater Service has failed to install."));

                    // The start is tried even when the install check above failed, so one run can
                    // report both errors.
                    if (!ServiceHelper.StartService(InstallerData.UPDATER_SERVICE_NAME))
                        Errors.Add(new ServiceFailedToStart(GetType(), "Pulseway Updater Service has failed to start."));
                }
                else
                {
                    // An existing service is started if it is stopped and adds no error.
                    // serviceInstalled stays false, so rollback leaves that service in place.
                    if (!ServiceHelper.ServiceIsRunning(InstallerData.UPDATER_SERVICE_NAME))
                        ServiceHelper.StartService(InstallerData.UPDATER_SERVICE_NAME);
                }
            }
            catch (Exception e)
            {
                Errors.Add(new CriticalError(GetType(), e.Message));
            }

            UpdateResultAndState();

            return Errors;
        }
        /// <summary>
        /// Rollback uninstalls by package path through msiexec, only when this install put the
        /// service in place.
        /// </summary>
        public override List<InstallerValidationError> RollbackAction()
        {
            State = StatusStates.InProgress;
            Errors.Clear();

            try
            {
                if (serviceInstalled)
                {
                    Process uninstaller = new Process();
                    uninstaller.StartInfo.FileName = "msiexec";
                    uninstaller.StartInfo.Arguments = "/x \"" + Path.Combine(InstallerData.INSTALL_DIR, "Updater", "ServerUpdate_x64.msi") + "\" /q";
                    uninstaller.Start();
                    uninstaller.WaitForExit();
                    uninstaller.Dispose();
                }
            }
            catch (Exception e)
            {
                Errors.Add(new CriticalError(GetType(), e.Message));
            }

            UpdateResultAndState();

            return Errors;
        }
    }
}
