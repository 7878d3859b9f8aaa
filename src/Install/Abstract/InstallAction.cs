/*
 * Base for each install step: a described, bindable object whose subclasses run the step and undo
 * it, each returning a list of validation errors.
 */
using System.Collections.Generic;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;

namespace ELLEDEX.Monitor.Installer.Install.Abstract
{
    internal abstract class InstallAction : BindableObject
    {
        protected InstallAction(string description) : base(description) { }

        public abstract List<InstallerValidationError> ExecuteAction();
        public abstract List<InstallerValidationError> RollbackAction();
    }
}
