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

    /// <summary>Create IIS Website.</summary>
    internal class CreateWebsite : InstallAction
    {
        /// <summary>Initializes a new instance of the <see cref="CreateWebsite"/> class.</summary>
        public CreateWebsite()
            : base("Create IIS Website")
        {
        }

        /// <summary>Executes the action.</summary>
        /// <returns>List of errors if they occured.</returns>
        public override List<Types.Abstract.InstallerValidationError> ExecuteAction()
        {
            this.State = StatusStates.InProgress;

            try
            {
                // The certificate is chosen by the configured hostname. Only its hash is passed on
                // for the site binding.
                var certificate = NetworkHelper.GetCertificateForHostname(InstallerData.Instance.NetworkHostname);
                // With no certificate the site is not created. A MissingCertificateError is
                // returned instead of a critical error, and the state is updated before the early
                // return.
                if (certificate == null)
                {
                    this.Errors.Add(new MissingCertificateError(this.GetType(), "Missing certificate for hostname: " + InstallerData.Instance.NetworkHostname));
                    this.UpdateResultAndState();
                    return this.Errors;
                }

                // The IP address is passed only when NetworkBindToIP is set; otherwise null is
                // passed. The root uses pool "jalnelin_ws", which CreateApplicationPool must
                // create first.
                IISHelper.CreateWebsite(InstallerData.IIS_WS_WEBSITE_NAME, InstallerData.IIS_WS_WEBSITE_PATH, InstallerData.IIS_WS_APPLICATION_POOL_NAME, certificate.GetCertHash(), InstallerData.Instance.NetworkBindToIP ? InstallerData.Instance.NetworkIPAddress : null);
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

            this.Errors.Clear();

            try
            {
                // The site is removed by the same name used in ExecuteAction.
                IISHelper.RemoveWebsite(InstallerData.IIS_WS_WEBSITE_NAME);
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
