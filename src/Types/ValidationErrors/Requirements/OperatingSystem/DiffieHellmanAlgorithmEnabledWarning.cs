/*
 * Requirement warning for an enabled Diffie-Hellman key exchange. Its constructor attaches one
 * registry repair that writes Enabled = 0 under the SCHANNEL Diffie-Hellman key.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class DiffieHellmanAlgorithmEnabledWarning : InstallerValidationError
    {
        public DiffieHellmanAlgorithmEnabledWarning(Type source, String message)
            : base(source, message, true)
        {
            Dictionary<String, Object> properties = new Dictionary<string, object>
            {
                { "ChangeType", RegistryChangeType.Add },
                { "ValueName", "Enabled" },
                { "Value", 0 },
                { "Path", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\KeyExchangeAlgorithms\Diffie-Hellman" }
            };

            // Value is the boxed int 0, but RegistryChange passes it through ToString, so SetValue
            // receives "0". The description reads Path from the same dictionary, so the two cannot
            // drift apart.
            RepairActions.Add(new RegistryRepair(new List<RegistryChange>() { new RegistryChange(String.Format("Create a RegistryValue at: {0} with name Enabled and value 0", properties["Path"])
                , properties) }));
        }
    }
}
