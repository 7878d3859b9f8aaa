/*
 * Install-time error for a service that could not be installed; it passes false to the base and
 * adds no overrides.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.Service
{
    class ServiceFailedToInstall : InstallerValidationError
    {
        public ServiceFailedToInstall(Type source, String message) : base(source, message, false) { }
    }
}
