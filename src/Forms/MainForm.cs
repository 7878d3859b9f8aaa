/*
 * Runs a multi-page installer wizard inside one form. The selected tab index is cast to an
 * InstallSteps value, and each button handler switches on it to choose the next page, set which
 * buttons show, and start that page's engine. Values entered on the pages are copied into the
 * shared InstallerData.Instance object, which later steps and helpers such as SQLHelper read. The
 * Next button walks this path: OS check, license agreement, network configuration, SQL connection
 * test, license choice, optional trial details, requirement checks, activation, download, summary,
 * install and result. Back, Retry and Install follow parts of that path. A static progress window
 * covers blocking work.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Install;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Types.Enums;

namespace ELLEDEX.Monitor.Installer.Forms
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Advances the wizard one page from the current tab. Each case checks or stores that
        /// page's input, selects the next page, sets the buttons, and often starts the next page's
        /// work. A failed check breaks out of the switch without changing page, so the user stays
        /// where they are.
        /// </summary>
        private void BtnNext_Click(object sender, EventArgs e)
        {
            // The cast depends on the tab pages being in the same order as the InstallSteps
            // values, since SelectPage and SelectedIndex are treated as the same numbering.
            var installStep = (InstallSteps) unselectableTabControl.SelectedIndex;

            switch (installStep)
            {
                case InstallSteps.Step1_Intro:
                    // The OS values are detected only on the first click and kept in
                    // InstallerData, so returning to the intro page does not query them again.
                    if (!InstallerData.Instance.OperatingSystem.HasValue)
                    {
                        InstallerData.Instance.OperatingSystem = NetworkHelper.GetOperatingSystemVersion();
                    }
                    if (!InstallerData.Instance.ServerOperatingSystem.HasValue)
                    {
                        InstallerData.Instance.ServerOperatingSystem = NetworkHelper.IsServerOperatingSystem();
                    }

                    // Stops unless the machine was detected as a server OS newer than Windows
                    // Server 2008. A null server flag also fails here, because null is not equal
                    // to true.
                    if (InstallerData.Instance.ServerOperatingSystem != true || InstallerData.Instance.OperatingSystem <= OperatingSystemVersion.WindowsServer2008)
                    {
                        MessageBox.Show("Windows Server 2012 (or newer) is required!", "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    CheckContext();

                    BtnNext.Focus();
                    break;
                // The version-failure page's Next button closes the installer, and the closing
                // handler lets it close without asking.
                case InstallSteps.Step1_VersionCheckFail:
                    Close();
                    break;
                case InstallSteps.Step1_LicenseAgreement:
                    // The network page is selected and repainted with DoEvents before the lookup
                    // below blocks the UI thread, so the user sees the new page behind the
                    // progress window.
                    unselectableTabControl.SelectPage(InstallSteps.Step2_NetworkConfiguration);
                    Application.DoEvents();
                    // The hostname is looked up only while the box is empty, so a value the user
                    // typed survives going back and forward.
                    if (string.IsNullOrEmpty(Step2_NetworkConfiguration_HostnameTextBox.Text))
                    {
                        ShowProgress("Checking network information...");
                        // Falls back to the machine name. The public IP is reverse-resolved on a
                        // delegate thread, with 2000 passed as that lookup's timeout, and the UI
                        // waits at most 10 seconds. Whatever the captured variable holds when the
                        // wait ends is written to the box, and a later result from the
                        // still-running lookup does not reach it.
                        var hostname = Environment.MachineName;
                        new Action(() =>
                        {
                            hostname = NetworkHelper.GetReverseDNS(NetworkHelper.GetPublicIPAddress(), 2000);
                        }).BeginInvoke(null, null).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10));
                        Step2_NetworkConfiguration_HostnameTextBox.Text = hostname;
                        HideProgress();
                    }
                    BtnNext.Enabled = Step2_NetworkConfiguration_Validate(false);
                    Step2_NetworkConfiguration_HostnameTextBox.Focus();
                    break;
                case InstallSteps.Step2_NetworkConfiguration:
                    // The certificate import group only takes part when it is visible. A failed
                    // import keeps the wizard on this page and skips validation.
                    if (Step2_NetworkConfiguration_ImportCertificateGroupBox.Visible)
                    {
                        if (Step2_NetworkConfiguration_InstallCertificate() == false)
                        {
                            MessageBox.Show("An error occurred while importing the certificate. Make sure the password is correct.", "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }
                    if (!Step2_NetworkConfiguration_Validate(true))
                    {
                        break;
                    }

                    // The hostname, IP and bind flag are copied into InstallerData only after
                    // validation passes.
                    Step2_NetworkConfiguration_UpdateData();

                    unselectableTabControl.SelectPage(InstallSteps.Step2_SQLConnectionTest);
                    BtnNext.Focus();
                    break;
                case InstallSteps.Step2_SQLConnectionTest:
                    // The wait cursor and progress window must be undone on both the failure and
                    // success branches, because the connection test runs synchronously on the UI
                    // thread.
                    Cursor = Cursors.WaitCursor;
                    ShowProgress("Testing database connection...");

                    if (!Step2_SQLConnectionTest_NotifyTestConnection())
                    {
                        HideProgress();
                        Cursor = Cursors.Default;
                        break;
                    }

                    HideProgress();
                    Cursor = Cursors.Default;

                    // On success the license page is shown and validated, and the SQL settings are
                    // copied again. The test itself already stored them before connecting.
                    unselectableTabControl.SelectPage(InstallSteps.Step2_License);
                    Step2_License_Validate();

                    Step2_SQLConnectionTest_UpdateData();
                    break;
                case InstallSteps.Step2_License:
                    // A trial license goes through the details page; a product key goes straight
                    // to the requirement checks with both navigation buttons disabled while the
                    // engine runs.
                    if (Step2_License_TrialLicenseRadioButton.Checked)
                    {
                        InstallerData.Instance.UseTrialLicense = true;
                        unselectableTabControl.SelectPage(InstallSteps.Step2_LicenseDetails);
                        // An empty customer name means the details page has not been filled yet,
                        // so the country list is loaded and focus goes to the name field.
                        // Otherwise earlier input is kept and Next is focused.
                        if (string.IsNullOrEmpty(InstallerData.Instance.LicenseCustomerName))
                        {
                            Step2_LicenseDetails_LoadCountryList();
                            Step2_LicenseDetails_CustomerNameTextBox.Focus();
                        }
                        else
                        {
                            BtnNext.Focus();
                        }

                        // Calls the change handler directly, with null sender and arguments, so
                        // the Next button reflects the current details before any field is edited.
                        Step2_LicenseDetails_ValidateData(null, null);
                    }
                    else
                    {
                        InstallerData.Instance.UseTrialLicense = false;
                        InstallerData.Instance.ProductKey = Step2_License_ProductKeyTextBox.Text;
                        unselectableTabControl.SelectPage(InstallSteps.Step2_RequirementChecks);
                        BtnNext.Enabled = false;
                        BtnBack.Enabled = false;
                        Step2_RequirementChecks_InitializeEngine();
                    }
                    break;
                case InstallSteps.Step2_LicenseDetails:
                    // Both buttons stay disabled while the details and email address are checked,
                    // and are enabled again only if a check fails.
                    BtnNext.Enabled = false;
                    BtnBack.Enabled = false;
                    // The email check runs only when the final validation has already passed.
                    if (!Step2_LicenseDetails_FinalValidation() || !Step2_LicenseDetails_ValidateEmailAddress())
                    {
                        BtnNext.Enabled = true;
                        BtnBack.Enabled = true;
                        break;
                    }
                    Step2_LicenseDetails_UpdateData();
                    unselectableTabControl.SelectPage(InstallSteps.Step2_RequirementChecks);
                    Step2_RequirementChecks_InitializeEngine();
                    break;
                case InstallSteps.Step2_RequirementChecks:
                    // Leaving the requirement checks starts the license request on the activation
                    // page, and Back is disabled from then on.
                    BtnNext.Enabled = false;
                    unselectableTabControl.SelectPage(InstallSteps.Step3_Activate);
                    Step3_Activate_RequestLicense();
                    BtnBack.Enabled = false;
                    break;
                // Next on the feature-install page returns to the requirement checks and runs them
                // again, the same action as Back on that page.
                case InstallSteps.Step2_InstallFeatures:
                    unselectableTabControl.SelectPage(InstallSteps.Step2_RequirementChecks);
                    BtnNext.Enabled = false;
                    BtnBack.Enabled = false;
                    Step2_RequirementChecks_InitializeEngine();
                    break;
                case InstallSteps.Step3_Activate:
                    // The Back button stays enabled but hidden from the download page on, so it
                    // cannot be clicked.
                    Step3_Activate_StatusLabel.Text = "Status: Contacting remote server...";
                    unselectableTabControl.SelectPage(InstallSteps.Step3_Download);
                    BtnNext.Enabled = false;
                    BtnBack.Enabled = true;
                    BtnBack.Visible = false;
                    Step3_Download_Initialize();
                    break;
                case InstallSteps.Step3_Download:
                    // The summary page swaps Next for the Install button, which BtnInstall_Click
                    // handles for this page.
                    unselectableTabControl.SelectPage(InstallSteps.Step3_Summary);
                    BtnNext.Visible = false;
                    BtnInstall.Visible = true;
                    Step3_Summary_SummaryTextBox.Text = Step3_Summary_GetSummaryText();
                    break;
                // The result page is reached from the install page, and Next becomes Finish. The
                // Cancel button is hidden because closing from the result page no longer asks for
                // confirmation.
                case InstallSteps.Step3_Install:
                    unselectableTabControl.SelectPage(InstallSteps.Step4_Result);
                    BtnCancel.Visible = false;
                    BtnNext.Text = "Finish";
                    // After a rollback only the heading and body remain visible.
                    if (step3_Install_InstallerEngine.Rollbacked)
                    {
                        Step4_Result_InfoLabel.Visible = false;
                        Step4_Result_AddressInfoLabel.Visible = false;
                        Step4_Result_ServerNameLabel.Visible = false;
                        Step4_Result_WebAppURLLabel.Visible = false;
                        Step4_Result_WebAppLinkLabel.Visible = false;
                        Step4_Result_WebAPIURLLabel.Visible = false;
                        Step4_Result_WebAPILinkLabel.Visible = false;
                        Step4_Result_HeadingLabel.Text = "Failed";
                        Step4_Result_BodyLabel.Text = "The installation has failed.";
                    }
                    else
                    {
                        Step4_Result_InfoLabel.Visible = true;

                        if (string.IsNullOrWhiteSpace(InstallerData.Instance.NetworkHostname))
                        {
                            Step4_Result_AddressInfoLabel.Visible = false;
                            Step4_Result_ServerNameLabel.Visible = false;
                            Step4_Result_WebAppURLLabel.Visible = false;
                            Step4_Result_WebAppLinkLabel.Visible = false;
                            Step4_Result_WebAPIURLLabel.Visible = false;
                            Step4_Result_WebAPILinkLabel.Visible = false;
                        }
                        else
                        {
                            Step4_Result_AddressInfoLabel.Visible = true;
                            Step4_Result_ServerNameLabel.Visible = true;
                            Step4_Result_ServerNameLabel.Text = InstallerData.Instance.NetworkHostname
                                .ToLower().Trim();
                            Step4_Result_WebAppURLLabel.Visible = true;
                            Step4_Result_WebAppLinkLabel.Visible = true;
                            Step4_Result_WebAppLinkLabel.Text = string.Format("https://{0}", InstallerData
                                .Instance.NetworkHostname.ToLower().Trim());
                            Step4_Result_WebAPIURLLabel.Visible = true;
                            Step4_Result_WebAPILinkLabel.Visible = true;
                            Step4_Result_WebAPILinkLabel.Text = string.Format("https://{0}/api", InstallerData
                                .Instance.NetworkHostname.ToLower().Trim());
                        }
                    }
                    break;
                // Finish opens the admin executable from the install directory through the shell,
                // only when the install was not rolled back, and then closes the wizard without
                // the confirmation prompt.
                case InstallSteps.Step4_Result:
                    BtnNext.Enabled = false;
                    if (!step3_Install_InstallerEngine.Rollbacked)
                    {
                        new Process
                        {
                            StartInfo =
                            {
                                FileName =
                                    Path.Combine(InstallerData.INSTALL_DIR, "Admin", "PCMonitorAdmin.exe"),
                                UseShellExecute = true
                            }
                        }.Start();
                    }
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Steps back one page. The target usually mirrors the Next path, and Next is re-enabled
        /// because most forward pages disable it until their work finishes.
        /// </summary>
        private void BtnBack_Click(object sender, EventArgs e)
        {
            switch ((InstallSteps) unselectableTabControl.SelectedIndex)
            {
                case InstallSteps.Step1_LicenseAgreement:
                    unselectableTabControl.SelectPage(InstallSteps.Step1_Intro);
                    BtnBack.Enabled = false;
                    BtnNext.Enabled = true;
                    break;
                case InstallSteps.Step2_NetworkConfiguration:
                    unselectableTabControl.SelectPage(InstallSteps.Step1_LicenseAgreement);
                    BtnNext.Enabled = true;
                    break;
                case InstallSteps.Step2_SQLConnectionTest:
                    unselectableTabControl.SelectPage(InstallSteps.Step2_NetworkConfiguration);
                    BtnNext.Enabled = true;
                    break;
                case InstallSteps.Step2_License:
                    unselectableTabControl.SelectPage(InstallSteps.Step2_SQLConnectionTest);
                    BtnNext.Enabled = true;
                    break;
                case InstallSteps.Step2_LicenseDetails:
                    unselectableTabControl.SelectPage(InstallSteps.Step2_License);
                    BtnNext.Enabled = true;
                    break;
                // Returns to the details page for a trial and to the key page otherwise, matching
                // the branch Next took from the license page. The Install button is hidden again
                // and Next restored in its place.
                case InstallSteps.Step2_RequirementChecks:
                    unselectableTabControl.SelectPage(Step2_License_TrialLicenseRadioButton.Checked
                        ? InstallSteps.Step2_LicenseDetails
                        : InstallSteps.Step2_License);
                    BtnNext.Enabled = true;
                    BtnNext.Visible = true;
                    BtnInstall.Visible = false;
                    break;
                // Back on the feature-install page does not go back a page. It reruns the
                // requirement checks, just as Next does there.
                case InstallSteps.Step2_InstallFeatures:
                    unselectableTabControl.SelectPage(InstallSteps.Step2_RequirementChecks);
                    BtnNext.Enabled = false;
                    BtnBack.Enabled = false;
                    Step2_RequirementChecks_InitializeEngine();
                    break;
                case InstallSteps.Step3_Activate:
                    // Going back from activation drops the requested license, so a fresh one is
                    // requested on the next pass. The activation page is also reset to hidden, and
                    // the wizard goes to the details page for a trial, or the key page otherwise.
                    InstallerData.Instance.ServerLicense = null;
                    unselectableTabControl.SelectPage(Step2_License_TrialLicenseRadioButton.Checked
                        ? InstallSteps.Step2_LicenseDetails
                        : InstallSteps.Step2_License);
                    BtnNext.Enabled = true;
                    Step3_Activate_ConfirmLicenseGroupBox.Text = "";
                    Step3_Activate_ConfirmLicenseGroupBox.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Retry is shown after a failed step and reruns that page's work. It hides itself and
        /// restores Next first, so the step's own completion code decides the buttons again.
        /// </summary>
        private void BtnRetry_Click(object sender, EventArgs e)
        {
            switch ((InstallSteps) unselectableTabControl.SelectedIndex)
            {
                case InstallSteps.Step2_RequirementChecks:
                    BtnNext.Visible = true;
                    BtnNext.Enabled = false;
                    BtnRetry.Visible = false;
                    BtnBack.Enabled = false;
                    Step2_RequirementChecks_InitializeEngine();
                    break;

                case InstallSteps.Step2_InstallFeatures:
                    BtnNext.Visible = true;
                    BtnNext.Enabled = false;
                    BtnRetry.Visible = false;
                    BtnBack.Enabled = false;
                    Step2_InstallFeatures_InitializeEngine();
                    break;
                case InstallSteps.Step3_Activate:
                    BtnNext.Visible = true;
                    BtnRetry.Visible = false;
                    Step3_Activate_RequestLicense();
                    break;
                case InstallSteps.Step3_Download:
                    BtnNext.Visible = true;
                    BtnRetry.Visible = false;
                    Step3_Download_StartDownloading();
                    break;
                case InstallSteps.Step3_Install:
                    BtnNext.Visible = true;
                    BtnNext.Enabled = false;
                    BtnRetry.Visible = false;
                    // A retry on the install page starts a rollback rather than a new install
                    // attempt.
                    Step3_Install_Rollback();
                    break;
            }
        }

        /// <summary>
        /// The Install button appears on two pages. On the requirement checks it starts installing
        /// missing features; on the summary it starts the main install. Navigation is disabled in
        /// both cases while the engine runs.
        /// </summary>
        private void BtnInstall_Click(object sender, EventArgs e)
        {
            switch ((InstallSteps) unselectableTabControl.SelectedIndex)
            {
                case InstallSteps.Step2_RequirementChecks:
                    BtnInstall.Visible = false;
                    BtnNext.Visible = true;
                    BtnNext.Enabled = false;
                    BtnBack.Enabled = false;
                    unselectableTabControl.SelectPage(InstallSteps.Step2_InstallFeatures);
                    Step2_InstallFeatures_InitializeEngine();
                    break;
                case InstallSteps.Step3_Summary:
                    BtnInstall.Visible = false;
                    BtnNext.Visible = true;
                    BtnNext.Enabled = false;
                    BtnBack.Enabled = false;
                    unselectableTabControl.SelectPage(InstallSteps.Step3_Install);
                    Step3_Install_InitializeEngine();
                    break;
            }
        }

        /// <summary>
        /// Closing goes through MainForm_FormClosing, which may cancel the close after asking the
        /// user.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing asks for confirmation, except on the update and result pages, where the wizard
        /// has nothing left to do.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var installStep = (InstallSteps) unselectableTabControl.SelectedIndex;
            // The version-failure and result pages are the only pages where Close runs without a
            // prompt. BtnNext_Click relies on this to close from both.
            if (installStep == InstallSteps.Step1_VersionCheckFail || installStep == InstallSteps.Step4_Result)
            {
                return;
            }

            e.Cancel = MessageBox.Show("Are you sure you want to cancel the installation?", "Jalnelin Server Installer",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
        }

        /// <summary>
        /// Bolds the status cell of a row whose text contains "(In Progress)" and makes it the
        /// current cell, so the grid follows the running item. Other cells are reset to the regular
        /// font because formatting runs again as values change.
        /// </summary>
        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the second column is styled, and a row index of -1 is the header row, which is
            // skipped.
            if (e.ColumnIndex != 1 || e.RowIndex == -1)
            {
                return;
            }

            var dataGridView = (DataGridView) sender;
            var dataGridViewCell = dataGridView[e.ColumnIndex, e.RowIndex];
            if (dataGridViewCell.Value.ToString().Contains("(In Progress)"))
            {
                dataGridViewCell.Style.Font = boldCellFont;
                dataGridView.CurrentCell = dataGridViewCell;
            }
            else
            {
                dataGridViewCell.Style.Font = regularCellFont;
            }
        }

        /// <summary>
        /// Formats a product key as five groups of five letters or digits separated by dashes, 29
        /// characters in all (25 characters plus 4 dashes). KeyPress runs before the typed
        /// character is inserted, so a dash is appended ahead of the character that starts each new
        /// group.
        /// </summary>
        private void ProductKeyTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            var textBox = (TextBox) sender;
            // CTRL+V
            if (e.KeyChar == 22)
            {
                // Paste goes through the default handling without the filters or dash insertion
                // below.
                return;
            }

            // Blocks anything but letters, digits and backspace (8), and blocks every key but
            // backspace once the text holds 29 characters.
            if ((!char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != 8) ||
                (textBox.TextLength == 29 && e.KeyChar != 8))
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar != 8)
            {
                var lastIndexOfDash = textBox.Text.LastIndexOf('-');
                // The flag is raised only while the dash is appended and is cleared right after.
                productKeyChanging = true;
                // Example: "ABCDE" has no dash and length 5, so a dash is appended and the next
                // key gives "ABCDE-F". In "ABCDE-FGHIJ" the last dash is at index 5 and the length
                // is 11, and 11 - 5 = 6, so another dash is added.
                if (lastIndexOfDash != -1 && textBox.TextLength - lastIndexOfDash == 6)
                {
                    textBox.AppendText("-");
                }
                else if (textBox.TextLength == 5)
                {
                    textBox.AppendText("-");
                }

                productKeyChanging = false;
            }

            // Up to four characters, backspace is left entirely to the default handling.
            if (textBox.TextLength <= 4)
            {
                return;
            }

            // Example: "ABCDE-F" has a dash second from the end, so the dash is removed here
            // giving "ABCDEF". The keypress is not marked handled, so the default backspace then
            // deletes "F", leaving "ABCDE".
            if (e.KeyChar == 8 && textBox.Text[textBox.TextLength - 2] == '-')
            {
                textBox.Text = textBox.Text.Remove(textBox.TextLength - 2, 1);
                textBox.Select(textBox.TextLength, 0);
            }
            else if (e.KeyChar == 8)
            {
                // Any other backspace deletes the last character by hand and marks the key
                // handled, so the default backspace does not delete a second character. The caret
                // always moves to the end, so these edits only work at the end of the text.
                textBox.Text = textBox.Text.Remove(textBox.TextLength - 1, 1);
                textBox.Select(textBox.TextLength, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the message on the shared static progress window, shows it if hidden, and pumps
        /// messages so it paints before the caller starts blocking work.
        /// </summary>
        private static void ShowProgress(string message = "Please wait...")
        {
            progress.SetMessage(message);
            if (!progress.Visible)
            {
                progress.Show();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// The progress window can be hidden from a worker thread. When called off its UI thread,
        /// the hide is marshalled through Invoke with the form as the argument.
        /// </summary>
        private static void HideProgress()
        {
            InvokeMethodHandler invokeMethodHandler = obj => { ((Form) obj).Hide(); };

            if (progress.InvokeRequired)
            {
                progress.Invoke(invokeMethodHandler, new object[] {progress});
            }
            else
            {
                progress.Hide();
            }
        }

        /// <summary>
        /// Next on the license agreement page is enabled only while the confirmation box is ticked.
        /// </summary>
        private void Step1_LicenseAgreement_ConfirmationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            BtnNext.Enabled = Step1_LicenseAgreement_ConfirmationCheckBox.Checked;
        }

        /// <summary>
        /// Copies the SQL page into InstallerData. The instance name is stored as an empty string
        /// unless a named instance is selected. The username and password are stored even when
        /// Windows authentication is chosen.
        /// </summary>
        private void Step2_SQLConnectionTest_UpdateData()
        {
            InstallerData.Instance.SQLServerName = Step2_SQLConnectionTest_ServerNameTextBox.Text;
            InstallerData.Instance.SQLUseInstanceName = Step2_SQLConnectionTest_NamedInstanceRadio.Checked;
            InstallerData.Instance.SQLInstanceName = InstallerData.Instance.SQLUseInstanceName
                ? Step2_SQLConnectionTest_NamedInstanceTextBox.Text
                : "";
            InstallerData.Instance.SQLUseWindowsAuthentication =
                Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Checked;
            InstallerData.Instance.SQLUsername = Step2_SQLConnectionTest_UsernameTextBox.Text;
            InstallerData.Instance.SQLPassword = Step2_SQLConnectionTest_PasswordTextBox.Text;
        }

        /// <summary>
        /// Windows authentication makes the username and password fields read-only, and unticking
        /// it enables them again.
        /// </summary>
        private void Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Step2_SQLConnectionTest_UsernameTextBox.Enabled =
                !Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Checked;
            Step2_SQLConnectionTest_PasswordTextBox.Enabled =
                !Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Checked;
        }

        /// <summary>
        /// This runs on both check and uncheck. An empty instance box is filled with the SQLEXPRESS
        /// default either way, and the box is editable only while the named-instance option is
        /// selected.
        /// </summary>
        private void Step2_SQLConnectionTest_NamedInstanceRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (Step2_SQLConnectionTest_NamedInstanceTextBox.Text == string.Empty)
            {
                Step2_SQLConnectionTest_NamedInstanceTextBox.Text = "SQLEXPRESS";
            }
            Step2_SQLConnectionTest_NamedInstanceTextBox.Enabled = Step2_SQLConnectionTest_NamedInstanceRadio.Checked;
        }

        /// <summary>
        /// Validates the SQL page and then probes the server. The probe checks the connection,
        /// minimum version and permissions, creates and drops a test database, and confirms the
        /// target database is absent. It returns true only if every check passes, and a message box
        /// describes the first failure only when notify is true.
        /// </summary>
        public bool Step2_SQLConnectionTest_NotifyTestConnection(bool notify = true)
        {
            if (Step2_SQLConnectionTest_RemoteInstallationRadioButton.Checked &&
                Step2_SQLConnectionTest_ServerNameTextBox.Text.Contains(" "))
            {
                if (notify)
                {
                    MessageBox.Show("SQL hostname cannot contain spaces.", "Jalnelin Server Installer",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            if (Step2_SQLConnectionTest_NamedInstanceRadio.Checked &&
                Step2_SQLConnectionTest_NamedInstanceTextBox.Text.Contains(" "))
            {
                if (notify)
                {
                    MessageBox.Show("SQL instance name cannot contain spaces.", "Jalnelin Server Installer",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            // Credential rules apply only to SQL authentication: both fields must be non-blank and
            // contain only ASCII letters and digits, so a password such as "abc!123" is rejected
            // before any connection attempt.
            if (!Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Checked)
            {
                if (string.IsNullOrWhiteSpace(Step2_SQLConnectionTest_UsernameTextBox.Text))
                {
                    if (notify)
                    {
                        MessageBox.Show("SQL username field is required when not using Windows authentication.",
                            "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                if (!Regex.IsMatch(Step2_SQLConnectionTest_UsernameTextBox.Text, "^[a-zA-Z0-9]+$"))
                {
                    if (notify)
                    {
                        MessageBox.Show("SQL username can only contain alphanumeric characters.",
                            "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                if (string.IsNullOrWhiteSpace(Step2_SQLConnectionTest_PasswordTextBox.Text))
                {
                    if (notify)
                    {
                        MessageBox.Show("SQL password field is required when not using Windows authentication.",
                            "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                if (!Regex.IsMatch(Step2_SQLConnectionTest_PasswordTextBox.Text, "^[a-zA-Z0-9]+$"))
                {
                    if (notify)
                    {
                        MessageBox.Show("SQL password can only contain alphanumeric characters.",
                            "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
            }

            // The data is stored before SQLHelper is built from InstallerData.Instance, so the
            // helper connects with the values currently on the page.
            Step2_SQLConnectionTest_UpdateData();

            try
            {
                // The using block disposes the helper on every return and on every exception
                // thrown inside it.
                using (var sqlHelper = new SQLHelper(InstallerData.Instance))
                {
                    // A connection failure is reported by this inner catch with the driver's
                    // message added. Later failures are thrown as exceptions and reported by the
                    // outer catch using only their message.
                    try
                    {
                        sqlHelper.TestConnection();
                    }
                    catch (Exception ex)
                    {
                        if (notify)
                        {
                            MessageBox.Show($"An error occurred while connecting to the SQL Server.\nThe error was: {ex.Message}.", "Jalnelin Server Installer",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }

                    var sqlServerVersion = sqlHelper.GetServerVersion();
                    if (!string.IsNullOrEmpty(sqlServerVersion))
                    {
                        // Version.Parse compares the reported version component by component
                        // against the minimum. An empty version and an unparsable one both end in
                        // the outer catch, the second through the parse exception.
                        if (Version.Parse(sqlServerVersion) < InstallerData.SQLMinimumVersion)
                        {
                            throw new Exception(
                                $"Incompatible SQL Server. Please upgrade to version '{InstallerData.SQLMinimumVersion}'.");
                        }
                    }
                    else
                    {
                        throw new Exception(
                            $"Incompatible SQL Server. Please upgrade to version '{InstallerData.SQLMinimumVersion}'.");
                    }

                    if (!sqlHelper.HasPermissions())
                    {
                        throw new Exception(
                            "SQL Server user does not have the required permissions. Please make sure the user has database creation and altering permissions.");
                    }

                    // A fresh GUID is drawn until no database has that name, so the test never
                    // touches an existing database. Creating it and then confirming it is gone
                    // after deletion shows the account can both create and drop databases.
                    var testDatabaseName = Guid.NewGuid();
                    while (sqlHelper.DatabaseExists(testDatabaseName.ToString()))
                    {
                        testDatabaseName = Guid.NewGuid();
                    }
                    sqlHelper.CreateDatabase(testDatabaseName.ToString());

                    sqlHelper.DeleteDatabase(testDatabaseName.ToString());
                    if (sqlHelper.DatabaseExists(testDatabaseName.ToString()))
                    {
                        throw new Exception(
                            $"SQL Server did not remove test database '{testDatabaseName}'. Please check SQL Server user permissions.");
                    }

                    // Don't allow the installer proceed if the database already exists
                    if (sqlHelper.DatabaseExists(InstallerData.SQL_DATABASE_NAME))
                    {
                        throw new Exception(
                            $"Database '{InstallerData.SQL_DATABASE_NAME}' was found on the server. Please remove the database in order to continue installing.");
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                if (notify)
                {
                    MessageBox.Show(ex.Message, "Jalnelin Server Installer", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Local installs force the server name to "localhost" and lock it. Windows authentication
        /// is ticked only when no credentials have been typed, so entered credentials are not
        /// overridden.
        /// </summary>
        private void Step2_SQLConnectionTest_InstallationType_CheckedChanged(object sender, EventArgs e)
        {
            if (Step2_SQLConnectionTest_LocalInstallationRadioButton.Checked)
            {
                Step2_SQLConnectionTest_ServerNameTextBox.Text = "localhost";
                Step2_SQLConnectionTest_ServerNameTextBox.Enabled = false;

                Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Enabled = true;
                Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Checked =
                    (Step2_SQLConnectionTest_UsernameTextBox.TextLength == 0 &&
                     Step2_SQLConnectionTest_PasswordTextBox.TextLength == 0);
            }
            else
            {
                // Remote installs clear the server name and turn off Windows authentication, so
                // the credential checks in the connection test always apply. If the box was
                // ticked, unticking it runs its change handler, which enables the credential
                // fields.
                Step2_SQLConnectionTest_ServerNameTextBox.Clear();
                Step2_SQLConnectionTest_ServerNameTextBox.Enabled = true;

                Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Enabled = false;
                Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// A blank hostname returns false without asking NetworkHelper about certificates.
        /// </summary>
        private bool Step2_NetworkConfiguration_HostnameHasValidCertificate()
        {
            return !string.IsNullOrWhiteSpace(Step2_NetworkConfiguration_HostnameTextBox.Text) &&
                   NetworkHelper.CertificateExistsForHostname(Step2_NetworkConfiguration_HostnameTextBox.Text);
        }

        private void Step2_NetworkConfiguration_UpdateData()
        {
            // The hostname is trimmed when stored; the result page later also lowercases it for
            // display.
            InstallerData.Instance.NetworkHostname = Step2_NetworkConfiguration_HostnameTextBox.Text.Trim();
            InstallerData.Instance.NetworkIPAddress = Step2_NetworkConfiguration_IPAddressesComboBox.Text;
            InstallerData.Instance.NetworkBindToIP = Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.Checked;
        }
    }
}
