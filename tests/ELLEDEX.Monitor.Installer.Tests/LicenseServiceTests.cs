/*
 * Tests the wizard's exchanges with the licence service and the logger's event reporting. Each
 * test starts a service with StandInServer.LicenseService on its own port with a given latest
 * installer version, and passes its URL to the program through the LICENSE_SERVICE_URL environment
 * variable. It then either drives the wizard or writes log entries. Events the service receives
 * land in events.tsv under its DataFolder.
 */
namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using ELLEDEX.Monitor.Installer.Controls;
    using ELLEDEX.Monitor.Installer.Forms;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using Xunit;

    /// <summary>
    /// Shares the Wizard collection so these tests do not run alongside the other tests that use
    /// the same singletons.
    /// </summary>
    [Collection("Wizard")]
    public class LicenseServiceTests
    {
        /// <summary>
        /// Reads the wizard's selected tab index through TestHost.Run.
        /// </summary>
        private static int Page(MainForm form)
        {
            return TestHost.Run(() => form.Field<UnselectableTabControl>("unselectableTabControl").SelectedIndex);
        }

        /// <summary>
        /// If the service's latest version equals INSTALLER_VERSION, the intro leads to the licence
        /// agreement; if it is one higher, it leads to the update page.
        /// </summary>
        [Theory]
        [InlineData(InstallerData.INSTALLER_VERSION, (int) InstallSteps.Step1_LicenseAgreement)]
        [InlineData(InstallerData.INSTALLER_VERSION + 1, (int) InstallSteps.Step1_VersionCheckFail)]
        public void IntroLeadsToTheUpdatePageOnlyForANewerInstaller(int latestVersion, int expected)
        {
            TestHost.NewHost();
            using (var service = StandInServer.LicenseService(18089, latestVersion))
            {
                Environment.SetEnvironmentVariable("LICENSE_SERVICE_URL", service.Url);
                var form = TestHost.OpenWizard();
                try
                {
                    TestHost.Run(() => form.Field<Button>("BtnNext").PerformClick());
                    Assert.Equal(expected, Page(form));

                    // Next on the update page closes the wizard without asking.
                    TestHost.Run(() => form.Field<Button>("BtnNext").PerformClick());
                    // On the update page Next closes the form, while on the licence agreement it
                    // does not, so a closed form is expected only in the update case.
                    Assert.Equal(expected == (int) InstallSteps.Step1_VersionCheckFail, TestHost.Run(() => form.IsDisposed || !form.Visible));
                    Assert.Empty(TestHost.Messages);
                }
                finally
                {
                    TestHost.CloseWizard(form);
                }
            }
        }

        /// <summary>
        /// Fills InstallerData but leaves ServerLicense unset. It then makes the same jump from the
        /// requirement checks as InstallTests.OpenAtDownload, stopping on the activation step.
        /// </summary>
        private static void Activate(MainForm form, bool trial)
        {
            TestHost.Run(() =>
            {
                InstallerData.Instance.UseTrialLicense = trial;
                InstallerData.Instance.ProductKey = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY";
                InstallerData.Instance.LicenseCustomerName = "Jane Tester";
                InstallerData.Instance.LicenseCompanyName = "Example Ltd";
                InstallerData.Instance.LicenseEmailAddress = "jane@example.com";
                form.Field<UnselectableTabControl>("unselectableTabControl").SelectPage(InstallSteps.Step2_RequirementChecks);
                form.Field<Button>("BtnNext").Enabled = true;
                form.Field<Button>("BtnNext").PerformClick();
            });
            Assert.Equal((int) InstallSteps.Step3_Activate, Page(form));
        }

        /// <summary>
        /// The service's refusal message differs for a trial request and a product key, and the
        /// wizard must show the matching one.
        /// </summary>
        [Theory]
        [InlineData(false, "The product key is not valid for this server.")]
        [InlineData(true, "A trial licence cannot be issued for this server.")]
        public void ActivationShowsTheRefusalAndNeverGoesOn(bool trial, string refusal)
        {
            TestHost.NewHost();
            using (var service = StandInServer.LicenseService(18090, InstallerData.INSTALLER_VERSION))
            {
                Environment.SetEnvironmentVariable("LICENSE_SERVICE_URL", service.Url);
                var form = TestHost.OpenWizard();
                try
                {
                    Activate(form, trial);
                    TestHost.WaitFor(() => form.Field<Label>("Step3_Activate_StatusLabel").Text == "Error: Server returned an error message.");
                    // Waiting for Back to be enabled again marks the end of the activation attempt
                    // before the final checks.
                    TestHost.WaitFor(() => form.Field<Button>("BtnBack").Enabled);
                    Assert.Contains(refusal, TestHost.Messages);
                    TestHost.Run(() =>
                    {
                        Assert.False(form.Field<Button>("BtnNext").Enabled);
                        // A refusal still yields a ServerLicense, flagged IsError, while Next
                        // stays disabled.
                        Assert.True(InstallerData.Instance.ServerLicense.IsError);
                    });
                    Assert.Equal((int) InstallSteps.Step3_Activate, Page(form));
                }
                finally
                {
                    TestHost.CloseWizard(form);
                }
            }
        }

        [Fact]
        public void ActivationWithTheServiceDownReportsAnInvalidLicense()
        {
            // No service is started for this test, so activation gets no usable answer.
            TestHost.NewHost();
            var form = TestHost.OpenWizard();
            try
            {
                Activate(form, false);
                TestHost.WaitFor(() => form.Field<Label>("Step3_Activate_StatusLabel").Text == "Status: Received an invalid license.");
                TestHost.WaitFor(() => form.Field<Button>("BtnBack").Enabled);
                TestHost.Run(() => Assert.False(form.Field<Button>("BtnNext").Enabled));
                // Unlike a refusal, this records no ServerLicense at all.
                Assert.Null(InstallerData.Instance.ServerLicense);
            }
            finally
            {
                TestHost.CloseWizard(form);
            }
        }

        [Fact]
        public void EventsAtOrAboveTheReportLevelReachTheService()
        {
            TestHost.NewHost();
            using (var service = StandInServer.LicenseService(18091, InstallerData.INSTALLER_VERSION))
            {
                Environment.SetEnvironmentVariable("LICENSE_SERVICE_URL", service.Url);
                // With the report level at Warning, the information entry falls below it and the
                // error above it, so only the error should arrive.
                Logger.Instance.ReportLevel = LogLevel.Warning;
                Logger.Instance.LogInformation("below the level", EventCode.ParameterInformation);
                Logger.Instance.LogError("download failed", "Download", EventCode.DownloadEvent);

                var events = Path.Combine(service.DataFolder, "events.tsv");
                TestHost.WaitFor(() => File.Exists(events) && File.ReadAllText(events).Contains("download failed"));
                // The extra second gives a wrongly sent information event time to land before the
                // rows are counted.
                Thread.Sleep(1000);
                var recorded = File.ReadAllLines(events).Select(line => line.Split('\t')).ToList();
                var row = Assert.Single(recorded);
                // The first two columns are skipped; the rest are the numeric code, its name, the
                // source prefixed to the message, and the level.
                Assert.Equal(new[] { ((int) EventCode.DownloadEvent).ToString(), "DownloadEvent", "Download: download failed", "Error" }, row.Skip(2));
            }
        }

        [Fact]
        public void ReportingDoesNotBlockWhenTheServiceIsDown()
        {
            TestHost.NewHost();
            // The logger is pointed at an address where the test expects no service. LogCritical
            // must return in under a second, so sending cannot wait on the connection.
            Environment.SetEnvironmentVariable("LICENSE_SERVICE_URL", "http://127.0.0.2:9/LicenseRequests.asmx");
            var watch = Stopwatch.StartNew();
            Logger.Instance.LogCritical("service down", EventCode.ServiceError);
            Assert.True(watch.ElapsedMilliseconds < 1000);
        }
    }
}
