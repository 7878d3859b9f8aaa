namespace ELLEDEX.Monitor.Installer.Parameters
{
    using System;

    /// <summary>Represents decorator class for marker class <see cref="ParameterList"/>.<see cref="ParameterHelper"/> use it to describe/register command line parameters.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    internal class Parameter : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="Parameter"/> class.</summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="description">Parameter description.</param>
        public Parameter(string name, string description)
        {
            // This overload leaves Parameters null. A two-argument attribute resolves here, not to
            // the params overload.
            this.Name = name;
            this.Description = description;
        }

        /// <summary>Initializes a new instance of the <see cref="Parameter"/> class with name of expected values.</summary>
        /// <param name="name">parameter name.</param>
        /// <param name="description">Parameter description.</param>
        /// <param name="parameters">Parameters expected values.</param>
        public Parameter(string name, string description, params string[] parameters)
        {
            // With this overload Parameters is never null. It is empty when no value names are
            // given.
            this.Name = name;
            this.Description = description;
            // These names go into the help descriptor next to the handler's own parameter names.
            // Parsing never uses them.
            this.Parameters = parameters;
        }

        /// <summary>Gets or sets parameter name.</summary>
        public string Name { get; private set; }

        /// <summary>Gets or sets parameter description.</summary>
        public string Description { get; private set; }

        /// <summary>Gets or sets parameter parameters.</summary>
        public string[] Parameters { get; private set; }
    }
}
