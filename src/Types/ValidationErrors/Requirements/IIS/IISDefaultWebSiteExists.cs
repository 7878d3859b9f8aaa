/*
 * Requirement error for an existing default IIS website. Its constructor attaches one repair that
 * removes the site named by InstallerData.DEFAULT_WEBSITE_NAME.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairTypes;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.IIS;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.IIS
{
    class IISDefaultWebSiteExists : InstallerValidationError
    {
         public IISDefaultWebSiteExists(Type source, String message) : base(source, message, false) 
        {
            Dictionary<String, Object> properties = new Dictionary<String, Object>();

            properties["ChangeType"] = IISChangeType.RemoveWebsite;
            properties["Value"] = InstallerData.DEFAULT_WEBSITE_NAME;

            // The description spells the site name out in full instead of reading
            // DEFAULT_WEBSITE_NAME, so the two must be kept in step by hand if either is edited.
            RepairActions.Add(new IISRepair(new List<IISChange>() { new IISChange("Delete 'Default Web Site' website from IIS.", properties) }));
        }
    }
}
