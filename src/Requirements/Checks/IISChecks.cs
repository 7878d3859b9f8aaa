/*
 * Looks for clashes with an existing IIS installation: a conflicting HTTPS binding, and the
 * product website, the default website or the product application pool already existing. Each
 * finding adds its own error, and a machine without IIS passes with no errors.
 */
namespace ELLEDEX.Monitor.Installer.Requirements.Checks
{
    using System;
    using System.Collections.Generic;

    using ELLEDEX.Monitor.Installer.Helpers;
    using ELLEDEX.Monitor.Installer.Requirements.Abstract;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Abstract;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.IIS;

    internal class IISChecks 
        : RequirementCheck
    {
        public IISChecks() 
            : base("IIS Checks")
        {
        }

        public override List<InstallerValidationError> ExecuteCheck()
        {
            try 
            {
                State = StatusStates.InProgress;
                Errors.Clear();

                // Without IIS none of these tests apply, so the error list stays empty.
                if (IISHelper.IsInstalled())
                {
                    // The configured IP is passed only when the installer binds to a specific IP;
                    // otherwise null is passed.
                    if (IISHelper.ConflictPossible(InstallerData.Instance.NetworkBindToIP ? InstallerData.Instance.NetworkIPAddress : null))
                        Errors.Add(new IISBindingConflictPossibleError(GetType(), string.Format("There is a website in the IIS Server that has a conflicting binding HTTPS 443 on {0}", InstallerData.Instance.NetworkIPAddress)));

                    // The four tests are independent, so one run can report several errors.
                    if (IISHelper.WebsiteExists(InstallerData.IIS_WS_WEBSITE_NAME))
                        Errors.Add(new IISWebsiteExistsError(GetType(), string.Format("{0} Website already exists in the IIS Server.", InstallerData.IIS_WS_WEBSITE_NAME)));

                    if (IISHelper.WebsiteExists(InstallerData.DEFAULT_WEBSITE_NAME))
                        Errors.Add(new IISDefaultWebSiteExists(GetType(), "Default website exists in the IIS Server."));

                    if (IISHelper.ApplicationPoolExists(InstallerData.IIS_WS_APPLICATION_POOL_NAME))
                        Errors.Add(new IISApplicationPoolExistsError(GetType(), string.Format("{0} Application Pool already exists in the IIS Server", InstallerData.IIS_WS_APPLICATION_POOL_NAME)));
                }
            }
            catch (Exception ex)
            {
                // An exception from any helper skips the remaining tests and is reported as one
                // critical error carrying the exception message.
                Errors.Add(new CriticalError(GetType(), ex.Message));
            }

            UpdateResultAndState();

            return Errors;
        }
    }
}
