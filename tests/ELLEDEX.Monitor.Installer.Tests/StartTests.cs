/*
 * Tests how the installer wizard starts. It should open on the intro page with Back disabled, and
 * Next on the intro should check the emulated operating system. Each test makes a fresh host,
 * opens the wizard, asserts on the UI thread through TestHost.Run and closes the wizard in
 * finally.
 */
namespace ELLEDEX.Monitor.Installer.Tests
{
    using System.Windows.Forms;
    using ELLEDEX.Monitor.Installer.Controls;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using Xunit;

    /// <summary>
    /// Test classes in the same xUnit collection do not run in parallel, so they do not share the
    /// host environment at the same time.
    /// </summary>
    [Collection("Wizard")]
    public class StartTests
    {
        [Fact]
        public void WizardOpensOnTheIntroPage()
        {
            TestHost.NewHost();
            var form = TestHost.OpenWizard();
            try
            {
                TestHost.Run(() =>
                {
                    Assert.Equal((int) InstallSteps.Step1_Intro, form.Field<UnselectableTabControl>("unselectableTabControl").SelectedIndex);
                    Assert.False(form.Field<Button>("BtnBack").Enabled);
                    Assert.True(form.Field<Button>("BtnNext").Enabled);
                });
            }
            finally
            {
                TestHost.CloseWizard(form);
            }
        }

        /// <summary>
        /// Version 6.3.9600 with type 3 moves on to the licence agreement with no warning.
        /// 10.0.14393 with type 1 and 6.1.7601 with type 3 stay on the intro and show the warning.
        /// </summary>
        [Theory]
        [InlineData("6.3.9600", 3, (int) InstallSteps.Step1_LicenseAgreement, false)]
        [InlineData("10.0.14393", 1, (int) InstallSteps.Step1_Intro, true)]
        [InlineData("6.1.7601", 3, (int) InstallSteps.Step1_Intro, true)]
        public void IntroNextChecksForAWindowsServer2012OrNewer(string version, int productType, int expected, bool warned)
        {
            TestHost.NewHost();
            // Must follow NewHost, which sets HOST_STANDIN_DIR, and come before OpenWizard so the
            // wizard reads this os.conf.
            TestHost.SetOperatingSystem(version, productType);
            var form = TestHost.OpenWizard();
            try
            {
                TestHost.Run(() => form.Field<Button>("BtnNext").PerformClick());

                TestHost.Run(() => Assert.Equal(expected, form.Field<UnselectableTabControl>("unselectableTabControl").SelectedIndex));
                // Read outside Run because Messages takes its own lock and returns a copy.
                Assert.Equal(warned, TestHost.Messages.Contains("Windows Server 2012 (or newer) is required!"));
            }
            finally
            {
                TestHost.CloseWizard(form);
            }
        }
    }
}
