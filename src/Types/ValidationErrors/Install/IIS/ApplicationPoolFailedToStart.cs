/*
 * Install-time error for an application pool that did not start; it passes true as the base's
 * third argument.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.IIS
{
    class ApplicationPoolFailedToStart : InstallerValidationError
    {
        public ApplicationPoolFailedToStart(Type source, String message) : base(source, message, true) { }
    }
}
