/*
 * Starts the application pools and then the shared website, collecting a separate error for each
 * component that reports it did not start. When IISHelper returns false, an
 * ApplicationPoolFailedToStart or WebsiteFailedToStart error is added and the next component is
 * still tried, so one run can report several failures. Only an exception stops the sequence early,
 * and it becomes a CriticalError. Rollback makes no IIS calls; it only resets the error list and
 * the state.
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
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.IIS;

    /// <summary>Start IIS Components</summary>
    internal class StartIISComponents : InstallAction
    {
        /// <summary>Initializes a new instance of the <see cref="StartIISComponents"/> class. </summary>
        public StartIISComponents()
            : base("Start IIS Components")
        {
        }

        /// <summary>Executes the action.</summary>
        /// <returns>List of errors if they occured.</returns>
        public override List<Types.Abstract.InstallerValidationError> ExecuteAction()
        {
            this.State = StatusStates.InProgress;

            try
            {
                // Each pool check is independent: a false result records an error but does not
                // skip the pools after it.
                if (!IISHelper.StartApplicationPool(InstallerData.IIS_WS_APPLICATION_POOL_NAME))
                {
                    // The message names the pool. For example, a failure for "jalnelin_ws" gives
                    // "'jalnelin_ws' Application Pool failed to start."
                    this.Errors.Add(new ApplicationPoolFailedToStart(this.GetType(), string.Format("'{0}' Application Pool failed to start.", InstallerData.IIS_WS_APPLICATION_POOL_NAME)));
                }

                if (!IISHelper.StartApplicationPool(InstallerData.IIS_WEB_APPLICATION_POOL_NAME))
                {
                    this.Errors.Add(new ApplicationPoolFailedToStart(this.GetType(), string.Format("'{0}' Application Pool failed to start.", InstallerData.IIS_WEB_APPLICATION_POOL_NAME)));
                }

                if (!IISHelper.StartApplicationPool(InstallerData.IIS_REMOTE_APPLICATION_POOL_NAME))
                {
                    this.Errors.Add(new ApplicationPoolFailedToStart(this.GetType(), string.Format("'{0}' Application Pool failed to start.", InstallerData.IIS_REMOTE_APPLICATION_POOL_NAME)));
                }

                if (!IISHelper.StartApplicationPool(InstallerData.IIS_NEW_WEB_APPLICATION_POOL_NAME))
                {
                    this.Errors.Add(new ApplicationPoolFailedToStart(this.GetType(), string.Format("'{0}' Application Pool failed to start.", InstallerData.IIS_NEW_WEB_APPLICATION_POOL_NAME)));
                }

                // The website starts after the pools are handled. Its root runs in "jalnelin_ws".
                if (!IISHelper.StartWebsite(InstallerData.IIS_WS_WEBSITE_NAME))
                {
                    // Unlike the pool messages, this one carries no name, since only one website
                    // is started.
                    this.Errors.Add(new WebsiteFailedToStart(this.GetType(), "Website failed to start."));
                }
            }
            catch (Exception ex)
            {
                // An exception skips the remaining start calls. Errors already added for earlier
                // pools remain in the list alongside this one.
                this.Errors.Add(new CriticalError(this.GetType(), ex.Message));
            }

            this.UpdateResultAndState();
            return this.Errors;
        }

        /// <summary>No rollback action needed.</summary>
        /// <returns>List of errors if they occured.</returns>
        public override List<Types.Abstract.InstallerValidationError> RollbackAction()
        {
            // There are no IIS calls here. The method only clears earlier errors and refreshes the
            // state.
            this.State = StatusStates.InProgress;

            this.Errors.Clear();

            this.UpdateResultAndState();
            return this.Errors;
        }
    }
}
