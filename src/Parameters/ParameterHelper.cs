namespace ELLEDEX.Monitor.Installer.Parameters
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Enums;

    /// <summary>Provides methods for comand line parameters validation/handling.</summary>
    internal static class ParameterHelper
    {
        /// <summary>Registered commands.</summary>
        private static readonly Dictionary<string, MethodInfo> Parameters;

        /// <summary>Registered help descriptors.</summary>
        private static readonly Dictionary<string, ParameterDescriptor> Descriptors;

        /// <summary>Initializes static members of the <see cref="ParameterHelper"/> class.</summary>
        static ParameterHelper()
        {
            Parameters = new Dictionary<string, MethodInfo>();
            Descriptors = new Dictionary<string, ParameterDescriptor>();
            // Registration runs once, on first use of the class. A duplicate name makes
            // Dictionary.Add throw, which surfaces as a TypeInitializationException.
            RegisterParameters();
        }

        /// <summary>Processes command line parameters.</summary>
        /// <param name="args">Command line parameters.</param>
        public static void ParseParameters(IEnumerable<string> args)
        {
            // The level is set before the header is logged.
            Logger.Instance.Level = LogLevel.Information;
            Logger.Instance.LogInformation("Parameter List:", EventCode.ParameterInformation);

            // Handlers run as each argument is parsed. A later bad argument throws after earlier
            // handlers have already taken effect.
            foreach (string arg in args)
            {
                ParseParameter(arg);
            }
        }

        /// <summary>Registers command line parameters and help descriptors.</summary>
        private static void RegisterParameters()
        {
            // GetMethods returns only public methods. Handlers are invoked with a null target, so
            // they must be static.
            foreach (var method in typeof(ParameterList).GetMethods())
            {
                var descriptors = Attribute.GetCustomAttributes(method, typeof(Parameter), false) as Parameter[];
                if (descriptors == null || descriptors.Length == 0)
                {
                    continue;
                }

                var parameters = method.GetParameters();
                // Each attribute registers the same method under its own name, so one handler can
                // have several names.
                foreach (var descriptor in descriptors)
                {
                    var parseParameters = parameters.Select(p => p.Name).ToArray();
                    var descriptorItem = new ParameterDescriptor(descriptor.Name, descriptor.Description, parseParameters, descriptor.Parameters);

                    Parameters.Add(descriptor.Name, method);
                    Descriptors.Add(descriptor.Name, descriptorItem);
                }
            }
        }

        /// <summary>Gets the usage of a registered command line parameter.</summary>
        /// <param name="name">Parameter name.</param>
        internal static string GetUsage(string name)
        {
            ParameterDescriptor descriptor;
            return Descriptors.TryGetValue(name, out descriptor) ? descriptor.Usage : "Unknown parameter.";
        }

        /// <summary>Gets the usage of every registered command line parameter, one line each.</summary>
        internal static string GetUsages()
        {
            return string.Join(Environment.NewLine, Descriptors.Values.Select(descriptor => descriptor.Usage));
        }

        /// <summary>Processes single command line parameter.</summary>
        /// <param name="parameter">Command line parameter.</param>
        private static void ParseParameter(string parameter)
        {
            // A null argument is skipped, not reported.
            if (parameter == null)
            {
                return;
            }

            // The split is on every '='. For example, "port=8080" gives ["port", "8080"]. A value
            // cannot contain '=' because it would count as an extra argument.
            string[] operation = parameter.Split('=');

            // check if we know this command
            if (!Parameters.ContainsKey(operation[0]))
            {
                // Name lookup is case-sensitive. The first unknown name stops all remaining
                // arguments.
                throw new ArgumentException("Unknown parameter.");
            }

            // get command handler
            MethodInfo handler = Parameters[operation[0]];

            // check command syntax
            if (operation.Length - 1 != handler.GetParameters().Length)
            {
                // The "help" handler of ParameterList writes the usage of the option first. For
                // example, "port" given to a one-value handler has 0 values where 1 is expected.
                Parameters[ParameterList.HELP].Invoke(null, new object[] { operation[0] });
                throw new SyntaxErrorException("Incorrent parameter syntax.");
            }

            // no command required
            if (operation.Length == 1)
            {
                // Handlers without parameters run only when no '=' is present.
                handler.Invoke(null, null);
                return;
            }

            // convert command to expected type
            List<object> values = new List<object>();
            for (int iter = 1; iter < operation.Length; iter++)
            {
                // Convert.ChangeType uses the current culture and throws when a value cannot be
                // converted. For example, "8080" becomes int 8080 for an int parameter.
                values.Add(Convert.ChangeType(operation[iter], handler.GetParameters()[iter - 1].ParameterType));
            }

            // execute command handler
            handler.Invoke(null, values.ToArray());
        }
    }
}
