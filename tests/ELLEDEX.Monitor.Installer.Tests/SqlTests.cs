namespace ELLEDEX.Monitor.Installer.Tests
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ELLEDEX.Monitor.Installer.Controls;
    using ELLEDEX.Monitor.Installer.Forms;
    using ELLEDEX.Monitor.Installer.Helpers;
    using ELLEDEX.Monitor.Installer.Install.Actions.SQL;
    using ELLEDEX.Monitor.Installer.Requirements.Checks;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.SQL;
    using ELLEDEX.Monitor.Installer.WebService;
    using Xunit;

    /// <summary>
    /// Shares the Wizard collection, so these tests never run alongside the requirement tests that
    /// use the same InstallerData.Instance.
    /// </summary>
    [Collection("Wizard")]
    public class SqlTests
    {
        /// <summary>
        /// Writes straight to InstallerData.Instance, which SQLHelper and the check and action
        /// classes read.
        /// </summary>
        private static void UseServer(string server, string username = "sa", string password = "Secret123")
        {
            InstallerData.Instance.SQLServerName = server;
            InstallerData.Instance.SQLUsername = username;
            InstallerData.Instance.SQLPassword = password;
        }

        /// <summary>
        /// Returns every row as an object array in column order; an empty result gives an empty
        /// list.
        /// </summary>
        private static List<object[]> Query(string database, string sql)
        {
            // The connection string comes from the installer's own helper, so the query logs in
            // with the same credentials the installer uses.
            var connectionString = SQLHelper.GetConnectionString(InstallerData.Instance, database);
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                var rows = new List<object[]>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
                return rows;
            }
        }

        /// <summary>
        /// Fills the connection page in remote mode and clicks Next. The test passes when the
        /// wizard has moved on to the licence page. A null instance leaves the named-instance
        /// fields untouched.
        /// </summary>
        private static bool PageTest(string server, string instance, string username, string password)
        {
            var form = TestHost.OpenWizard();
            try
            {
                return TestHost.Run(() =>
                {
                    var tabs = form.Field<UnselectableTabControl>("unselectableTabControl");
                    tabs.SelectPage(InstallSteps.Step2_SQLConnectionTest);
                    form.Field<RadioButton>("Step2_SQLConnectionTest_RemoteInstallationRadioButton").Checked = true;
                    form.Field<TextBox>("Step2_SQLConnectionTest_ServerNameTextBox").Text = server;
                    if (instance != null)
                    {
                        form.Field<RadioButton>("Step2_SQLConnectionTest_NamedInstanceRadio").Checked = true;
                        form.Field<TextBox>("Step2_SQLConnectionTest_NamedInstanceTextBox").Text = instance;
                    }
                    form.Field<TextBox>("Step2_SQLConnectionTest_UsernameTextBox").Text = username;
                    form.Field<TextBox>("Step2_SQLConnectionTest_PasswordTextBox").Text = password;
                    form.Field<Button>("BtnNext").PerformClick();
                    // Read in the same UI call as the click, so the page change must happen inside
                    // the click's handler to count as a pass.
                    return tabs.SelectedIndex == (int) InstallSteps.Step2_License;
                });
            }
            finally
            {
                TestHost.CloseWizard(form);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("SQLEXPRESS")]
        public void ConnectionPageAcceptsAGoodLoginAndMovesToTheLicensePage(string instance)
        {
            TestHost.NewHost();
            using (var named = instance == null ? null : StandInServer.SqlServer(14333, "--instance " + instance))
            {
                // The default case puts the port in the server field, while the named case gives
                // only the address and relies on the instance name.
                Assert.True(PageTest(instance == null ? "127.0.0.1," + StandInServer.Sql.Value.Port : "127.0.0.1", instance, "sa", "Secret123"));
            }
            Assert.Empty(TestHost.Messages);
            Assert.Equal("sa", InstallerData.Instance.SQLUsername);
            // The stored instance name is the empty string when none was entered, not null.
            Assert.Equal(instance ?? "", InstallerData.Instance.SQLInstanceName);
        }

        [Theory]
        [InlineData("sa", "Wrong123", "Login failed for user 'sa'.")]
        [InlineData("limited", "Limited123", "SQL Server user does not have the required permissions.")]
        [InlineData("s a", "Secret123", "SQL username can only contain alphanumeric characters.")]
        [InlineData("sa", "Secret 123", "SQL password can only contain alphanumeric characters.")]
        [InlineData("", "Secret123", "SQL username field is required when not using Windows authentication.")]
        public void ConnectionPageStopsWithTheReason(string username, string password, string reason)
        {
            TestHost.NewHost();
            // Each case stops on the connection page for its own reason: a wrong password, a user
            // without permissions, a space in the name or password, or an empty username.
            Assert.False(PageTest("127.0.0.1," + StandInServer.Sql.Value.Port, null, username, password));
            Assert.Contains(TestHost.Messages, message => message.Contains(reason));
        }

        [Fact]
        public void ConnectionPageRefusesAServerOlderThan2012()
        {
            TestHost.NewHost();
            using (var old = StandInServer.SqlServer(14334, "--version 10.50.1600"))
            {
                Assert.False(PageTest("127.0.0.1," + old.Port, null, "sa", "Secret123"));
            }
            Assert.Contains("Incompatible SQL Server. Please upgrade to version '11.0'.", TestHost.Messages);
        }

        [Fact]
        public void ConnectionPageRefusesAnExistingDatabase()
        {
            TestHost.NewHost();
            UseServer("127.0.0.1," + StandInServer.Sql.Value.Port);
            // Creates the database beforehand, so the page finds it already on the server.
            using (var sql = new SQLHelper(InstallerData.Instance)) sql.CreateDatabase("pcmonitor");
            try
            {
                Assert.False(PageTest("127.0.0.1," + StandInServer.Sql.Value.Port, null, "sa", "Secret123"));
                Assert.Contains(TestHost.Messages, message => message.StartsWith("Database 'pcmonitor' was found on the server."));
            }
            finally
            {
                // Dropped again, so the shared server does not carry the database into later
                // tests.
                using (var sql = new SQLHelper(InstallerData.Instance)) sql.DeleteDatabase("pcmonitor");
            }
        }

        [Fact]
        public void TheDetailsOfAFailedCreateDatabaseShowTheWholeMessageAboveTheSolution()
        {
            TestHost.NewHost();
            UseServer("127.0.0.1," + StandInServer.Sql.Value.Port);
            using (var sql = new SQLHelper(InstallerData.Instance)) sql.CreateDatabase("pcmonitor");
            try
            {
                // The database already exists, so the create action fails with one error whose
                // message runs over several lines.
                var errors = new CreateDatabase().ExecuteAction();
                var error = Assert.Single(errors);
                Assert.StartsWith("An error occured while creating database 'pcmonitor'.\n", error.Message);
                TestHost.Run(() =>
                {
                    using (var dialog = new SolutionExplorerDialog(errors))
                    {
                        var group = dialog.Controls[0].Controls.OfType<GroupBox>().Single();
                        var labels = group.Controls.OfType<Label>().ToList();
                        // The first label shows the tag followed by the whole message, and the
                        // second shows the solution.
                        Assert.Equal(new[] { error.Tag + error.Message, error.Solution }, labels.Select(label => label.Text));
                        // The first label must be tall enough for every line of the message. For
                        // example, a three-line message needs at least three font heights.
                        Assert.True(labels[0].Height >= error.Message.Split('\n').Length * labels[0].Font.Height);
                        Assert.True(labels[0].Bottom <= labels[1].Top);
                        // The solution label sits below the message, at least two lines tall, and
                        // inside the group box.
                        Assert.True(labels[1].Height >= 2 * labels[1].Font.Height && labels[1].Bottom <= group.Height);
                    }
                });
            }
            finally
            {
                using (var sql = new SQLHelper(InstallerData.Instance)) sql.DeleteDatabase("pcmonitor");
            }
        }

        [Fact]
        public void WindowsAuthenticationFailsWithTheClientMessage()
        {
            TestHost.NewHost();
            var form = TestHost.OpenWizard();
            try
            {
                TestHost.Run(() =>
                {
                    form.Field<UnselectableTabControl>("unselectableTabControl").SelectPage(InstallSteps.Step2_SQLConnectionTest);
                    form.Field<RadioButton>("Step2_SQLConnectionTest_LocalInstallationRadioButton").Checked = true;
                    // Choosing a local installation leaves Windows authentication checked, so the
                    // connection test uses it.
                    Assert.True(form.Field<CheckBox>("Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox").Checked);
                    // The call returns false when the connection fails, and the client's error
                    // text is shown as a message.
                    Assert.False((bool) form.Call("Step2_SQLConnectionTest_NotifyTestConnection", true));
                });
            }
            finally
            {
                TestHost.CloseWizard(form);
            }
            Assert.Contains(TestHost.Messages, message => message.StartsWith("An error occurred while connecting to the SQL Server."));
        }

        [Fact]
        public void ServerChecksReportAnExistingDatabaseAndTheFixDropsIt()
        {
            TestHost.NewHost();
            UseServer("127.0.0.1," + StandInServer.Sql.Value.Port);
            var checks = new SQLServerChecks();
            // The same checks instance is used for every run, which shows it keeps no state
            // between runs.
            Assert.Empty(checks.ExecuteCheck());

            using (var sql = new SQLHelper(InstallerData.Instance)) sql.CreateDatabase("pcmonitor");
            var error = Assert.Single(checks.ExecuteCheck());
            Assert.IsType<DatabaseAlreadyExistsError>(error);

            // Repair drops the database, which the next two lines confirm.
            Assert.True(error.Repair());
            using (var sql = new SQLHelper(InstallerData.Instance)) Assert.False(sql.DatabaseExists("pcmonitor"));
            // Run again after the fix, the same checks pass.
            Assert.Empty(checks.ExecuteCheck());
        }

        [Fact]
        public void ServerChecksReportMissingPermissions()
        {
            TestHost.NewHost();
            UseServer("127.0.0.1," + StandInServer.Sql.Value.Port, "limited", "Limited123");
            var errors = new SQLServerChecks().ExecuteCheck();
            // Other errors may be reported too; only the presence of the permissions error is
            // asserted.
            Assert.Contains(errors, error => error is SQLPermissionsError);
        }

        [Fact]
        public void DatabaseStepsCreateFillAndRollBackTheDatabase()
        {
            TestHost.NewHost();
            UseServer("127.0.0.1," + StandInServer.Sql.Value.Port);
            InstallerData.Instance.ServerLicense = new ServerLicenseContent { ProductKey = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY" };
            InstallerData.Instance.LicenseEmailAddress = "admin@example.com";
            // The restore action reads its script from the SQL folder under the install directory,
            // so the script is written there first.
            Directory.CreateDirectory(Path.Combine(InstallerData.INSTALL_DIR, "SQL"));
            // The script mixes upper- and lower-case batch separators and ends without one, so the
            // Users row asserted later exists only if every batch ran.
            File.WriteAllText(Path.Combine(InstallerData.INSTALL_DIR, "SQL", "script.sql"),
                "USE [pcmonitor]\nGO\nCREATE TABLE [dbo].[Settings] ([id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY, [settingKey] NVARCHAR(255) NOT NULL,\n" +
                "  [settingValue] NVARCHAR(MAX) NULL, [version] INT NOT NULL, [active] BIT NOT NULL)\nGO\n" +
                "CREATE TABLE [dbo].[Users] ([id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY, [name] NVARCHAR(50) NOT NULL)\ngo\n" +
                "INSERT INTO [dbo].[Users] ([name]) VALUES (N'admin')\n");

            var createDatabase = new CreateDatabase();
            // The steps run in install order: create the database, run the script, grant
            // permissions, then insert the settings.
            Assert.Empty(createDatabase.ExecuteAction());
            Assert.Empty(new RestoreDatabase().ExecuteAction());
            Assert.Empty(new SetDatabasePermissions().ExecuteAction());
            Assert.Empty(new InsertSettingsIntoDatabase().ExecuteAction());

            var settings = Query("pcmonitor", "SELECT settingKey, settingValue FROM Settings ORDER BY id");
            // Settings come back in id order: ProductKey, LicenseFile and AdminEmailAddress, with
            // the product key stored as given.
            Assert.Equal(new[] { "ProductKey", "LicenseFile", "AdminEmailAddress" }, settings.Select(row => (string) row[0]));
            Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", settings[0][1]);
            Assert.Equal("admin", Assert.Single(Query("pcmonitor", "SELECT name FROM [dbo].[Users]"))[0]);
            // The database has exactly one role membership, and it is db_owner.
            Assert.Equal("db_owner", Assert.Single(Query("pcmonitor", "SELECT role FROM sys.database_role_members"))[0]);

            // Rollback is called on the same instance that created the database, and it drops the
            // database again.
            Assert.Empty(createDatabase.RollbackAction());
            using (var sql = new SQLHelper(InstallerData.Instance)) Assert.False(sql.DatabaseExists("pcmonitor"));
        }
    }
}
