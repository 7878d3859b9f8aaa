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
            // State is set to InProgress first; UpdateResultAndState sets the final state from the
            // collected errors.
            this.State = StatusStates.InProgress;

            // All four calls share one try block. If one throws, the later applications are not
            // created and one critical error is recorded.
            try
            {
                // Each application goes under the site "jalnelin" from CreateWebsite and uses the
                // pool with the same suffix from CreateApplicationPool.
                IISHelper.CreateApplication("jalnelin", "web", @"C:\Hosting\WebApp", @"jalnelin_web");
                IISHelper.CreateApplication("jalnelin", "api", @"C:\Hosting\API", @"jalnelin_api");

                IISHelper.CreateApplication("jalnelin", "remote", @"C:\Hosting\Remote", @"jalnelin_remote");
                IISHelper.CreateApplication("jalnelin", "app", @"C:\Hosting\App", @"jalnelin_app");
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
                // The site and application names match ExecuteAction. The first exception stops
                // the remaining removals.
                IISHelper.RemoveApplication("jalnelin", "web");
                IISHelper.RemoveApplication("jalnelin", "api");

                IISHelper.RemoveApplication("jalnelin", "remote");
                IISHelper.RemoveApplication("jalnelin", "app");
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
