/*
 * Install-time error for a missing archive file. Its fixed Solution text gives no remedy beyond
 * contacting support if the user suspects a bug.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.OperatingSystem
{
    class ArchiveFileIsMissingError : InstallerValidationError
    {
        public ArchiveFileIsMissingError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "Archive file could not be found. If you feel that this is a bug please contact support.";
            }
        }
    }
}
