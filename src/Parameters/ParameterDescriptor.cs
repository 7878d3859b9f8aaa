namespace ELLEDEX.Monitor.Installer.Parameters
{
    using System.Linq;

    /// <summary>Describes one registered command line parameter for the help text.</summary>
    internal class ParameterDescriptor
    {
        /// <summary>Initializes a new instance of the <see cref="ParameterDescriptor"/> class.</summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="description">Parameter description.</param>
        /// <param name="parseParameters">Names of the handler's own parameters.</param>
        /// <param name="parameters">Names of the expected values, as given in the attribute.</param>
        public ParameterDescriptor(string name, string description, string[] parseParameters, string[] parameters)
        {
            this.Name = name;
            this.Description = description;
            this.ParseParameters = parseParameters;
            this.Parameters = parameters;
        }

        /// <summary>Gets parameter name.</summary>
        public string Name { get; private set; }

        /// <summary>Gets parameter description.</summary>
        public string Description { get; private set; }

        /// <summary>Gets the names of the handler's own parameters.</summary>
        public string[] ParseParameters { get; private set; }

        /// <summary>Gets the names of the expected values; null when the attribute gave none.</summary>
        public string[] Parameters { get; private set; }

        /// <summary>Gets the usage line, such as "--log-level=&lt;New log level&gt;".</summary>
        public string Usage
        {
            get
            {
                var values = this.Parameters != null && this.Parameters.Length > 0 ? this.Parameters : this.ParseParameters;
                return this.Name + string.Concat(values.Select(value => "=<" + value + ">")) + "  " + this.Description;
            }
        }
    }
}
