/*
 * Drives the wizard's pages: the licence agreement, the network page with its certificate and
 * install code, product key entry and the trial licence details. WithWizard gives each test a
 * fresh host and wizard and runs the body on the UI thread. It then closes the wizard and removes
 * the imported certificates. Controls and handlers are reached by their private names through
 * TestHost.Field and Call. The message boxes that TestHost closes are compared after the body has
 * run.
 */
namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ELLEDEX.Monitor.Installer.Controls;
    using ELLEDEX.Monitor.Installer.Forms;
    using ELLEDEX.Monitor.Installer.Helpers;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using Xunit;

    [Collection("Wizard")]
    public class WizardPagesTests
    {
        /// <summary>
        /// The body runs inside one Run call, so an assertion failure is rethrown on the test
        /// thread and the finally block still cleans up.
        /// </summary>
        private static void WithWizard(Action<MainForm, UnselectableTabControl> test)
        {
            TestHost.NewHost();
            var form = TestHost.OpenWizard();
            try
            {
                TestHost.Run(() => test(form, form.Field<UnselectableTabControl>("unselectableTabControl")));
            }
            finally
            {
                TestHost.CloseWizard(form);
                // Runs even when the body fails, so a certificate imported here cannot make a
                // later lookup succeed.
                Certificates.RemoveAll();
            }
        }

        private static void Click(MainForm form, string button)
        {
            // The button is found by its field name, so renaming the field breaks every test that
            // clicks it.
            form.Field<Button>(button).PerformClick();
        }

        [Fact]
        public void EulaCheckboxEnablesNextAndBackReturnsToTheIntro()
        {
            WithWizard((form, tabs) =>
            {
                Click(form, "BtnNext");
                Assert.Equal((int) InstallSteps.Step1_LicenseAgreement, tabs.SelectedIndex);
                // Next stays disabled until the agreement box is checked.
                Assert.False(form.Field<Button>("BtnNext").Enabled);

                form.Field<CheckBox>("Step1_LicenseAgreement_ConfirmationCheckBox").Checked = true;
                Assert.True(form.Field<Button>("BtnNext").Enabled);

                Click(form, "BtnBack");
                Assert.Equal((int) InstallSteps.Step1_Intro, tabs.SelectedIndex);
            });
        }

        /// <summary>Picks a certificate file the way the Browse button does, which also enables Next.</summary>
        private static void PickCertificate(MainForm form, string path, string password)
        {
            // Sets the text boxes directly in place of the file dialog; Next is enabled by hand
            // just as Browse would enable it.
            form.Field<TextBox>("Step2_NetworkConfiguration_CertificatePathTextBox").Text = path;
            form.Field<TextBox>("Step2_NetworkConfiguration_CertificatePasswordTextBox").Text = password;
            form.Field<Button>("BtnNext").Enabled = true;
        }

        [Fact]
        public void NetworkPageRefusesAnUnreadableCertificateAMissingOrWrongCodeAndABadName()
        {
            // One certificate matches the hostname used on the page and one is for another name.
            var pfx = Certificates.CreatePfx("jalnelin.example.com");
            var otherPfx = Certificates.CreatePfx("other.example.org");
            WithWizard((form, tabs) =>
            {
                // Selecting the licence page directly skips the intro's operating system check.
                tabs.SelectPage(InstallSteps.Step1_LicenseAgreement);
                Click(form, "BtnNext");
                Assert.Equal((int) InstallSteps.Step2_NetworkConfiguration, tabs.SelectedIndex);
                var hostname = form.Field<TextBox>("Step2_NetworkConfiguration_HostnameTextBox");
                var importBox = form.Field<GroupBox>("Step2_NetworkConfiguration_ImportCertificateGroupBox");
                // The hostname box is filled in before the test changes it.
                Assert.NotEqual("", hostname.Text);

                hostname.Text = "jalnelin.example.com";
                Assert.True(importBox.Visible);
                Assert.False(form.Field<Button>("BtnNext").Enabled);

                // These four Next clicks bring up, in order, the import error, the request for an
                // install code, the DNS name error and the refused code asserted below.
                PickCertificate(form, pfx, "Wrong123");
                Click(form, "BtnNext");
                PickCertificate(form, otherPfx, Certificates.Password);
                Click(form, "BtnNext");
                hostname.Text = "not a name";
                Click(form, "BtnNext");
                // A certificate for another name does not count.
                hostname.Text = "jalnelin.example.com";
                Assert.True(importBox.Visible);
                PickCertificate(form, pfx, Certificates.Password);
                form.Field<TextBox>("Step2_NetworkConfiguration_InstallCode").Text = "0123";
                Click(form, "BtnNext");
                // The refused code leaves the wizard on this page with no hostname stored.
                Assert.Equal((int) InstallSteps.Step2_NetworkConfiguration, tabs.SelectedIndex);
                Assert.Null(InstallerData.Instance.NetworkHostname);
            });
            // Distinct collapses repeats of a message, but the order and set of texts must match
            // exactly.
            Assert.Equal(new[]
            {
                "An error occurred while importing the certificate. Make sure the password is correct.",
                "Please enter the install code to continue.",
                "The DNS name is not valid.",
                "Incorrect install code."
            }, TestHost.Messages.Distinct());
        }

        [Fact]
        public void TheHostnameAndTheBindToIPChoiceReachInstallerData()
        {
            WithWizard((form, tabs) =>
            {
                // With the certificate already imported, the page hides the import group and
                // enables Next.
                Assert.True(NetworkHelper.ImportCertificate(Certificates.CreatePfx("jalnelin.example.com"), Certificates.Password));
                tabs.SelectPage(InstallSteps.Step2_NetworkConfiguration);
                form.Field<TextBox>("Step2_NetworkConfiguration_HostnameTextBox").Text = "jalnelin.example.com";
                Assert.False(form.Field<GroupBox>("Step2_NetworkConfiguration_ImportCertificateGroupBox").Visible);
                Assert.True(form.Field<Button>("BtnNext").Enabled);
                form.Field<CheckBox>("Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress").Checked = true;
                var addresses = form.Field<ComboBox>("Step2_NetworkConfiguration_IPAddressesComboBox");
                // The combo lists exactly the helper's addresses, in the same order.
                Assert.Equal(NetworkHelper.GetAllIPAddresses(), addresses.Items.Cast<string>());
                Assert.True(addresses.Enabled);

                // Behind the install code: the page's data as Next stores it once the code is accepted.
                form.Call("Step2_NetworkConfiguration_UpdateData");
                Assert.Equal("jalnelin.example.com", InstallerData.Instance.NetworkHostname);
                Assert.True(InstallerData.Instance.NetworkBindToIP);
                // The stored address is the combo's first item.
                Assert.Equal(addresses.Items[0], InstallerData.Instance.NetworkIPAddress);
            });
            // This path shows no message box at all.
            Assert.Empty(TestHost.Messages);
        }

        /// <summary>
        /// An exact name matches, and the wildcard matches one more label under example.com. A
        /// wildcard for another domain, the bare example.com and a certificate for a deeper name do
        /// not match.
        /// </summary>
        [Theory]
        [InlineData("jalnelin.example.com", "jalnelin.example.com", true)]
        [InlineData("*.example.com", "monitor.example.com", true)]
        [InlineData("*.example.com", "monitor.example.org", false)]
        [InlineData("*.example.com", "example.com", false)]
        [InlineData("monitor.jalnelin.example.com", "jalnelin.example.com", false)]
        public void CertificateIsFoundByNameOrWildcard(string certificateName, string hostname, bool found)
        {
            // No wizard here, so this runs on the test thread.
            try
            {
                Assert.True(NetworkHelper.ImportCertificate(Certificates.CreatePfx(certificateName), Certificates.Password));
                Assert.Equal(found, NetworkHelper.CertificateExistsForHostname(hostname));
            }
            finally
            {
                Certificates.RemoveAll();
            }
        }

        /// <summary>
        /// Each character goes through the form's KeyPress handler first. A handled character is
        /// dropped, a backspace removes the last character and anything else is appended. The caret
        /// is moved to the end after each key, as typing would leave it.
        /// </summary>
        private static void Type(MainForm form, TextBox box, string keys)
        {
            foreach (var key in keys)
            {
                var e = new KeyPressEventArgs(key);
                form.Call("ProductKeyTextBox_KeyPress", box, e);
                if (e.Handled) continue;
                if (key == '\b') box.Text = box.Text.Remove(box.TextLength - 1);
                else box.AppendText(key.ToString());
                box.Select(box.TextLength, 0);
            }
        }

        [Fact]
        public void ProductKeyIsGroupedByDashesAndNextNeedsKeyAndLicenseFile()
        {
            WithWizard((form, tabs) =>
            {
                tabs.SelectPage(InstallSteps.Step2_License);
                form.Field<RadioButton>("Step2_License_LicenseRadioButton").Checked = true;
                var key = form.Field<TextBox>("Step2_License_ProductKeyTextBox");
                // A dash goes in after five characters and '#' is dropped, giving "ABCDE-12". Two
                // backspaces then leave "ABCDE", so the trailing dash goes with the last digit.
                Type(form, key, "ABCDE1#2");
                Assert.Equal("ABCDE-12", key.Text);
                Type(form, key, "\b\b");
                Assert.Equal("ABCDE", key.Text);
                Type(form, key, "FGHIJKLMNOPQRSTUVWXYZ");
                Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", key.Text);
                // 29 is 25 characters plus four dashes; the 26th character is refused.
                Type(form, key, "Z");
                Assert.Equal(29, key.TextLength);
                // A full key alone does not enable Next.
                Assert.False(form.Field<Button>("BtnNext").Enabled);

                form.Field<TextBox>("Step2_License_LicenseFileTextBox").Text = "license.pcmlx";
                // Validation passes once both the key and a licence file name are set.
                Assert.True((bool) form.Call("Step2_License_Validate"));
                Assert.True(form.Field<Button>("BtnNext").Enabled);
            });
        }

        [Theory]
        [InlineData("Jane", "Example Ltd", "jane@example.com", "Your name must be at least six characters.")]
        [InlineData("Jane Tester", "EL", "jane@example.com", "Your company must be at least three characters.")]
        [InlineData("Jane Tester", "Example Ltd", "jane@example", "Invalid email address.")]
        public void TrialDetailsRefuseShortNamesAndBadEmail(string name, string company, string email, string reason)
        {
            WithWizard((form, tabs) =>
            {
                tabs.SelectPage(InstallSteps.Step2_License);
                form.Field<RadioButton>("Step2_License_TrialLicenseRadioButton").Checked = true;
                Click(form, "BtnNext");
                Assert.Equal((int) InstallSteps.Step2_LicenseDetails, tabs.SelectedIndex);
                var countries = form.Field<ComboBox>("Step2_LicenseDetails_CountriesComboBox");
                // More than 100 countries are loaded, and the default country is selected by
                // reference.
                Assert.True(countries.Items.Count > 100);
                Assert.Same(Country.DefaultCountry, countries.SelectedItem);

                // Each case breaks one rule, and the other two fields are valid.
                form.Field<TextBox>("Step2_LicenseDetails_CustomerNameTextBox").Text = name;
                form.Field<TextBox>("Step2_LicenseDetails_CompanyNameTextBox").Text = company;
                form.Field<TextBox>("Step2_LicenseDetails_EmailAddressTextBox").Text = email;
                Click(form, "BtnNext");
                Assert.Equal((int) InstallSteps.Step2_LicenseDetails, tabs.SelectedIndex);
                // A refusal keeps the page and leaves Next enabled.
                Assert.True(form.Field<Button>("BtnNext").Enabled);
            });
            // Exactly one distinct message is shown, the case's reason.
            Assert.Equal(new[] { reason }, TestHost.Messages.Distinct());
        }
    }
}
