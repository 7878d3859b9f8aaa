namespace ELLEDEX.Monitor.Installer.Install.Actions.IIS
{
    using System;
    using System.Collections.Generic;

    using ELLEDEX.Monitor.Installer.Helpers;
    using ELLEDEX.Monitor.Installer.Install.Abstract;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors;

    /// <summary>Create IIS Application Pool.</summary>
    internal class CreateApplicationPool : InstallAction
    {
        /// <summary>Initializes a new instance of the <see cref="CreateApplicationPool"/> class.</summary>
        public CreateApplicationPool()
            : base("Create IIS Application Pool")
        {
        }

        /// <summary>Executes the action.</summary>
        /// <returns>List of errors if they occured.</returns>
        public override List<Types.Abstract.InstallerValidationError> ExecuteAction()
        {
            this.State = StatusStates.InProgress;

            // If any call throws, the later pools are not created. Pools made before that stay
            // until rollback.
            try
            {
                // All (web and service) application pools can run on the same .NET Framework build
                ApplicationPoolConfiguration frameworkConfiguration = ApplicationPoolConfiguration.Create();

                // "jalnelin_ws" is the pool of the website root in CreateWebsite. The other four
                // names are the pools passed in CreateApplication, so all of them must match.
                IISHelper.CreateApplicationPool(InstallerData.IIS_WS_APPLICATION_POOL_NAME, frameworkConfiguration);
                IISHelper.CreateApplicationPool(InstallerData.IIS_WEB_APPLICATION_POOL_NAME, frameworkConfiguration);
                IISHelper.CreateApplicationPool(InstallerData.IIS_API_APPLICATION_POOL_NAME, frameworkConfiguration);
                IISHelper.CreateApplicationPool(InstallerData.IIS_REMOTE_APPLICATION_POOL_NAME, frameworkConfiguration);
                IISHelper.CreateApplicationPool(InstallerData.IIS_NEW_WEB_APPLICATION_POOL_NAME, frameworkConfiguration);
            }
            catch (Exception ex)
            {
                this.Errors.Add(new CriticalError(this.GetType(), ex.Message));
            }

            this.UpdateResultAndState();
            return this.Errors;
        }

        /// <summary>Rollback the action.</summary>
        /// <returns>List of errors if they occured.</returns>
        public override List<Types.Abstract.InstallerValidationError> RollbackAction()
        {
            this.State = StatusStates.InProgress;

            // Errors from ExecuteAction are cleared, so only rollback failures are returned.
            this.Errors.Clear();

            try
            {
                // Pools are removed in creation order. The first exception skips the rest, and
                // those pools are left in place.
                IISHelper.RemoveApplicationPool(InstallerData.IIS_WS_APPLICATION_POOL_NAME);
                IISHelper.RemoveApplicationPool(InstallerData.IIS_WEB_APPLICATION_POOL_NAME);
                IISHelper.RemoveApplicationPool(InstallerData.IIS_API_APPLICATION_POOL_NAME);
                IISHelper.RemoveApplicationPool(InstallerData.IIS_REMOTE_APPLICATION_POOL_NAME);
                IISHelper.RemoveApplicationPool(InstallerData.IIS_NEW_WEB_APPLICATION_POOL_NAME);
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
