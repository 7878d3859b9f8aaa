/*
 * Install-time error for a missing configuration file. Its fixed Solution text blames user
 * interference during installation and refers false positives to support.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.OperatingSystem
{
    class ConfigurationFileIsMissingError : InstallerValidationError
    {
        public ConfigurationFileIsMissingError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "A configuration file can be missing only if a user has interfered with the installation process. If you feel this is a false positive contact support.";
            }
        }
    }
}
