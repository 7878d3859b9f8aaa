/*
 * Requirement warning for an enabled SSL 3.0 protocol. Its constructor attaches one registry
 * repair holding two changes, one for the server key and one for the client key.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class SSL3ProtocolIsEnabledWarning : InstallerValidationError
    {
        public SSL3ProtocolIsEnabledWarning(Type source, String message)
            : base(source, message, true)
        {
            Dictionary<String, Object> properties1 = new Dictionary<string, object>
            {
                { "ChangeType", RegistryChangeType.Add },
                { "ValueName", "Enabled" },
                { "Value", 0 },
                { "Path", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 3.0\Server" }
            };

            // The client side writes DisabledByDefault = 1 rather than Enabled = 0, so a second
            // property bag is needed to carry the different name, value and path.
            Dictionary<String, Object> properties2 = new Dictionary<string, object>
            {
                { "ChangeType", RegistryChangeType.Add },
                { "ValueName", "DisabledByDefault" },
                { "Value", 1 },
                { "Path", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 3.0\Client" }
            };

            // Both changes sit in one RegistryRepair, listed server first and client second. Each
            // description states the name and value its own change writes, and each Value reaches
            // SetValue as text ("0" and "1").
            RepairActions.Add(new RegistryRepair(new List<RegistryChange>() { new RegistryChange(String.Format("Create a RegistryValue at: {0} with name Enabled and value 0", properties1["Path"]), properties1), 
                                                                              new RegistryChange(String.Format("Create a RegistryValue at: {0} with name DisabledByDefault and value 1", properties2["Path"]), properties2) }));
        }
    }
}
