/*
 * Validates the license input when a full license rather than a trial is selected: the product key
 * must be exactly 29 characters long and the license file must have content.
 */
namespace ELLEDEX.Monitor.Installer.Requirements.Checks
{
    using System.Collections.Generic;

    using ELLEDEX.Monitor.Installer.Helpers;
    using ELLEDEX.Monitor.Installer.Requirements.Abstract;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Abstract;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.License;

    internal class LicenseChecks 
        : RequirementCheck
    {
        public LicenseChecks() 
            : base("License Checks")
        {
        }

        public override List<InstallerValidationError> ExecuteCheck()
        {
            State = StatusStates.InProgress;

            // With a trial license neither test runs and no errors are added.
            if (!InstallerData.Instance.UseTrialLicense)
            {
                if (InstallerData.Instance.ProductKey.Length != 29)
                {
                    Errors.Add(new BadProductKey(GetType(), "Product Key is invalid!"));
                }

                // There is no catch in this method, so if either test throws, the exception leaves
                // ExecuteCheck and the state update below is not reached.
                if (IOOperations.Read(InstallerData.Instance.LicenseFile).Length == 0)
                {
                    Errors.Add(new BadLicenseFile(GetType(), "License file is invalid!"));
                }
            }

            UpdateResultAndState();

            return Errors;
        }
    }
}
