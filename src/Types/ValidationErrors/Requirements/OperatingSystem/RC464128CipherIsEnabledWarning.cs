/*
 * Requirement warning for an enabled RC4 64/128 cipher. Its constructor attaches one registry
 * repair that writes Enabled = 0 under that SCHANNEL cipher key.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class RC464128CipherIsEnabledWarning : InstallerValidationError
    {
        public RC464128CipherIsEnabledWarning(Type source, String message)
            : base(source, message, true)
        {
            Dictionary<String, Object> properties = new Dictionary<string, object>
            {
                { "ChangeType", RegistryChangeType.Add },
                { "ValueName", "Enabled" },
                { "Value", 0 },
                { "Path", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\RC4 64/128" }
            };

            // The description reads Path from this dictionary, so both stay in step.
            // RegistryChange passes Value through ToString, turning 0 into "0".
            RepairActions.Add(new RegistryRepair(new List<RegistryChange>() { new RegistryChange(String.Format("Create a RegistryValue at: {0} with name Enabled and value 0", properties["Path"])
                , properties) }));
        }
    }
}
