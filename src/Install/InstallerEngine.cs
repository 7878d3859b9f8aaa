/*
 * Runs a fixed list of install steps in order on a background thread, and can undo them in reverse
 * order on another thread. It signals the end through the completed or failed event, which is
 * raised on that worker thread, not on the caller's. An error counts toward failure only when it
 * is not a warning. Initialize must be called before installing, rolling back or binding the list,
 * because it creates the steps and resets the flags. StopOnFail decides whether the first failing
 * step ends the run, or whether every step runs and the run fails at the end.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Install.Abstract;
using ELLEDEX.Monitor.Installer.Install.Actions.OperatingSystem;
using ELLEDEX.Monitor.Installer.Install.Actions.Service;
using ELLEDEX.Monitor.Installer.Install.Actions.SQL;
using ELLEDEX.Monitor.Installer.Install.Actions.IIS;

namespace ELLEDEX.Monitor.Installer.Install
{
    internal class InstallerEngine
    {
        #region Delegates

        public delegate void Installer_ActionsFailed();
        public delegate void Installer_ActionsCompleted();

        public event Installer_ActionsFailed OnActionsFailed;
        public event Installer_ActionsCompleted OnActionsCompleted;

        #endregion Delegates

        public bool Rollbacked = false;
        public bool StopOnFail;
        private bool failed;

        private BindingList<InstallAction> installActions;

        public void Initialize()
        {
            // Order matters: later steps read files that the first step extracts, and rollback
            // walks this list backwards.
            this.installActions = new BindingList<InstallAction>
            {
                new ExtractInstallationFiles(),
                new CreateDatabase(),
                new RestoreDatabase(),
                new SetDatabasePermissions(),
                new InsertSettingsIntoDatabase(),
                new CreateApplicationPool(),
                new CreateWebsite(),
                new CreateApplication(),
                new SetConfigurationFiles(),
                new ConfigureFileSystem(),
                new StartIISComponents(),
                new InstallUpdaterService()
            };

            StopOnFail = true;
            failed = false;
            Rollbacked = false;
        }

        private void Completed()
        {
            if (OnActionsCompleted != null)
                OnActionsCompleted();
        }

        private void Failed()
        {
            if (OnActionsFailed != null)
                OnActionsFailed();
        }

        public void StartInstalling()
        {
            Thread thread = new Thread(InternalStartInstalling);
            thread.Start();
        }

        private void InternalStartInstalling()
        {
            try
            {
                // Select is lazy, so each step runs only when the foreach below asks for the next
                // failure. Returning on the first failure therefore leaves all later steps
                // unexecuted.
                var failures = installActions.Select(action => action.ExecuteAction()).Where(errors => errors.Count(error => !error.Warning) > 0);

                foreach (var actionErrors in failures)
                {
                    if (StopOnFail)
                    {
                        Failed();
                        return;
                    }
                    else
                    {
                        // With StopOnFail off, the loop keeps pulling from the query, so every
                        // step runs and a failure is only remembered here.
                        failed = true;
                    }
                }

                if (failed)
                {
                    Failed();
                }
                else
                {
                    Completed();
                }
            }
            catch (Exception)
            { 
                Failed();
            }
        }

        public void RollbackInstallation()
        {
            Rollbacked = true;

            Thread thread = new Thread(InternalRollbackInstallation);
            thread.Start();
        }

        private void InternalRollbackInstallation()
        {
            try
            {
                // Only steps whose State has left Pending are undone, starting from the last. With
                // StopOnFail on, Any stops at the first rollback that returns non-warning errors,
                // so earlier steps are not rolled back. With StopOnFail off the predicate is
                // always false, so every rollback runs.
                bool result = installActions.Reverse().Where(a => a.State != StatusStates.Pending).Select(a => a.RollbackAction()).Any(errors => StopOnFail && errors.Count(error => !error.Warning) > 0);

                if (result)
                {
                    Failed();
                    return;
                }

                // failed is set only by an install run with StopOnFail off, so a rollback after
                // such a run still ends with the failed event.
                if (failed)
                {
                    Failed();
                }
                else
                {
                    Completed();
                }
            }
            catch (Exception)
            {
                Failed();
            }
        }

        public BindingList<InstallAction> GetDataSource()
        {
            return this.installActions;
        }

        public void GetDetailMessageBox(int index)
        {
            this.installActions[index].ShowDetail();
        }

        public IEnumerable<InstallerValidationError> GetValidationErrors()
        {
            return installActions.SelectMany(a => a.GetValidationErrors());
        }
    }
}
