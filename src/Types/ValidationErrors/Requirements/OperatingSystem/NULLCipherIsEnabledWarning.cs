/*
 * Requirement warning for an enabled NULL cipher. Its constructor attaches one registry repair
 * that writes Enabled = 0 under the SCHANNEL NULL cipher key.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class NULLCipherIsEnabledWarning : InstallerValidationError
    {
        public NULLCipherIsEnabledWarning(Type source, String message)
            : base(source, message, true)
        {
            Dictionary<String, Object> properties = new Dictionary<string, object>
            {
                { "ChangeType", RegistryChangeType.Add },
                { "ValueName", "Enabled" },
                { "Value", 0 },
                { "Path", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\NULL" }
            };

            // The description is formatted from properties["Path"], so the text matches the key
            // written. RegistryChange passes Value through ToString, so the 0 reaches SetValue as
            // "0".
            RepairActions.Add(new RegistryRepair(new List<RegistryChange>() { new RegistryChange(String.Format("Create a RegistryValue at: {0} with name Enabled and value 0", properties["Path"])
                , properties) }));
        }
    }
}
