/*
 * Base for one installer finding, carrying a message, source type, warning flag and the repair
 * actions that subclasses add. Solution and Fixable come from those actions and Repair runs them.
 * Equality and hashing use only Solution text and runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ELLEDEX.Monitor.Installer.Types.Abstract
{
    internal abstract class InstallerValidationError : IEquatable<InstallerValidationError>
    {
        private readonly string message;
        private readonly Type source;
        private readonly bool warning;

        protected InstallerValidationError(Type source, string message, bool warning = false)
        {
            this.source = source;
            this.message = message;
            this.warning = warning;
            this.RepairActions = new List<RepairAction>();
        }

        protected List<RepairAction> RepairActions { get; private set; }

        public virtual string Solution
        {
            // Joins each action's string form, each followed by a newline. With no actions this is
            // an empty string.
            get { return RepairActions.Aggregate("", (current, action) => current + (action + Environment.NewLine)); }
        }

        public virtual string Tag
        {
            get { return warning ? "[Warning] : " : "[Error] : "; }
        }

        public bool Equals(InstallerValidationError other)
        {
            if (ReferenceEquals(null, other)) return false;
            // This overload skips the runtime type check that Equals(object) and the operators
            // apply. Two errors with no repair actions both have Solution "", so they match.
            return ReferenceEquals(this, other) || Equals(Solution, other.Solution);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;

            return obj.GetType() == GetType() && Equals((InstallerValidationError) obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same Solution text that equality compares.
            return Solution != null ? Solution.GetHashCode() : 0;
        }

        public static bool operator ==(InstallerValidationError left, InstallerValidationError right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(InstallerValidationError left, InstallerValidationError right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Property that will be used if an error can be fixed by the Installer.
        /// </summary>
        public bool Fixable
        {
            get { return RepairActions.Count > 0; }
        }

        /// <summary>
        /// Property that will be used if the error is actually a warning instead of an error.
        /// </summary>
        public bool Warning
        {
            get { return warning; }
        }

        public string Message
        {
            get { return message; }
        }

        public Type Source
        {
            get { return source; }
        }

        /// <summary>
        /// Performs a solution to fix any errors, if possible.
        /// </summary>
        public bool Repair()
        {
            // All stops at the first Execute that returns false, so later actions do not run. With
            // no actions it returns true.
            return RepairActions.All(action => action.Execute());
        }
    }
}
