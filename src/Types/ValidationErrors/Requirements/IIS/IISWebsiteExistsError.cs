using System;
using System.Collections.Generic;
using System.Linq;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairTypes;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.IIS;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.IIS
{
    class IISWebsiteExistsError : InstallerValidationError
    {
        public IISWebsiteExistsError(Type source, String message) : base(source, message, false) 
        {
            Dictionary<String, Object> properties = new Dictionary<String, Object>();

            properties["ChangeType"] = IISChangeType.RemoveWebsite;
            // The site name is a literal repeated in the description; both must change together.
            properties["Value"] = "jalnelin";

            RepairActions.Add(new IISRepair(new List<IISChange>() { new IISChange(String.Format("Delete '{0}' website from IIS.", "jalnelin"), properties) }));
        }
    }
}
