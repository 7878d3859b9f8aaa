/*
 * Holds one IIS repair step as a property bag and carries it out. ExecuteChange reads the
 * ChangeType entry to choose an IISHelper call, then passes the Value entry to that call as a
 * string.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Helpers;

namespace ELLEDEX.Monitor.Installer.Types.RepairTypes.IIS
{
    class IISChange : SystemChange
    {
        public IISChange(String description, Dictionary<String, Object> properties) : base(description, properties) { }

        public override void ExecuteChange()
        {
            // A ChangeType that matches none of the cases below is skipped, and the method returns
            // without doing anything.
            switch ((IISChangeType)Properties["ChangeType"])
            {
                case IISChangeType.RemoveWebsite:
                    {
                        IISHelper.RemoveWebsite(Properties["Value"].ToString());

                        break;
                    }

                case IISChangeType.RemoveApplicationPool:
                    {
                        IISHelper.RemoveApplicationPool(Properties["Value"].ToString());

                        break;
                    }

                case IISChangeType.ClearWebsiteBinding:
                    {
                        IISHelper.ClearBindingFromAllWebsites(Properties["Value"].ToString());

                        break;
                    }
            }
        }
    }
}
