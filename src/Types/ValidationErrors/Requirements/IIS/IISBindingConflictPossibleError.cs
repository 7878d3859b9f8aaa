/*
 * Requirement error for a possible HTTPS binding conflict. Its constructor builds one
 * ClearWebsiteBinding repair whose target depends on whether InstallerData.Instance is set to bind
 * to a specific IP address.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairTypes;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.IIS;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.IIS
{
    class IISBindingConflictPossibleError : InstallerValidationError
    {
        public IISBindingConflictPossibleError(Type source, String message) : base(source, message, false) 
        {
            Dictionary<String, Object> properties = new Dictionary<String, Object>();
            String description;

            properties["ChangeType"] = IISChangeType.ClearWebsiteBinding;

            if (InstallerData.Instance.NetworkBindToIP)
            {
                properties["Value"] = InstallerData.Instance.NetworkIPAddress + ":443:";
                
                // The description is only shown to the user. When the change runs, only Value
                // reaches IISHelper.ClearBindingFromAllWebsites.
                description = @"Clears HTTPS bindings on: " + InstallerData.Instance.NetworkIPAddress + @":443 on all websites. If a website would remain with no binding after the clear procedure a new *:9090 HTTP binding will be added. Warning: This will stop any websites that matches the clear criteria.";
            }
            else
            {
                properties["Value"] = "*:443:";
                description = @"Clears HTTPS bindings on: *:443 on all websites. If a website would remain with no binding after the clear procedure a new *:9090 HTTP binding will be added. Warning: This will stop any websites that matches the clear criteria.";
            }

            RepairActions.Add(new IISRepair(new List<IISChange>() { new IISChange(description, properties) }));
        }
    }
}
