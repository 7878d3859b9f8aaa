/*
 * Validation error used for exceptions and failed operations; its Solution text refers the user to
 * support.
 */
namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors
{
    using System;
    using ELLEDEX.Monitor.Installer.Types.Abstract;

    class CriticalError: InstallerValidationError
    {
        public CriticalError(Type source, string message) : base(source, message, false)
        {
            
        }

        public override string Solution => "Critical errors usually are bound to internal exceptions, for more information please contact our support team.";
    }
}
