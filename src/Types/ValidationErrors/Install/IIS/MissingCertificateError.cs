/*
 * Install-time error for a certificate that passed the requirement checks but was not found during
 * installation. Its fixed Solution text asks the user to contact support.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.IIS
{
    class MissingCertificateError : InstallerValidationError
    {
        public MissingCertificateError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "Certificate passed the requirement checks but could not be found at the installation process, if you think this is a bug please contact support.";
            }
        }
    }
}
