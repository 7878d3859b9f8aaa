/*
 * Requirement error for an operating system that is not 64-bit. Its fixed Solution says the system
 * must be reinstalled with the x64 version chosen.
 */
using System;

using System.Management;
using System.Runtime.InteropServices;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class OperatingSystemIsNot64BitError : InstallerValidationError
    {
        public OperatingSystemIsNot64BitError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "In order to have a 64-bit operating system you will have to reinstall it and at the version selection screen make sure you select the x64 version.";
            }
        }
    }
}
