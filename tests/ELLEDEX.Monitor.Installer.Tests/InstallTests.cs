/*
 * Drives the installer wizard end to end and checks what it leaves on the host. Most tests call
 * PrepareHost to fill the shared InstallerData.Instance and serve a ServerPackage on their own
 * port. They then open the wizard with OpenAtDownload, wait for a page, and assert on controls
 * read through Field and on files, the database and services.tsv, with Finish in a finally block.
 * The Wizard collection keeps these tests from running in parallel with the other classes in it,
 * which all change the same singleton and host folder.
 */
namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using ELLEDEX.Monitor.Installer.Controls;
    using ELLEDEX.Monitor.Installer.Forms;
    using ELLEDEX.Monitor.Installer.Helpers;
    using ELLEDEX.Monitor.Installer.Install.Actions.OperatingSystem;
    using ELLEDEX.Monitor.Installer.Install.Actions.Service;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.WebService;
    using Xunit;

    /// <summary>
    /// The jobs behind the licence gate: the licence service always refuses, so each test sets
    /// InstallerData.Instance.ServerLicense itself and drives the wizard from the activation step.
    /// </summary>
    [Collection("Wizard")]
    public class InstallTests
    {
        /// <summary>
        /// The path the download step is expected to save the package to; tests compare its bytes
        /// with ServerPackage.Bytes.
        /// </summary>
        private const string ArchiveFile = @"C:\Hosting\Server.zip";

        /// <summary>
        /// The host folder from the last PrepareHost call, where applicationHost.xml and
        /// services.tsv are read; tests that skip PrepareHost do not refresh it.
        /// </summary>
        private static string Host;

        /// <summary>
        /// Certificates left by earlier tests are removed first, so only the one imported here
        /// matches the hostname. Passing certificate false leaves the store without one, which the
        /// failed-install test relies on.
        /// </summary>
        private static void PrepareHost(ServerPackage package, bool certificate = true)
        {
            Host = TestHost.NewHost();
            Certificates.RemoveAll();
            if (certificate)
            {
                // ImportCertificate must report success, or the test stops before the wizard
                // opens.
                Assert.True(NetworkHelper.ImportCertificate(Certificates.CreatePfx("jalnelin.example.com"), Certificates.Password));
            }
            var data = InstallerData.Instance;
            data.NetworkHostname = "jalnelin.example.com";
            // The "host,port" form points the SQL connection at the port of the server that
            // StandInServer.Sql provides.
            data.SQLServerName = "127.0.0.1," + StandInServer.Sql.Value.Port;
            data.SQLUsername = "sa";
            data.SQLPassword = "Secret123";
            data.ProductKey = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY";
            data.LicenseFile = Path.Combine(Host, "customer.pcmlx");
            // This text is checked later against LICENSE_PATH to show the install copied the
            // licence file.
            File.WriteAllText(data.LicenseFile, "licence");
            // The product key and this test's package URL and MD5 go straight into ServerLicense,
            // which the download step reads.
            data.ServerLicense = new ServerLicenseContent { ProductKey = data.ProductKey, DownloadUrl = package.Url, DownloadMD5 = package.MD5 };
        }

        /// <summary>
        /// Index of the wizard's current tab, compared with InstallSteps values cast to int.
        /// </summary>
        private static int Page(MainForm form)
        {
            return TestHost.Run(() => form.Field<UnselectableTabControl>("unselectableTabControl").SelectedIndex);
        }

        /// <summary>From the requirement checks through activation to the download page.</summary>
        private static MainForm OpenAtDownload()
        {
            var form = TestHost.OpenWizard();
            TestHost.Run(() =>
            {
                // Jumps straight to the requirement checks and forces Next on, so the checks
                // themselves don't decide the outcome. The first click lands on the activation
                // step, as LicenseServiceTests.Activate asserts for the same sequence.
                form.Field<UnselectableTabControl>("unselectableTabControl").SelectPage(InstallSteps.Step2_RequirementChecks);
                form.Field<Button>("BtnNext").Enabled = true;
                form.Field<Button>("BtnNext").PerformClick();
                // With ServerLicense already filled by PrepareHost, Next must be enabled on the
                // activation step; the second click then moves to the download page, whose work
                // the tests wait on.
                Assert.True(form.Field<Button>("BtnNext").Enabled);
                form.Field<Button>("BtnNext").PerformClick();
            });
            return form;
        }

        /// <summary>The install actions with their state and errors, for a failure message.</summary>
        private static string Actions(MainForm form)
        {
            // Reads the engine behind the install page; the result looks like "Description: State
            // error1; error2 | ..." with one entry per action.
            var engine = form.Field<Install.InstallerEngine>("step3_Install_InstallerEngine");
            return string.Join(" | ", engine.GetDataSource().Select(action => action.Description + ": " + action.State + " " +
                string.Join("; ", action.GetValidationErrors().Select(error => error.Message))));
        }

        private static void Finish(MainForm form)
        {
            // Certificates and the pcmonitor database outlive the wizard, so they are cleared here
            // for the next test. DatabaseExists guards the delete when no install got far enough
            // to create the database.
            TestHost.CloseWizard(form);
            Certificates.RemoveAll();
            using (var sql = new SQLHelper(InstallerData.Instance))
            {
                if (sql.DatabaseExists("pcmonitor")) sql.DeleteDatabase("pcmonitor");
            }
        }

        [Fact]
        public void DownloadFetchesAndChecksThePackageThenShowsTheSummary()
        {
            // Each test serves its package on its own port, 18092 to 18096, so servers from
            // different tests never share one.
            using (var package = new ServerPackage(18092))
            {
                PrepareHost(package);
                var form = OpenAtDownload();
                try
                {
                    // The wizard leaves the download page by itself once the file is fetched and
                    // checked, so reaching the summary marks success.
                    TestHost.WaitFor(() => Page(form) == (int) InstallSteps.Step3_Summary);
                    Assert.Equal(package.Bytes, File.ReadAllBytes(ArchiveFile));
                    TestHost.Run(() =>
                    {
                        // A value of 100 means the progress bar reached its end, and the summary
                        // text must name the configured hostname.
                        Assert.Equal(100, form.Field<ProgressBar>("Step3_Download_ProgressBar").Value);
                        Assert.True(form.Field<Button>("BtnInstall").Visible);
                        Assert.Contains("jalnelin.example.com", form.Field<RichTextBox>("Step3_Summary_SummaryTextBox").Text);
                    });
                }
                finally
                {
                    Finish(form);
                }
            }
        }

        [Fact]
        public void AnArchiveWithTheRightChecksumIsNotFetchedAgain()
        {
            using (var package = new ServerPackage(18093))
            {
                PrepareHost(package);
                // An archive matching the package's MD5 is placed at ArchiveFile before the wizard
                // opens.
                Directory.CreateDirectory(InstallerData.INSTALL_DIR);
                File.WriteAllBytes(ArchiveFile, package.Bytes);
                var form = OpenAtDownload();
                try
                {
                    TestHost.Run(() =>
                    {
                        // The wizard stays on the download page here, showing completion with Next
                        // enabled, and the package server records no requests.
                        Assert.Equal((int) InstallSteps.Step3_Download, form.Field<UnselectableTabControl>("unselectableTabControl").SelectedIndex);
                        Assert.Equal("Progress: Download completed", form.Field<Label>("Step3_Download_ProgressLabel").Text);
                        Assert.True(form.Field<Button>("BtnNext").Enabled);
                    });
                    Assert.Equal(0, package.Requests);
                }
                finally
                {
                    Finish(form);
                }
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AWrongChecksumOrAFailedDownloadOffersRetry(bool wrongChecksum)
        {
            using (var package = new ServerPackage(18094))
            {
                PrepareHost(package);
                var license = InstallerData.Instance.ServerLicense;
                // With true, the checksum becomes a string of zeros used as a wrong checksum. With
                // false, the checksum is kept but the same server is asked for a file it does not
                // serve. Both cases end in a failed download.
                if (wrongChecksum) license.DownloadMD5 = new string('0', 32);
                else license.DownloadUrl = "http://127.0.0.1:18094/Missing.zip";
                var form = OpenAtDownload();
                try
                {
                    TestHost.WaitFor(() => form.Field<Button>("BtnRetry").Visible);
                    TestHost.Run(() => Assert.Equal("Progress: Download failed", form.Field<Label>("Step3_Download_ProgressLabel").Text));

                    // Restoring the real URL and MD5 before Retry lets the second attempt succeed.
                    license.DownloadMD5 = package.MD5;
                    license.DownloadUrl = package.Url;
                    TestHost.Run(() => form.Field<Button>("BtnRetry").PerformClick());
                    TestHost.WaitFor(() => Page(form) == (int) InstallSteps.Step3_Summary);
                    // There are two requests in both cases. With a wrong checksum, the package is
                    // fetched once and again on retry. With the missing file, the failed request
                    // also reaches this server on port 18094, and the retry then fetches the
                    // package.
                    Assert.Equal(2, package.Requests);
                }
                finally
                {
                    Finish(form);
                }
            }
        }

        [Fact]
        public void SummaryListsTheSettingsWithoutPasswordsAndCopiesThem()
        {
            // Only InstallerData values are needed here, so no package or certificate is prepared.
            TestHost.NewHost();
            var data = InstallerData.Instance;
            data.NetworkHostname = "jalnelin.example.com";
            data.NetworkBindToIP = true;
            data.NetworkIPAddress = "192.0.2.10";
            data.SQLServerName = "sqlhost";
            data.SQLUseInstanceName = true;
            data.SQLInstanceName = "SQLEXPRESS";
            data.SQLUsername = "installer";
            data.SQLPassword = "Hidden123";
            data.UseTrialLicense = true;
            data.LicenseCustomerName = "Jane Tester";
            data.LicenseCompanyName = "Example Ltd";
            data.LicenseEmailAddress = "jane@example.com";
            data.LicenseCountry = Country.AllCountries.First();
            var form = TestHost.OpenWizard();
            try
            {
                TestHost.Run(() =>
                {
                    // The private summary builder is called directly; its text must hold every
                    // value set above except the SQL password.
                    var text = (string) form.Call("Step3_Summary_GetSummaryText");
                    foreach (var expected in new[] { "jalnelin.example.com", "192.0.2.10", "sqlhost", "SQLEXPRESS", "SQL Server", "installer", "Trial", "Jane Tester", "Example Ltd", "jane@example.com", data.LicenseCountry.ToString() })
                    {
                        Assert.Contains(expected, text);
                    }
                    Assert.DoesNotContain("Hidden123", text);

                    // The copy handler is invoked with null sender and arguments after the text
                    // box is filled, and the clipboard must then hold the same text.
                    form.Field<RichTextBox>("Step3_Summary_SummaryTextBox").Text = text;
                    form.Call("Step3_Summary_CopyLinkLabel_LinkClicked", null, null);
                    Assert.Equal(text, Clipboard.GetText());
                });
            }
            finally
            {
                TestHost.CloseWizard(form);
            }
        }

        /// <summary>
        /// Joins the parts under INSTALL_DIR and returns that file's text; for example, Read("App",
        /// "Web.config") reads INSTALL_DIR\App\Web.config.
        /// </summary>
        private static string Read(params string[] path)
        {
            return File.ReadAllText(Path.Combine(new[] { InstallerData.INSTALL_DIR }.Concat(path).ToArray()));
        }

        [Fact]
        public void InstallRunsEveryActionAndTheResultPageShowsTheServer()
        {
            using (var package = new ServerPackage(18095))
            {
                PrepareHost(package);
                var form = OpenAtDownload();
                try
                {
                    TestHost.WaitFor(() => Page(form) == (int) InstallSteps.Step3_Summary);
                    // The longer limit of 120 covers the whole install run, and Actions supplies
                    // every action's state if the wait runs out.
                    TestHost.Run(() => form.Field<Button>("BtnInstall").PerformClick());
                    TestHost.WaitFor(() => Page(form) == (int) InstallSteps.Step4_Result, 120, () => Actions(form));

                    TestHost.Run(() =>
                    {
                        Assert.Equal("jalnelin.example.com", form.Field<Label>("Step4_Result_ServerNameLabel").Text);
                        Assert.Equal("https://jalnelin.example.com", form.Field<LinkLabel>("Step4_Result_WebAppLinkLabel").Text);
                        Assert.Equal("https://jalnelin.example.com/api", form.Field<Label>("Step4_Result_WebAPILinkLabel").Text);
                        Assert.Equal("Finish", form.Field<Button>("BtnNext").Text);
                    });

                    using (var sql = new SQLHelper(InstallerData.Instance)) Assert.True(sql.DatabaseExists("pcmonitor"));
                    // The host's application XML must now hold five pools in this order and one
                    // started site with five applications at matching paths. It must also hold
                    // settings for the web application under location path "jalnelin/web".
                    var iis = XDocument.Load(Path.Combine(Host, "applicationHost.xml"));
                    Assert.Equal(new[] { "jalnelin_ws", "jalnelin_web", "jalnelin_api", "jalnelin_remote", "jalnelin_app" },
                        iis.Descendants("applicationPools").Elements().Select(pool => (string) pool.Attribute("name")));
                    var site = iis.Descendants("site").Single();
                    Assert.Equal("Started", (string) site.Attribute("state"));
                    Assert.Equal(new[] { "/", "/web", "/api", "/remote", "/app" }, site.Elements("application").Select(a => (string) a.Attribute("path")));
                    var web = iis.Root.Elements("location").Single(location => (string) location.Attribute("path") == "jalnelin/web").Element("system.webServer");
                    Assert.Equal("index.html", (string) web.Element("defaultDocument").Element("files").Element("add").Attribute("value"));
                    Assert.Equal("8", (string) web.Element("security").Element("access").Attribute("sslFlags"));
                    // The configuration files are rewritten with the database name, the hostname
                    // and the product key; the App file's whole text is compared.
                    Assert.Contains("Initial Catalog=pcmonitor", Read("Service", "Web.config"));
                    Assert.Equal("<server>jalnelin.example.com</server><key>ABCDE-FGHIJ-KLMNO-PQRST-UVWXY</key>", Read("App", "Web.config"));
                    Assert.Equal("licence", File.ReadAllText(InstallerData.LICENSE_PATH));
                    Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", File.ReadAllText(InstallerData.PRODUCT_KEY_PATH));
                    // Rows of services.tsv are "name<TAB>status", and ServiceController.Start
                    // writes the status Running, so this row shows the updater service was added
                    // and started.
                    Assert.Contains("JalnelinServerUpdate\tRunning", File.ReadAllText(Path.Combine(Host, "services.tsv")));

                    // No message box was shown during the whole install.
                    Assert.Empty(TestHost.Messages);
                }
                finally
                {
                    Finish(form);
                }
            }
        }

        [Fact]
        public void AFailedInstallRollsBackOnRetryAndEndsFailed()
        {
            using (var package = new ServerPackage(18096))
            {
                // Without a certificate for the hostname the install cannot complete, and the
                // wizard offers Retry instead of moving on.
                PrepareHost(package, certificate: false);
                var form = OpenAtDownload();
                try
                {
                    TestHost.WaitFor(() => Page(form) == (int) InstallSteps.Step3_Summary);
                    TestHost.Run(() => form.Field<Button>("BtnInstall").PerformClick());
                    TestHost.WaitFor(() => form.Field<Button>("BtnRetry").Visible, 120, () => Actions(form));
                    // The database created before the failure still exists at this point, so the
                    // later check shows the rollback removed it.
                    using (var sql = new SQLHelper(InstallerData.Instance)) Assert.True(sql.DatabaseExists("pcmonitor"));

                    // Retry here ends on the result page headed Failed, not in a finished install.
                    TestHost.Run(() => form.Field<Button>("BtnRetry").PerformClick());
                    TestHost.WaitFor(() => Page(form) == (int) InstallSteps.Step4_Result, 120, () => Actions(form));
                    TestHost.Run(() => Assert.Equal("Failed", form.Field<Label>("Step4_Result_HeadingLabel").Text));

                    // After rollback no database, no application pools and no install folder
                    // remain.
                    using (var sql = new SQLHelper(InstallerData.Instance)) Assert.False(sql.DatabaseExists("pcmonitor"));
                    Assert.Empty(XDocument.Load(Path.Combine(Host, "applicationHost.xml")).Descendants("applicationPools").Elements());
                    Assert.False(Directory.Exists(InstallerData.INSTALL_DIR));

                    // Finish after a failure starts nothing and closes the wizard.
                    TestHost.Run(() => form.Field<Button>("BtnNext").PerformClick());
                    // The wizard counts as closed when it is disposed or hidden.
                    Assert.True(TestHost.Run(() => form.IsDisposed || !form.Visible));
                }
                finally
                {
                    Finish(form);
                }
            }
        }

        [Fact]
        public void UpdaterServiceIsInstalledStartedAndRemovedByItsRollback()
        {
            // This host folder's services.tsv is where the updater service is registered and
            // looked up.
            var host = TestHost.NewHost();
            Directory.CreateDirectory(Path.Combine(InstallerData.INSTALL_DIR, "Updater"));
            // The .msi file's text carries the service name that is expected to appear in
            // services.tsv.
            File.WriteAllText(Path.Combine(InstallerData.INSTALL_DIR, "Updater", "ServerUpdate_x64.msi"), "ServiceName=JalnelinServerUpdate\n");
            var action = new InstallUpdaterService();
            // An empty error list means success, and the service must then be registered and
            // running.
            Assert.Empty(action.ExecuteAction());
            Assert.True(ServiceHelper.ServiceIsRunning(InstallerData.UPDATER_SERVICE_NAME));

            // Rolling back the same action removes the service that action added.
            Assert.Empty(action.RollbackAction());
            Assert.False(ServiceHelper.ServiceExists(InstallerData.UPDATER_SERVICE_NAME));

            // A service that was there before the install stays after its rollback.
            Assert.Empty(new InstallUpdaterService().ExecuteAction());
            // The action just before was never rolled back, so the service already exists when
            // this one runs; rolling back this action must leave that service in place.
            action = new InstallUpdaterService();
            Assert.Empty(action.ExecuteAction());
            Assert.Empty(action.RollbackAction());
            Assert.True(ServiceHelper.ServiceExists(InstallerData.UPDATER_SERVICE_NAME));
        }

        [Fact]
        public void AConfigurationFileThatCannotBeWrittenIsReported()
        {
            TestHost.NewHost();
            // Windows authentication and a licence holding only a product key are the
            // InstallerData the configuration step reads here.
            InstallerData.Instance.SQLUseWindowsAuthentication = true;
            InstallerData.Instance.ServerLicense = new ServerLicenseContent { ProductKey = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY" };
            // Four of the configuration files are created holding only the %SERVER_URL%
            // placeholder.
            foreach (var file in new[] { new[] { "Admin", "PCMonitorAdmin.exe.config" }, new[] { "Service", "Web.config" }, new[] { "WebApp", "configuration", "settings.pcm" }, new[] { "Service", "crossdomain.xml" } })
            {
                var path = Path.Combine(new[] { InstallerData.INSTALL_DIR }.Concat(file).ToArray());
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "%SERVER_URL%");
            }
            // App\Web.config is missing.
            var error = Assert.Single(new SetConfigurationFiles().ExecuteAction());
            // The action yields exactly one error, for the missing App file, and its message names
            // that file.
            Assert.Equal("Unable to write back to App Configuration file.", error.Message);
        }

        [Theory]
        [InlineData((int) InstallSteps.Step2_NetworkConfiguration, DialogResult.No, false)]
        [InlineData((int) InstallSteps.Step2_NetworkConfiguration, DialogResult.Yes, true)]
        [InlineData((int) InstallSteps.Step4_Result, DialogResult.No, true)]
        public void CancelAsksBeforeClosingExceptOnTheResultPage(int page, DialogResult answer, bool closed)
        {
            TestHost.NewHost();
            // The reply the next confirmation box returns.
            TestHost.Answer = answer;
            var form = TestHost.OpenWizard();
            try
            {
                TestHost.Run(() =>
                {
                    // On the network page, No keeps the wizard open and Yes closes it; on the
                    // result page, Cancel closes it without asking even though No is set.
                    form.Field<UnselectableTabControl>("unselectableTabControl").SelectPage((InstallSteps) page);
                    form.Field<Button>("BtnCancel").PerformClick();
                });
                Assert.Equal(closed, TestHost.Run(() => form.IsDisposed || !form.Visible));
                // The confirmation text is expected only for pages other than the result page.
                Assert.Equal(page != (int) InstallSteps.Step4_Result, TestHost.Messages.Contains("Are you sure you want to cancel the installation?"));
            }
            finally
            {
                TestHost.CloseWizard(form);
            }
        }
    }
}
