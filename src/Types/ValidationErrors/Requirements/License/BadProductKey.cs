/*
 * Requirement error for a product key that is not accepted; it passes false to the base and adds
 * no overrides.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.License
{
    class BadProductKey : InstallerValidationError
    {
        public BadProductKey(Type source, String message) : base(source, message, false) { }
    }
}
