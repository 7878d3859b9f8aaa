// Stand-in for System.Management.Automation (Windows PowerShell with the servermanager module).
// A pipeline runs Get-WindowsFeature and Add-WindowsFeature over the feature catalogue of the
// emulated host, features.tsv in HOST_STANDIN_DIR: "id<TAB>name<TAB>display name<TAB>state",
// with the state Installed, Available or Removed (no installation source, so adding fails).
namespace System.Management.Automation
{
    using System.Collections.Generic;
    using System.Linq;

    public class PSObject
    {
        private readonly object baseObject;

        public PSObject(object obj)
        {
            baseObject = obj;
            Properties = new PSMemberInfoCollection<PSPropertyInfo>();
        }

        public PSMemberInfoCollection<PSPropertyInfo> Properties { get; private set; }

        public override string ToString()
        {
            return baseObject != null ? baseObject.ToString() : string.Join("; ", Properties.Select(p => p.Name + "=" + p.Value));
        }
    }

    public class PSPropertyInfo
    {
        public PSPropertyInfo(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }

    public class PSMemberInfoCollection<T> : List<T> where T : PSPropertyInfo
    {
        public T this[string name]
        {
            get { return this.FirstOrDefault(member => string.Equals(member.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class CommandNotFoundException : Exception
    {
        public CommandNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using HostStandIn;

    public enum RunspaceState
    {
        BeforeOpen,
        Opened,
        Closed
    }

    public class RunspaceStateInfo
    {
        internal RunspaceStateInfo(RunspaceState state)
        {
            State = state;
        }

        public RunspaceState State { get; private set; }
    }

    public class InitialSessionState
    {
        internal readonly List<string> Modules = new List<string>();

        public static InitialSessionState CreateDefault()
        {
            return new InitialSessionState();
        }

        public void ImportPSModule(string[] name)
        {
            Modules.AddRange(name);
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(InitialSessionState initialSessionState)
        {
            return new Runspace(initialSessionState);
        }
    }

    public class Runspace : IDisposable
    {
        internal readonly InitialSessionState SessionState;

        internal Runspace(InitialSessionState sessionState)
        {
            SessionState = sessionState;
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.BeforeOpen);
        }

        public RunspaceStateInfo RunspaceStateInfo { get; private set; }

        public void Open()
        {
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Opened);
        }

        public void Close()
        {
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Closed);
        }

        public Pipeline CreatePipeline()
        {
            return new Pipeline(this);
        }

        public void Dispose()
        {
        }
    }

    public class Command
    {
        public Command(string command)
        {
            CommandText = command;
            Parameters = new CommandParameterCollection();
        }

        public string CommandText { get; private set; }

        public CommandParameterCollection Parameters { get; private set; }
    }

    public class CommandParameterCollection : Collection<KeyValuePair<string, object>>
    {
        public void Add(string name, object value)
        {
            Add(new KeyValuePair<string, object>(name, value));
        }
    }

    public class Pipeline : IDisposable
    {
        private const string FeaturesFile = "features.tsv";
        private readonly Runspace runspace;

        internal Pipeline(Runspace runspace)
        {
            this.runspace = runspace;
            Commands = new List<Command>();
        }

        public List<Command> Commands { get; private set; }

        public Collection<PSObject> Invoke()
        {
            var output = new Collection<PSObject>();
            foreach (var command in Commands)
            {
                // Each command runs on its own and its output is only collected, not piped into
                // the next command as a PowerShell pipeline would do.
                foreach (var result in Run(command))
                {
                    output.Add(result);
                }
            }
            return output;
        }

        private IEnumerable<PSObject> Run(Command command)
        {
            var serverManager = runspace.SessionState.Modules.Contains("servermanager", StringComparer.OrdinalIgnoreCase);
            // Without the servermanager module imported, and for any cmdlet besides these three,
            // the command is reported as not found, whereas real PowerShell runs any installed
            // cmdlet.
            switch (serverManager ? command.CommandText.ToLowerInvariant() : "")
            {
                case "get-windowsfeature":
                    return HostState.ReadTable(FeaturesFile).Select(row => Output(
                        "Name", row[1], "DisplayName", row[2], "Installed", row[3] == "Installed", "InstallState", row[3]));
                case "add-windowsfeature":
                case "install-windowsfeature":
                    // Every parameter's value is taken as a feature name, whatever the parameter
                    // is called, unlike the real cmdlet, which binds arguments by parameter name.
                    return command.Parameters.Select(parameter => AddFeature(Convert.ToString(parameter.Value))).ToList();
                default:
                    throw new CommandNotFoundException("The term '" + command.CommandText + "' is not recognized as the name of a cmdlet, function, script file, or operable program.");
            }
        }

        private static PSObject AddFeature(string name)
        {
            var rows = HostState.ReadTable(FeaturesFile);
            var row = rows.FirstOrDefault(r => string.Equals(r[1], name, StringComparison.OrdinalIgnoreCase));
            if (row == null)
            {
                throw new ArgumentException("ArgumentNotValid: The role, role service, or feature name is not valid: '" + name + "'. The name was not found.");
            }

            // A removed feature has no installation source on this host, so it cannot be added.
            var success = row[3] != "Removed";
            if (success && row[3] != "Installed")
            {
                row[3] = "Installed";
                HostState.WriteTable(FeaturesFile, rows);
            }
            return Output("Success", success, "RestartNeeded", "No", "ExitCode", success ? "Success" : "Failed", "FeatureResult", row[2]);
        }

        private static PSObject Output(params object[] namesAndValues)
        {
            var result = new PSObject(null);
            for (var i = 0; i < namesAndValues.Length; i += 2)
            {
                result.Properties.Add(new PSPropertyInfo((string) namesAndValues[i], namesAndValues[i + 1]));
            }
            return result;
        }

        public void Dispose()
        {
        }
    }
}
