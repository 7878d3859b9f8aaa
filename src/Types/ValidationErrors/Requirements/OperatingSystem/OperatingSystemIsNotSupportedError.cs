/*
 * Requirement error for an unsupported operating system. Its fixed Solution refers the user to the
 * published minimum requirements and to support.
 */
using System;

using System.Management;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class OperatingSystemIsNotSupportedError : InstallerValidationError
    {
        public OperatingSystemIsNotSupportedError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "Consult the minimum requirements for the Jalnelin Server at https://www.vendor.example/enterprise/evaluation. If you think this is a false positive alert contact support@vendor.example.";
            }
        }
    }
}
