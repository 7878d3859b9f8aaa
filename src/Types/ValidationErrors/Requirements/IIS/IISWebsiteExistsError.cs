/*
 * Requirement error for the case where the installer's own website already exists in IIS. Its
 * constructor attaches one repair that removes the site named by
 * InstallerData.IIS_WS_WEBSITE_NAME.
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
    class IISWebsiteExistsError : InstallerValidationError
    {
        public IISWebsiteExistsError(Type source, String message) : base(source, message, false) 
        {
            Dictionary<String, Object> properties = new Dictionary<String, Object>();

            properties["ChangeType"] = IISChangeType.RemoveWebsite;
            properties["Value"] = InstallerData.IIS_WS_WEBSITE_NAME;

            // The description is formatted from the same constant as Value, so the site named to
            // the user is always the one IISChange removes.
            RepairActions.Add(new IISRepair(new List<IISChange>() { new IISChange(String.Format("Delete '{0}' website from IIS.", InstallerData.IIS_WS_WEBSITE_NAME), properties) }));
        }
    }
}
