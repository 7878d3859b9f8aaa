/*
 * Validation error for a machine where the DES 56/56 Schannel cipher is enabled. It passes true to
 * the base, where the other errors pass false, and carries one registry repair.
 */
namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    using System;
    using ELLEDEX.Monitor.Installer.Types.Abstract;
    using ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry;
    using ELLEDEX.Monitor.Installer.Types.RepairActions;
    using System.Collections.Generic;

    class DES5656CipherIsEnabledWarning : InstallerValidationError
    {
        public DES5656CipherIsEnabledWarning(Type source, string message) : base(source, message, true)
        {
            // The repair writes Enabled = 0 under the cipher's SCHANNEL key, which turns the
            // cipher off. These keys are the argument names handed to RegistryChange.
            var arguments = new Dictionary<string, object>
            {
                { "ChangeType", RegistryChangeType.Add },
                { "ValueName", "Enabled" },
                { "Value", 0},
                { "Path",
                "SYSTEM\\CurrentControlSet\\Control\\SecurityProviders\\SCHANNEL\\Ciphers\\DES 56/56"
                    }
            };

            RepairActions.Add(new RegistryRepair(new List<RegistryChange>
            {
                new RegistryChange($"Create a RegistryValue at: {arguments["Path"]} with name Enabled and value 0",arguments)
            }));
        }
    }
}
