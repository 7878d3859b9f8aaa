/*
 * Requirement error for a hosting folder that already exists. Its Solution tells the user to
 * delete the folder at InstallerData.INSTALL_DIR, read each time the text is requested.
 */
using System;


using ELLEDEX.Monitor.Installer.Types.Abstract;

using ELLEDEX.Monitor.Installer.Helpers;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class HostingFolderExistsError : InstallerValidationError
    {
        public HostingFolderExistsError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "Delete Hosting folder located at: " + InstallerData.INSTALL_DIR;
            }
        }
    }
}
