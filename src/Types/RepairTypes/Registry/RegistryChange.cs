/*
 * Applies one registry repair step described by a property bag. ChangeType chooses between setting
 * and removing a value, while ValueName, Path and, for Add, Value name the target. ToString
 * renders the same entries for display.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Helpers;

namespace ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry
{
    class RegistryChange : SystemChange
    {
        public RegistryChange(String description, Dictionary<String, Object> properties) : base(description, properties) { }

        public override void ExecuteChange()
        {
            switch((RegistryChangeType)Properties["ChangeType"])
            {
                case RegistryChangeType.Add :
                {
                    // Value goes through ToString, so an int 0 supplied by a caller reaches
                    // SetValue as the text "0".
                    RegistryHelper.SetValue(Properties["ValueName"].ToString(),
                                            Properties["Value"].ToString(),
                                            Properties["Path"].ToString());

                    break;
                }

                case RegistryChangeType.Remove :
                {
                    // Remove reads only ValueName and Path, so a Remove change needs no Value
                    // entry.
                    RegistryHelper.RemoveValue(Properties["ValueName"].ToString(), Properties["Path"].ToString());

                    break;
                }
            }
        }

        public override String ToString()
        {
            // A Remove change without a Value entry shows an empty value.
            return String.Format("Registry Change: {0}: Value '{1}' to: {2} with value: {3}.", Properties["ChangeType"], Properties["ValueName"], Properties["Path"], Properties.ContainsKey("Value") ? Properties["Value"] : null);
        }
    }
}
