// Stand-in for System.Management (WMI), which Mono does not implement. It answers the WQL
// queries the installer sends from the emulated host in HOST_STANDIN_DIR: Win32_OperatingSystem
// (Version and ProductType from os.conf, TotalVisibleMemorySize from /proc/meminfo) and
// Win32_ServerFeature (the installed rows of features.tsv).
namespace System.Management
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using HostStandIn;

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            // Only a single name = value condition is understood in WHERE, whereas WMI's WQL also
            // supports AND, OR, LIKE and other operators.
            var match = Regex.Match(query, @"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)(?:\s+WHERE\s+(\w+)\s*=\s*'?([^']*?)'?\s*)?$", RegexOptions.IgnoreCase);
            if (!match.Success) throw new ManagementException("Invalid query");

            var rows = ReadClass(match.Groups[2].Value);
            if (match.Groups[3].Success)
            {
                var key = match.Groups[3].Value;
                rows = rows.Where(row => row.ContainsKey(key) && string.Equals(Convert.ToString(row[key]), match.Groups[4].Value, StringComparison.OrdinalIgnoreCase)).ToList();
            }

            var names = match.Groups[1].Value.Split(',').Select(name => name.Trim()).ToList();
            return new ManagementObjectCollection(rows.Select(row => new ManagementObject(
                names.Contains("*") ? row : names.ToDictionary(name => name, name => row.ContainsKey(name) ? row[name] : null, StringComparer.OrdinalIgnoreCase))));
        }

        private static List<Dictionary<string, object>> ReadClass(string className)
        {
            switch (className.ToLowerInvariant())
            {
                case "win32_operatingsystem":
                    var os = HostState.ReadSettings("os.conf");
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (var pair in os) row[pair.Key] = pair.Value;
                    row["TotalVisibleMemorySize"] = ReadTotalMemoryKilobytes();
                    return new List<Dictionary<string, object>> { row };
                case "win32_serverfeature":
                    return HostState.ReadTable("features.tsv")
                        .Where(feature => feature.Length > 3 && feature[3] == "Installed")
                        .Select(feature => new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                        {
                            { "ID", uint.Parse(feature[0]) }, { "Name", feature[2] }
                        }).ToList();
                default:
                    throw new ManagementException("Invalid class");
            }
        }

        private static ulong ReadTotalMemoryKilobytes()
        {
            var line = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
            return ulong.Parse(Regex.Match(line, @"\d+").Value);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            this.objects = objects.ToList();
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        internal ManagementObject(Dictionary<string, object> values)
        {
            Properties = new PropertyDataCollection(values.Select(pair => new PropertyData(pair.Key, pair.Value)));
        }

        public PropertyDataCollection Properties { get; private set; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly List<PropertyData> properties;

        internal PropertyDataCollection(IEnumerable<PropertyData> properties)
        {
            this.properties = properties.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return properties.GetEnumerator();
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
