/*
 * Checks command-line parsing by ParameterHelper.ParseParameters, both in process and by running
 * the built ServerInstaller.exe under mono. In-process tests read the results back through
 * reflection: options land in the UnattendedInstallerProperties singleton, which is reset between
 * runs, and levels land on Logger.Instance. Console output is captured to compare usage text. The
 * process tests read the licence service's events.tsv or the program's standard error.
 */
namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using ELLEDEX.Monitor.Installer.Parameters;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Unattended;
    using Xunit;

    [Collection("Wizard")]
    public class ParameterTests
    {
        /// <summary>
        /// Reads a public property by name from the current UnattendedInstallerProperties
        /// singleton.
        /// </summary>
        private static object Property(string name)
        {
            return typeof(UnattendedInstallerProperties).GetProperty(name).GetValue(UnattendedInstallerProperties.Instance);
        }

        private static void ResetProperties()
        {
            // Clears the private static field named instance, so a value set by the long-name run
            // is not still in place for the short-name run.
            typeof(UnattendedInstallerProperties).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Switches are given with a null value and expect true. Value options are passed as
        /// "name=value" and expect that string back. Each is tried by both its long and short name.
        /// </summary>
        [Theory]
        [InlineData("--sqlserver-win-auth", "-sswa", "SQLServerUseWindowsAuthentication", null)]
        [InlineData("--license-agreed", "-la", "LicenseAgreed", null)]
        [InlineData("-trial", "-t", "LicenseUseTrial", null)]
        [InlineData("--remove-conflicting-websites", "-rcw", "RemoveConflictingWebsites", null)]
        [InlineData("--remove-conflicting-bindings", "-rcb", "RemoveConflictingBindings", null)]
        [InlineData("--remove-conflicting-pools", "-rcp", "RemoveConflictingApplicationPools", null)]
        [InlineData("--remove-conflicting-directories", "-rcd", "RemoveConflictingDirectories", null)]
        [InlineData("--remove-existing-databases", "-red", "RemoveConflictingDatabases", null)]
        [InlineData("--disable-ssl2", "-ds2", "DisableSSLv2", null)]
        [InlineData("--ignore-warnings", "-iw", "IgnoreWarnings", null)]
        [InlineData("--dns-name", "-dn", "DNSName", "jalnelin.example.com")]
        [InlineData("--bind-to-ip", "-bti", "BindToIP", "192.0.2.10")]
        [InlineData("--certificate-path", "-cp", "CertificatePath", "cert.pfx")]
        [InlineData("--certificate-password", "-cep", "CertificatePassword", "Secret123")]
        [InlineData("--sqlserver-name", "-ssn", "SQLServerName", "sqlhost")]
        [InlineData("--sqlserver-instance", "-ssi", "SQLServerInstance", "SQLEXPRESS")]
        [InlineData("--sqlserver-username", "-ssu", "SQLServerUsername", "sa")]
        [InlineData("--sqlserver-password", "-ssp", "SQLServerPassword", "Secret123")]
        [InlineData("--license-file-path", "-lfp", "LicenseFilePath", "license.pcmlx")]
        [InlineData("--license-product-key", "-lpk", "LicenseProductKey", "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY")]
        [InlineData("--license-name", "-ln", "LicenseName", "Jane Tester")]
        [InlineData("--license-company", "-lc", "LicenseCompany", "Example Ltd")]
        [InlineData("--license-email-address", "-lea", "LicenseEmailAddress", "jane@example.com")]
        public void EachOptionIsRecordedByItsLongAndShortName(string longName, string shortName, string property, string value)
        {
            TestHost.NewHost();
            foreach (var name in new[] { longName, shortName })
            {
                ResetProperties();
                ParameterHelper.ParseParameters(new[] { value == null ? name : name + "=" + value });
                // The cast boxes true so Assert.Equal compares it as an object with the property's
                // value. For example, "-dn=jalnelin.example.com" must yield the string
                // "jalnelin.example.com".
                Assert.Equal(value ?? (object) true, Property(property));
            }
        }

        /// <summary>
        /// Numbers map to levels, 3 to Warning and 5 to Critical; -rl sets ReportLevel while
        /// --log-level sets Level.
        /// </summary>
        [Theory]
        [InlineData("--log-level=3", "Level", (int) LogLevel.Warning)]
        [InlineData("-rl=5", "ReportLevel", (int) LogLevel.Critical)]
        public void LevelsFromOneToFiveSetTheLogger(string option, string property, int expected)
        {
            TestHost.NewHost();
            ParameterHelper.ParseParameters(new[] { option });
            Assert.Equal((LogLevel) expected, typeof(Logger).GetProperty(property).GetValue(Logger.Instance));
        }

        [Theory]
        [InlineData("-ll=0")]
        [InlineData("--report-level=6")]
        public void LevelsOutsideOneToFiveAreRefused(string option)
        {
            TestHost.NewHost();
            // The range error arrives wrapped in TargetInvocationException, the wrapper reflection
            // invocation puts around an exception thrown by the invoked method.
            var error = Assert.Throws<TargetInvocationException>(() => ParameterHelper.ParseParameters(new[] { option }));
            Assert.IsType<ArgumentOutOfRangeException>(error.InnerException);
        }

        [Fact]
        public void AnUnknownOptionIsRefused()
        {
            TestHost.NewHost();
            // An unknown option throws ArgumentException directly, with no wrapper.
            var error = Assert.Throws<ArgumentException>(() => ParameterHelper.ParseParameters(new[] { "--unknown" }));
            Assert.Equal("Unknown parameter.", error.Message);
        }

        /// <summary>What the action writes to the console.</summary>
        private static string ConsoleOutput(Action action)
        {
            // Console.Out is swapped for a StringWriter and restored in finally even when the
            // action throws; the captured text is trimmed before it is returned.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString().Trim();
        }

        [Theory]
        [InlineData("--dns-name", "--dns-name=<DNS name>  Set the DNS name the service will listen to")]
        [InlineData("-la=yes", "-la  Marks the license agreement as agreed")]
        public void AWrongNumberOfValuesShowsTheUsageAndIsASyntaxError(string option, string usage)
        {
            TestHost.NewHost();
            var output = ConsoleOutput(() =>
            {
                var error = Assert.Throws<SyntaxErrorException>(() => ParameterHelper.ParseParameters(new[] { option }));
                Assert.Equal("Incorrent parameter syntax.", error.Message);
            });
            Assert.Equal(usage, output);
        }

        [Fact]
        public void TheListSwitchWritesTheUsageOfEveryOption()
        {
            TestHost.NewHost();
            // Each line is trimmed of \r so the comparison holds for either line ending.
            var lines = ConsoleOutput(() => ParameterHelper.ParseParameters(new[] { "/?" })).Split('\n').Select(line => line.TrimEnd('\r')).ToList();
            // The expected list comes from every Parameter attribute on ParameterList's methods,
            // in reflection order, each passed through GetUsage.
            var names = typeof(ParameterList).GetMethods().SelectMany(method => method.GetCustomAttributes<Parameter>(false)).Select(parameter => parameter.Name).ToList();
            Assert.Equal(names.Select(ParameterHelper.GetUsage), lines);
            Assert.Contains("--log-level=<New log level>  Changes the logging level", lines);
            Assert.Contains("/?  Lists the command line parameters", lines);
        }

        private static Process StartInstaller(string host, string licenseService, params string[] options)
        {
            // Runs the built program under mono from the repository's src\bin\Debug\net48 output,
            // with the host folder as working directory.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(TestHost.RepositoryRoot, "src", "bin", "Debug", "net48", "ServerInstaller.exe") + "\" " + string.Join(" ", options))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                WorkingDirectory = host
            };
            // HOST_STANDIN_DIR and LICENSE_SERVICE_URL send the program's host state and its
            // licence calls to this test's own folder and service.
            start.EnvironmentVariables["HOST_STANDIN_DIR"] = host;
            start.EnvironmentVariables["LICENSE_SERVICE_URL"] = licenseService;
            return Process.Start(start);
        }

        [Fact]
        public void OptionsGivenAtStartAreLoggedWithSecretsHidden()
        {
            var host = TestHost.NewHost();
            using (var service = StandInServer.LicenseService(18097, InstallerData.INSTALLER_VERSION))
            using (var installer = StartInstaller(host, service.Url, "--report-level=2", "-dn=jalnelin.example.com", "-ssp=Hidden123"))
            {
                var events = Path.Combine(service.DataFolder, "events.tsv");
                try
                {
                    // The events are sent in parallel, so all three are waited for.
                    TestHost.WaitFor(() => File.Exists(events) && File.ReadAllLines(events).Length >= 3);
                    // The program must still be running when the events arrive, and Kill in
                    // finally ends it whatever the outcome.
                    Assert.False(installer.HasExited);
                }
                finally
                {
                    installer.Kill();
                }
                var recorded = File.ReadAllText(events);
                // --report-level=2 is logged as Information, which fits 3 for Warning and 5 for
                // Critical above. The SQL password given with -ssp must not appear in any event.
                Assert.Contains("\tReport Level: Information\t", recorded);
                Assert.Contains("\tDNS Name: jalnelin.example.com\t", recorded);
                Assert.DoesNotContain("Hidden123", recorded);
            }
        }

        [Fact]
        public void ABadOptionAtStartEndsTheProgramWithItsMessage()
        {
            var host = TestHost.NewHost();
            using (var installer = StartInstaller(host, "http://127.0.0.1:9/LicenseRequests.asmx", "--unknown"))
            {
                // Standard error is read asynchronously before waiting, so a full pipe cannot keep
                // the process from exiting; the wait allows 30000 ms.
                var errors = installer.StandardError.ReadToEndAsync();
                Assert.True(installer.WaitForExit(30000));
                // A nonzero exit code and the message on standard error show that the parse error
                // ends the program.
                Assert.NotEqual(0, installer.ExitCode);
                Assert.Contains("Unknown parameter.", errors.Result);
            }
        }
    }
}
