/*
 * Registers four IIS applications (web, API, remote and new web) under one website, and removes
 * them again on rollback. ExecuteAction creates them in a fixed order inside a single try block.
 * An exception from one call therefore skips the remaining ones and is reported as a single
 * CriticalError that carries the exception message. RollbackAction clears the error list first and
 * then removes each application by website name and alias only, without touching the pools.
 */
namespace ELLEDEX.Monitor.Installer.Install.Actions.IIS
{
    using System;
    using System.Collections.Generic;

    using ELLEDEX.Monitor.Installer.Helpers;
    using ELLEDEX.Monitor.Installer.Install.Abstract;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors;

    /// <summary>Create Application</summary>
    internal class CreateApplication : InstallAction
    {
        /// <summary>Initializes a new instance of the <see cref="CreateApplication"/> class.</summary>
        public CreateApplication()
            : base("Create Application")
        {
        }

        /// <summary>Executes the action.</summary>
        /// <returns>List of errors if they occured.</returns>
        public override List<Types.Abstract.InstallerValidationError> ExecuteAction()
        {
            // State is set to in progress before any IIS call. Errors is not cleared here, so
            // entries already in the list stay and are returned along with any new ones.
            this.State = StatusStates.InProgress;

            try
            {
                // Each application goes under the site "jalnelin" from CreateWebsite and uses the
                // pool with the same suffix from CreateApplicationPool.
                IISHelper.CreateApplication(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_WEB_APPLICATION_ALIAS, InstallerData.IIS_WEB_APPLICATION_PATH, InstallerData.IIS_WEB_APPLICATION_POOL_NAME);
                IISHelper.CreateApplication(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_API_APPLICATION_ALIAS, InstallerData.IIS_API_APPLICATION_PATH, InstallerData.IIS_API_APPLICATION_POOL_NAME);

                IISHelper.CreateApplication(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_REMOTE_APPLICATION_ALIAS, InstallerData.IIS_REMOTE_APPLICATION_PATH, InstallerData.IIS_REMOTE_APPLICATION_POOL_NAME);
                IISHelper.CreateApplication(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_NEW_WEB_APPLICATION_ALIAS, InstallerData.IIS_NEW_WEB_APPLICATION_PATH, InstallerData.IIS_NEW_WEB_APPLICATION_POOL_NAME);
            }
            catch (Exception ex)
            {
                // Only the exception message is kept. Applications created before the failing call
                // stay in place until RollbackAction runs.
                this.Errors.Add(new CriticalError(this.GetType(), ex.Message));
            }

            // Called only after every error for this run has been added, on both the success path
            // and the failure path.
            this.UpdateResultAndState();
            return this.Errors;
        }

        /// <summary>Rollback the action.</summary>
        /// <returns>List of errors if they occured.</returns>
        public override List<Types.Abstract.InstallerValidationError> RollbackAction()
        {
            this.State = StatusStates.InProgress;

            // Clearing first means the returned list holds only rollback failures, not errors left
            // over from ExecuteAction.
            this.Errors.Clear();

            try
            {
                // Removal runs in the same order as creation. A failure here stops the later
                // removals, just as a failure stops later creations in ExecuteAction.
                IISHelper.RemoveApplication(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_WEB_APPLICATION_ALIAS);
                IISHelper.RemoveApplication(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_API_APPLICATION_ALIAS);

                IISHelper.RemoveApplication(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_REMOTE_APPLICATION_ALIAS);
                IISHelper.RemoveApplication(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_NEW_WEB_APPLICATION_ALIAS);
            }
            catch (Exception ex)
            {
                this.Errors.Add(new CriticalError(this.GetType(), ex.Message));
            }

            this.UpdateResultAndState();
            return this.Errors;
        }
    }
}
