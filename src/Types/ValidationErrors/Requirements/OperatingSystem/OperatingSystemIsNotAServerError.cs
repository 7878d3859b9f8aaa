/*
 * Requirement error for an operating system that is not a server edition. Its fixed Solution says
 * a Windows Server edition must be installed.
 */
using System;

using System.Management;
using System.Runtime.InteropServices;


using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class OperatingSystemIsNotAServerError : InstallerValidationError
    {
        public OperatingSystemIsNotAServerError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "In order to have a server operating system you need to install a Microsoft(r) Windows(r) Server edition operating system";
            }
        }
    }
}
