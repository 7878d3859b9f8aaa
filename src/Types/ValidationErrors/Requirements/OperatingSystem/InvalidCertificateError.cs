/*
 * Requirement error for a certificate that fails validation. Its fixed Solution asks the user to
 * check that the local machine trusts the certificate and that it has not expired.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class InvalidCertificateError : InstallerValidationError
    {
        public InvalidCertificateError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                return "Check to see if your certificate is trusted by the local machine and is not expired.";
            }
        }
    }
}
