/*
 * Requirement error for a pending restart. Its constructor attaches one operating system repair
 * that restarts the machine when it is executed.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.OperatingSystem;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class PendingRestartError : InstallerValidationError
    {
        public PendingRestartError(Type source, String message) : base(source, message, false) 
        {
            // Only ChangeType is set, because OperatingSystemChange reads no other entry for a
            // restart.
            Dictionary<String, Object> properties = new Dictionary<string,object>
            {
                { "ChangeType", OperatingSystemChangeType.Restart }
            };

            RepairActions.Add(new OperatingSystemRepair(new List<OperatingSystemChange>() { new OperatingSystemChange("Restart the operating system.", properties) }));
        }
    }
}
