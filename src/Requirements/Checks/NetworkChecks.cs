/*
 * When the installer binds to a specific IP, confirms through NetworkHelper that the configured
 * hostname's DNS record matches the configured IP. Otherwise the check passes with no errors.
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
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.Network;

    internal class NetworkChecks 
        : RequirementCheck
    {
        public NetworkChecks() 
            : base("Network Checks")
        {
        }

        public override List<InstallerValidationError> ExecuteCheck()
        {
            State = StatusStates.InProgress;
            // Here the state change and clearing happen before the try, so the catch covers only
            // the DNS lookup.
            Errors.Clear();

            try
            {
                if (InstallerData.Instance.NetworkBindToIP)
                {
                    // A false result adds one error naming both the hostname and the IP; an
                    // exception from the lookup becomes a critical error instead.
                    if (!NetworkHelper.MatchDNSRecordWithIP(InstallerData.Instance.NetworkHostname, InstallerData.Instance.NetworkIPAddress, 2000))
                        Errors.Add(new InvalidDNSConfigurationError(GetType(), string.Format("DNS Record '{0}' does not point to the public address of this computer ({1}).", InstallerData.Instance.NetworkHostname, InstallerData.Instance.NetworkIPAddress)));
                }
            }
            catch (Exception ex)
            {
                Errors.Add(new CriticalError(GetType(), ex.Message));
            }

            UpdateResultAndState();

            return Errors;
        }
    }
}
