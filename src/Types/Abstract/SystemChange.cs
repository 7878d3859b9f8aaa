/*
 * A single system modification with a fixed description, which ToString returns, and a property
 * dictionary that subclasses reach through Properties.
 */
namespace ELLEDEX.Monitor.Installer.Types.Abstract
{
    using System.Collections.Generic;

    internal abstract class SystemChange
    {
        private readonly string description;
        private readonly Dictionary<string, object> properties;

        /// <summary>
        /// The dictionary reference is stored as given, not copied.
        /// </summary>
        protected SystemChange(string description, Dictionary<string, object> properties)
        {
            this.description = description;
            this.properties = properties;
        }

        protected Dictionary<string, object> Properties
        {
            get { return this.properties;}
        }

        public abstract void ExecuteChange();

        public override string ToString()
        {
            return this.description;
        }
    }
}
