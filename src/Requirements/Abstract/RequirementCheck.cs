/*
 * Base for each installer requirement check: a named, bindable item whose ExecuteCheck runs the
 * check and returns the validation errors it found.
 */
namespace ELLEDEX.Monitor.Installer.Requirements.Abstract
{
    using System.Collections.Generic;

    using ELLEDEX.Monitor.Installer.Types.Abstract;

    internal abstract class RequirementCheck 
        : BindableObject
    {
        protected RequirementCheck(string description)
            : base(description)
        {
        }

        public abstract List<InstallerValidationError> ExecuteCheck();
    }
}
