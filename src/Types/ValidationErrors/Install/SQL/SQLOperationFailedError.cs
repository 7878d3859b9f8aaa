/*
 * Install-time error for a failed SQL operation. Its fixed Solution text blames user interference
 * during installation and refers false positives to support.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.SQL
{
    class SQLOperationFailedError : InstallerValidationError
    {
        public SQLOperationFailedError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "SQL Operation errors can occur only if a user interfered during the installation process. If you consider this is a false positive contact support.";
            }
        }
    }
}
