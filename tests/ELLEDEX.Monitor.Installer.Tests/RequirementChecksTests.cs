namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using ELLEDEX.Monitor.Installer.Controls;
    using ELLEDEX.Monitor.Installer.Features;
    using ELLEDEX.Monitor.Installer.Forms;
    using ELLEDEX.Monitor.Installer.Helpers;
    using ELLEDEX.Monitor.Installer.Requirements.Abstract;
    using ELLEDEX.Monitor.Installer.Requirements.Checks;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Abstract;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.IIS;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.Features;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.IIS;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.License;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.Network;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem;
    using Xunit;

    [Collection("Wizard")]
    public class RequirementChecksTests
    {
        /// <summary>
        /// Registry key whose PendingFileRenameOperations value makes the operating-system checks
        /// report a pending restart.
        /// </summary>
        private const string SessionManager = @"SYSTEM\CurrentControlSet\Control\Session Manager";
        /// <summary>
        /// Registry key whose Enabled value decides whether the SSL 2.0 warning is raised.
        /// </summary>
        private const string Ssl2Server = @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 2.0\Server";

        /// <summary>A host on which every requirement holds: SQL Server, a certificate, a trial licence.</summary>
        private static string GoodHost()
        {
            var folder = TestHost.NewHost();
            // Clears the certificate store first, so that the certificate the checks find is the
            // one imported on the next line.
            Certificates.RemoveAll();
            // Asserting the import means a broken certificate helper fails here, not later as a
            // confusing check failure.
            Assert.True(NetworkHelper.ImportCertificate(Certificates.CreatePfx("jalnelin.example.com"), Certificates.Password));
            InstallerData.Instance.NetworkHostname = "jalnelin.example.com";
            InstallerData.Instance.SQLServerName = "127.0.0.1," + StandInServer.Sql.Value.Port;
            InstallerData.Instance.SQLUsername = "sa";
            InstallerData.Instance.SQLPassword = "Secret123";
            // With the trial licence on, the licence checks pass without a product key or licence
            // file (see LicenseChecksNeedAFullKeyAndALicenseFile).
            InstallerData.Instance.UseTrialLicense = true;
            return folder;
        }

        private static void SetFeatureState(string name, string state)
        {
            // Rewrites the whole file, so a state set here lasts until the next NewHost.
            var path = Path.Combine(Environment.GetEnvironmentVariable("HOST_STANDIN_DIR"), "features.tsv");
            File.WriteAllLines(path, File.ReadAllLines(path).Select(line =>
            {
                var cells = line.Split('\t');
                // Only lines with more than three tab-separated cells whose second cell equals
                // name are changed: "a\tWeb-Filtering\tb\tInstalled" with state "Removed" becomes
                // "a\tWeb-Filtering\tb\tRemoved". Any cells after the fourth are dropped, and all
                // other lines are kept as they are.
                return cells.Length > 3 && cells[1] == name ? string.Join("\t", cells[0], cells[1], cells[2], state) : line;
            }));
        }

        private static void AddIISEntries()
        {
            // Sets up four IIS conflicts: an existing application pool, a default site on ports 80
            // and 443, a site on 8443, and a started site on 8080. IISChecksReportEachConflict
            // asserts exactly four errors from this file.
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("HOST_STANDIN_DIR"), "applicationHost.xml"),
                "<configuration><applicationPools><add name=\"jalnelin_ws\" /></applicationPools><sites>" +
                "<site name=\"Default Web Site\" id=\"1\"><bindings><binding protocol=\"http\" bindingInformation=\"*:80:\" />" +
                "<binding protocol=\"https\" bindingInformation=\"*:443:\" /></bindings></site>" +
                "<site name=\"jalnelin\" id=\"2\"><bindings><binding protocol=\"https\" bindingInformation=\"*:8443:\" /></bindings></site>" +
                "<site name=\"Intranet\" id=\"3\" state=\"Started\"><bindings><binding protocol=\"http\" bindingInformation=\"*:8080:\" /></bindings></site>" +
                "</sites></configuration>");
        }

        private static bool Visible(MainForm form, string button)
        {
            // Reads the Visible property, which lets WaitFor tell when the checks have finished
            // and a given button has appeared.
            return form.Field<Button>(button).Visible;
        }

        [Fact]
        public void ChecksFailThenTheDetailDialogFixesTheRowAndRetryPasses()
        {
            GoodHost();
            AddIISEntries();
            var shown = new List<string>();
            // When the detail dialog opens, records each group box's label texts joined with " / "
            // and clicks every fix button in it, so each listed error is repaired.
            TestHost.OnDialog = dialog =>
            {
                foreach (var group in dialog.Controls[0].Controls.OfType<GroupBox>())
                {
                    shown.Add(string.Join(" / ", group.Controls.OfType<Label>().Select(label => label.Text.Trim())));
                    foreach (var fix in group.Controls.OfType<Button>()) fix.PerformClick();
                }
            };
            var form = TestHost.OpenWizard();
            try
            {
                var grid = TestHost.Run(() =>
                {
                    form.Field<UnselectableTabControl>("unselectableTabControl").SelectPage(InstallSteps.Step2_RequirementChecks);
                    form.Call("Step2_RequirementChecks_InitializeEngine");
                    return form.Field<DataGridView>("Step2_RequirementChecks_DataGridView");
                });
                // The checks finish only after the UI call returns, so the test polls until Retry
                // shows that at least one check failed.
                TestHost.WaitFor(() => Visible(form, "BtnRetry"));
                TestHost.Run(() =>
                {
                    // Six check rows. Row 4 holds the four IIS conflicts from AddIISEntries, and
                    // row 1 passes on the good host.
                    Assert.Equal(6, grid.Rows.Count);
                    var checks = (IList<RequirementCheck>) grid.DataSource;
                    Assert.Equal(StatusStates.Fail, checks[4].State);
                    Assert.Equal("4 errors", checks[4].Result);
                    Assert.Equal(StatusStates.Success, checks[1].State);

                    // A click on column 2 of row 4 opens the detail dialog for that row. The
                    // OnDialog hook then records four groups, one for each IIS error, and applies
                    // their fixes.
                    form.Call("Step2_RequirementChecks_DataGridView_CellContentClick", grid, new DataGridViewCellEventArgs(2, 4));
                    Assert.Contains("[Error] : Default website exists in the IIS Server. / Delete 'Default Web Site' website from IIS.", shown);
                    Assert.Equal(4, shown.Count);

                    // Retry runs the checks again on the repaired host, and Next is enabled once
                    // they all pass.
                    form.Field<Button>("BtnRetry").PerformClick();
                });
                TestHost.WaitFor(() => form.Field<Button>("BtnNext").Enabled);
                TestHost.Run(() => Assert.True(Visible(form, "BtnNext")));
            }
            finally
            {
                TestHost.CloseWizard(form);
                Certificates.RemoveAll();
            }
            Assert.Empty(new IISChecks().ExecuteCheck());
            // Clearing the 443 binding stops only the site that had it.
            var intranet = XDocument.Load(Path.Combine(Environment.GetEnvironmentVariable("HOST_STANDIN_DIR"), "applicationHost.xml")).Descendants("site").Single();
            Assert.Equal("Started", (string) intranet.Attribute("state"));
        }

        [Fact]
        public void IISChecksReportEachConflict()
        {
            // No good host is needed here: the IIS checks read only applicationHost.xml.
            TestHost.NewHost();
            AddIISEntries();
            var errors = new IISChecks().ExecuteCheck();
            // The errors come in a fixed order, one for each conflict written by AddIISEntries.
            Assert.Equal(new[] { typeof(IISBindingConflictPossibleError), typeof(IISWebsiteExistsError), typeof(IISDefaultWebSiteExists), typeof(IISApplicationPoolExistsError) },
                errors.Select(error => error.GetType()));
        }

        /// <summary>Runs the checks in a new wizard; only missing features fail, so Install is offered.</summary>
        private static MainForm OpenChecksUntilInstallIsOffered()
        {
            // Caller owns the returned form and must close it with TestHost.CloseWizard.
            var form = TestHost.OpenWizard();
            TestHost.Run(() =>
            {
                form.Field<UnselectableTabControl>("unselectableTabControl").SelectPage(InstallSteps.Step2_RequirementChecks);
                form.Call("Step2_RequirementChecks_InitializeEngine");
            });
            // Install appears only when missing features are the sole failures, so waiting for it
            // also confirms that the other checks passed.
            TestHost.WaitFor(() => Visible(form, "BtnInstall"));
            return form;
        }

        [Fact]
        public void MissingFeaturesAreInstalledFromTheChecksPage()
        {
            var host = GoodHost();
            // Marks two features as Available, that is not installed, so the feature row fails and
            // Install is offered.
            SetFeatureState("Web-WebSockets", "Available");
            SetFeatureState("WAS-Config-APIs", "Available");
            var form = OpenChecksUntilInstallIsOffered();
            try
            {
                TestHost.Run(() => form.Field<Button>("BtnInstall").PerformClick());

                // The features are added, then the wizard returns to the checks, which now pass.
                TestHost.WaitFor(() => form.Field<UnselectableTabControl>("unselectableTabControl").SelectedIndex == (int) InstallSteps.Step2_RequirementChecks
                                       && form.Field<Button>("BtnNext").Enabled);
                // Because && binds tighter than ||, a line counts when either feature ends in
                // Installed, so 2 means that both were installed.
                Assert.Equal(2, File.ReadAllLines(Path.Combine(host, "features.tsv")).Count(line => line.Contains("Web-WebSockets\t") && line.EndsWith("Installed") || line.Contains("WAS-Config-APIs\t") && line.EndsWith("Installed")));
            }
            finally
            {
                TestHost.CloseWizard(form);
                Certificates.RemoveAll();
            }
        }

        [Fact]
        public void AFeatureThatFailsToInstallOffersRetry()
        {
            GoodHost();
            SetFeatureState("Web-WebSockets", "Available");
            var form = OpenChecksUntilInstallIsOffered();
            try
            {
                // Changed to Removed after Install is offered but before it is clicked, so the
                // install attempt itself fails.
                SetFeatureState("Web-WebSockets", "Removed");
                TestHost.Run(() => form.Field<Button>("BtnInstall").PerformClick());
                TestHost.WaitFor(() => Visible(form, "BtnRetry"));
                // On failure the wizard stays on the feature-install step and offers Retry instead
                // of returning to the checks.
                Assert.Equal((int) InstallSteps.Step2_InstallFeatures, TestHost.Run(() => form.Field<UnselectableTabControl>("unselectableTabControl").SelectedIndex));
                // The engine's data source holds only the one feature that was missing.
                var feature = form.Field<WindowsFeatureEngine>("step2_InstallFeatures_WindowsFeatureEngine").GetDataSource().Single();
                Assert.Equal("WebSocket Protocol installation has failed.", feature.GetValidationErrors().Single().Message);

                // A feature that the shell cannot add at all reports the shell's own error.
                var unknown = new WindowsFeature("Web-Unknown", "Unknown", false);
                // InstallFeature returns false, and the feature's single validation error carries
                // the shell's message text.
                Assert.False(unknown.InstallFeature());
                Assert.Equal("ArgumentNotValid: The role, role service, or feature name is not valid: 'Web-Unknown'. The name was not found.", unknown.GetValidationErrors().Single().Message);
            }
            finally
            {
                TestHost.CloseWizard(form);
                Certificates.RemoveAll();
            }
        }

        [Theory]
        [InlineData("Available", typeof(MissingFeatureError))]
        [InlineData("Removed", typeof(RemovedFeatureError))]
        public void FeatureChecksTellMissingFromRemoved(string state, Type expected)
        {
            TestHost.NewHost();
            // A fresh host has every feature installed, so the check is empty before any state is
            // changed.
            Assert.Empty(new FeatureChecks().ExecuteCheck());
            SetFeatureState("Web-Filtering", state);
            // The state set just before decides the error type: Available gives a missing-feature
            // error and Removed gives a removed-feature error.
            var error = Assert.Single(new FeatureChecks().ExecuteCheck());
            Assert.IsType(expected, error);
        }

        [Fact]
        public void PendingRestartIsReportedAndItsFixAsksForARestart()
        {
            var host = TestHost.NewHost();
            // Any value under this name makes the check report the restart.
            RegistryHelper.SetValue("PendingFileRenameOperations", "file", SessionManager);
            try
            {
                var error = new OperatingSystemChecks().ExecuteCheck().OfType<PendingRestartError>().Single();
                Assert.Equal("Operating System is pending for a restart (Code: P1).", error.Message);
                // Repair returns at once. The restart request is written to restart-requests.log
                // in the host folder afterwards, so the test waits for the file before reading it.
                Assert.True(error.Repair());
                TestHost.WaitFor(() => File.Exists(Path.Combine(host, "restart-requests.log")));
                Assert.Equal("-r -t 15", File.ReadAllText(Path.Combine(host, "restart-requests.log")).Trim());
            }
            finally
            {
                // Removed in finally, so that a failed assert does not leave the pending restart
                // for later tests.
                RegistryHelper.RemoveValue("PendingFileRenameOperations", SessionManager);
            }
        }

        [Fact]
        public void RegistryFixesStopTheSchannelWarnings()
        {
            TestHost.NewHost();
            // The wizard's fix may have disabled SSL 2.0 on this machine before (Mono keeps the registry across runs).
            RegistryHelper.RemoveValue("Enabled", Ssl2Server);
            try
            {
                // With the Enabled value absent, the check reports SSL 2.0 as a warning rather
                // than an error.
                var warning = new OperatingSystemChecks().ExecuteCheck().OfType<SSL2ProtocolIsEnabledWarning>().Single();
                Assert.True(warning.Warning);
                Assert.True(warning.Repair());
                // Repair writes a registry value that stops the warning on the next run.
                Assert.DoesNotContain(new OperatingSystemChecks().ExecuteCheck(), error => error is SSL2ProtocolIsEnabledWarning);
                // Enabled again as a number over the fix's value, it is warned of again.
                RegistryHelper.SetValue("Enabled", 1, Ssl2Server);
                Assert.Single(new OperatingSystemChecks().ExecuteCheck().OfType<SSL2ProtocolIsEnabledWarning>());
            }
            finally
            {
                // Removed again, so the next run starts from the absent value.
                RegistryHelper.RemoveValue("Enabled", Ssl2Server);
            }
        }

        [Fact]
        public void OperatingSystemChecksRefuseAnExistingHostingFolderAndAMissingCertificate()
        {
            TestHost.NewHost();
            InstallerData.Instance.NetworkHostname = "jalnelin.example.com";
            // On a fresh host the only non-warning error expected is the missing certificate,
            // because this test imports none.
            Assert.Empty(new OperatingSystemChecks().ExecuteCheck().Where(error => !error.Warning && !(error is MissingCertificateError)));
            Directory.CreateDirectory(InstallerData.INSTALL_DIR);
            // Once the install directory exists, the hosting-folder error is added and is listed
            // before the certificate error.
            var errors = new OperatingSystemChecks().ExecuteCheck().Where(error => !error.Warning).Select(error => error.GetType());
            Assert.Equal(new[] { typeof(HostingFolderExistsError), typeof(MissingCertificateError) }, errors);
        }

        [Fact]
        public void LicenseChecksNeedAFullKeyAndALicenseFile()
        {
            var host = TestHost.NewHost();
            // Two groups only, while the server licence elsewhere uses five, so the key check
            // refuses it.
            InstallerData.Instance.ProductKey = "ABCDE-FGHIJ";
            InstallerData.Instance.LicenseFile = Path.Combine(host, "empty.pcmlx");
            // An empty licence file is refused as well, giving both errors in the order key first,
            // file second.
            File.WriteAllText(InstallerData.Instance.LicenseFile, "");
            Assert.Equal(new[] { typeof(BadProductKey), typeof(BadLicenseFile) }, new LicenseChecks().ExecuteCheck().Select(error => error.GetType()));
            // Switching to the trial licence clears both errors, even though the key and the file
            // are unchanged.
            InstallerData.Instance.UseTrialLicense = true;
            Assert.Empty(new LicenseChecks().ExecuteCheck());
        }

        [Theory]
        [InlineData("127.0.0.1", false)]
        [InlineData("192.0.2.1", true)]
        public void NetworkChecksMatchTheHostnameWithTheBoundAddress(string address, bool refused)
        {
            TestHost.NewHost();
            // Binding to an IP makes the network check compare what the hostname resolves to with
            // the chosen address.
            InstallerData.Instance.NetworkBindToIP = true;
            InstallerData.Instance.NetworkHostname = "localhost";
            InstallerData.Instance.NetworkIPAddress = address;
            Assert.Equal(refused, new NetworkChecks().ExecuteCheck().OfType<InvalidDNSConfigurationError>().Any());
        }
    }
}
