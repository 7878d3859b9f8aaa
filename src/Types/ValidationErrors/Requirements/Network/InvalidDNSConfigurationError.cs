/*
 * Requirement error about DNS configuration that passes true to the base. Its Solution tells the
 * user which DNS record to change and what value to give it.
 */
using System;

using System.Net.NetworkInformation;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairActions;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.Network
{
    class InvalidDNSConfigurationError : InstallerValidationError
    {
        public InvalidDNSConfigurationError(Type source, String message) : base(source, message, true) { }

        public override string Solution
        {
            get
            {
                // Both values are read from InstallerData.Instance on each access, so later edits
                // to the network settings appear here.
                return string.Format("Change the DNS Record '{0}' value to: {1}", InstallerData.Instance.NetworkHostname, InstallerData.Instance.NetworkIPAddress);
            }
        }
    }
}
