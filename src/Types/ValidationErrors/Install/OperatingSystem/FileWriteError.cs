/*
 * Install-time error for a failed file write. Its fixed Solution text names I/O or permission
 * problems as the causes and refers false positives to support.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.OperatingSystem
{
    class FileWriteError : InstallerValidationError
    {
        public FileWriteError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "File write errors can only occur when there is an I/O problem or permission issues. If you believe this is a false positive contact support.";
            }
        }
    }
}
