/*
 * Requirement warning for an enabled SSL 2.0 protocol. Its constructor attaches one registry
 * repair that writes Enabled = 0 under the server-side SSL 2.0 key.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class SSL2ProtocolIsEnabledWarning : InstallerValidationError
    {
        public SSL2ProtocolIsEnabledWarning(Type source, String message)
            : base(source, message, true)
        {
            Dictionary<String, Object> properties = new Dictionary<string, object>
            {
                { "ChangeType", RegistryChangeType.Add },
                { "ValueName", "Enabled" },
                { "Value", 0 },
                { "Path", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 2.0\Server" }
            };

            // Only the server subkey is changed here. The description takes Path from the same
            // dictionary, and RegistryChange hands SetValue the text "0".
            RepairActions.Add(new RegistryRepair(new List<RegistryChange>() { new RegistryChange(String.Format("Create a RegistryValue at: {0} with name Enabled and value 0", properties["Path"])
                , properties) }));
        }
    }
}
