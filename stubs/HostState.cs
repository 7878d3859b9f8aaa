// Stand-in support: the folder that holds the emulated Windows host's state (HOST_STANDIN_DIR),
// shared by the stand-ins for WMI, PowerShell, the service control manager and IIS.
namespace HostStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    internal static class HostState
    {
        /// <summary>The state folder; the working directory when HOST_STANDIN_DIR is not set.</summary>
        public static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("HOST_STANDIN_DIR");
                return string.IsNullOrEmpty(folder) ? Directory.GetCurrentDirectory() : folder;
            }
        }

        public static string PathOf(string fileName)
        {
            return Path.Combine(Folder, fileName);
        }

        /// <summary>Reads a tab-separated state file; a missing file has no rows.</summary>
        public static List<string[]> ReadTable(string fileName)
        {
            var path = PathOf(fileName);
            if (!File.Exists(path)) return new List<string[]>();
            return File.ReadAllLines(path)
                .Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split('\t'))
                .ToList();
        }

        public static void WriteTable(string fileName, IEnumerable<string[]> rows)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(PathOf(fileName), rows.Select(row => string.Join("\t", row)));
        }

        /// <summary>Reads name=value lines, such as the emulated operating system.</summary>
        public static Dictionary<string, string> ReadSettings(string fileName)
        {
            return ReadTable(fileName)
                .Select(row => row[0].Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim(), StringComparer.OrdinalIgnoreCase);
        }
    }
}
