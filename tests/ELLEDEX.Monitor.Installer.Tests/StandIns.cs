namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// A stand-in server of stubs/ run with Mono for the tests; it ends with the test process.
    /// </summary>
    internal class StandInServer : IDisposable
    {
        /// <summary>
        /// Kept to read standard error when startup fails and to kill the server in Dispose.
        /// </summary>
        private readonly Process process;

        /// <summary>
        /// The arguments go through string.Format, so any literal brace in them other than {0} must
        /// be doubled or a FormatException is thrown.
        /// </summary>
        public StandInServer(string project, string executable, int port, string arguments)
        {
            Port = port;
            // The "N" format gives 32 hex digits without dashes, so each instance gets its own
            // folder.
            DataFolder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            // Expects the stub project to be built as Debug for net48 under the repository root.
            var path = Path.Combine(TestHost.RepositoryRoot, "stubs", project, "bin", "Debug", "net48", executable);
            process = Process.Start(new ProcessStartInfo("mono", "\"" + path + "\" --port " + port + " --parent " + Process.GetCurrentProcess().Id + " " + string.Format(arguments, DataFolder))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Polls up to 100 times with a 100 ms sleep after each refused attempt, so it waits
            // about ten seconds plus connect time.
            for (var attempt = 0; attempt < 100; attempt++)
            {
                try
                {
                    // A connection means the server is listening; the client is disposed at once
                    // and the constructor returns.
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Only reached when no attempt connected; the message carries what the process wrote
            // to standard error.
            throw new InvalidOperationException(executable + " did not start: " + process.StandardError.ReadToEnd());
        }

        public int Port { get; private set; }

        public string DataFolder { get; private set; }

        public void Dispose()
        {
            try
            {
                // An InvalidOperationException from HasExited or Kill is swallowed, so Dispose
                // does not throw.
                if (!process.HasExited) process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>The SQL Server stand-in with a full login "sa" and a login "limited" without server permissions.</summary>
        public static StandInServer SqlServer(int port, string extra = "")
        {
            // The extra text goes after the login options, so callers can add further options.
            return new StandInServer("SqlServer", "SqlServerStandIn.exe", port, "--data \"{0}\" --login sa:Secret123 --login limited:Limited123: " + extra);
        }

        /// <summary>The licence service stand-in; the reported events go to events.tsv of its data folder.</summary>
        public static StandInServer LicenseService(int port, int latestVersion)
        {
            // The events file is named inside the data folder, which the constructor substitutes
            // for {0}.
            return new StandInServer("LicenseService", "LicenseServiceStandIn.exe", port, "--latest-version " + latestVersion + " --events \"{0}/events.tsv\"");
        }

        /// <summary>
        /// Built from Port on every read and always names the LicenseRequests.asmx path.
        /// </summary>
        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/LicenseRequests.asmx"; }
        }

        public static readonly Lazy<StandInServer> Sql = new Lazy<StandInServer>(() => SqlServer(14331));
    }
}
