/*
 * Holds the page logic of the installer wizard, from the update check and EULA through network,
 * license, requirement and feature pages to activation, download, summary, install and result.
 * Most handlers validate what the user entered and then set BtnNext, BtnBack, BtnRetry or
 * BtnInstall; moving to the next page is done by clicking BtnNext in code. Requirement checks,
 * feature installs, license requests, the download and the install report back through events.
 * Those callbacks first test InvokeRequired and, when they are not on the form's thread, route
 * each control change through Invoke. Choices made along the way are stored on the
 * InstallerData.Instance singleton, which later pages and the summary read back.
 */
namespace ELLEDEX.Monitor.Installer.Forms
{
    #region Using Directives

    using Features;

    using Helpers;

    using Install;

    using Requirements;

    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management.Automation;
    using System.ServiceProcess;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;

    using Types;

    using Enums = Types.Enums;

    using Timer = System.Timers.Timer;

    #endregion

    /// <summary>
    ///     The main form.
    /// </summary>
    internal partial class MainForm : Form
    {
        #region OTHER METHODS

        #region STEP 1: INTRO

        /// <summary>
        ///     Asks the web service for the latest installer version. A newer version leads to the
        ///     update page; otherwise, or when the service cannot be reached, to the EULA page.
        /// </summary>
        private void CheckContext()
        {
            ShowProgress("Checking for updates...");
            new WebServiceHelper().RequestLatestVersion();
            HideProgress();

            // The update page is chosen only when a reply exists, is not an error, parses as an
            // int and is higher than INSTALLER_VERSION. For example, Result "12" against an
            // installer version of 11 leads to the update page. A missing reply, an error reply,
            // "12a" or "11" all lead to the EULA page.
            int latestVersion;
            if (InstallerData.Instance.LatestVersion != null
                && !InstallerData.Instance.LatestVersion.IsError
                && int.TryParse(InstallerData.Instance.LatestVersion.Result, out latestVersion)
                && latestVersion > InstallerData.INSTALLER_VERSION)
            {
                unselectableTabControl.SelectPage(Enums.InstallSteps.Step1_VersionCheckFail);
                return;
            }

            unselectableTabControl.SelectPage(Enums.InstallSteps.Step1_LicenseAgreement);
            // Next follows the agreement checkbox's current state, so a box the user already
            // ticked stays honoured when this page is shown again.
            BtnBack.Enabled = true;
            BtnNext.Enabled = Step1_LicenseAgreement_ConfirmationCheckBox.Checked;
        }

        #endregion STEP 1: INTRO

        #region STEP 2: NETWORK CONFIGURATION

        /// <summary>
        ///     Validates the specified entered host detail.
        /// </summary>
        /// <returns></returns>
        private bool Step2_NetworkConfiguration_Validate(bool explain = false)
        {
            // Trimmed, so the regex and the install code hash ignore surrounding spaces.
            string enteredHostDetail = Step2_NetworkConfiguration_HostnameTextBox.Text.Trim();

            bool isValidDns = Regex.IsMatch(enteredHostDetail, @"(?=^.{4,255}$)(^((?!-)[a-zA-Z0-9-]{1,63}(?<!-)\.)+[a-zA-Z]{2,63}$)");

            // With explain set, the first failing rule shows its message and ends the method with
            // false. Without it, the method runs on quietly and only refreshes the certificate box
            // and the Next button below.
            if (!isValidDns && explain)
            {
                MessageBox.Show("The DNS name is not valid.", "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!string.IsNullOrWhiteSpace("")
                && !(enteredHostDetail.EndsWith(".")))
            {
                if (explain)
                {
                    MessageBox.Show(this, "This installer is valid only for the domain ''.", "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            #region Validate Install Code

            // The message and early return for an empty install code happen only when explain is
            // set.
            if (string.IsNullOrWhiteSpace(Step2_NetworkConfiguration_InstallCode.Text))
            {
                if (explain)
                {
                    MessageBox.Show(this, "Please enter the install code to continue.", "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                // The hash is keyed on the referral ID of the current distribution source, so a
                // code only matches for that source.
                string hashKey = "INSTALLER-" + DistributionSources.CURRENT_SOURCE.ReferralID;
                string installCodeHash;

                // With fewer than two dots the whole host name is hashed: "example.com" (one dot)
                // hashes "example.com". Otherwise everything before the first dot is cut off and
                // the dot is kept: "srv.example.com" hashes ".example.com". One code therefore
                // covers every host under the same parent domain.
                if (enteredHostDetail.ToCharArray().Count(x => x == '.') < 2)
                {
                    // Dashes are removed and the result lowercased so it can be compared with the
                    // plain code the user types.
                    installCodeHash = EncryptionHelper.HashStringSHA1(enteredHostDetail, hashKey).Replace("-", "").ToLowerInvariant();
                }
                else
                {
                    installCodeHash = EncryptionHelper.HashStringSHA1(enteredHostDetail.Remove(0, enteredHostDetail.IndexOf(".", StringComparison.Ordinal)), hashKey).Replace("-", "").ToLowerInvariant();
                }

                // Compared case-insensitively with the trimmed entry, so capitals or padding in
                // the typed code do not matter.
                if (!string.Equals(installCodeHash, Step2_NetworkConfiguration_InstallCode.Text.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    if (explain)
                    {
                        MessageBox.Show(this, "Incorrect install code.", "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            #endregion

            // A bad DNS name stops here whatever explain is, before the certificate lookup, which
            // is given only a name that passed the regex.
            if (!isValidDns)
            {
                return false;
            }

            bool hasValidCertificate = Step2_NetworkConfiguration_HostnameHasValidCertificate();

            if (!hasValidCertificate && explain)
            {
                MessageBox.Show("There is no valid certificate installed for: " + Step2_NetworkConfiguration_HostnameTextBox.Text, "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The import group box shows only when no usable certificate is found for the host.
            // Next is then allowed once a .pfx path has been chosen, and
            // Step2_NetworkConfiguration_InstallCertificate imports that file later.
            Step2_NetworkConfiguration_ImportCertificateGroupBox.Visible = !hasValidCertificate;

            BtnNext.Enabled = hasValidCertificate || Step2_NetworkConfiguration_CertificatePathTextBox.TextLength > 0;

            // When the user does not restrict binding to one address, the result is just whether a
            // certificate exists; the IP check below is skipped.
            if (!Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.Checked)
            {
                return hasValidCertificate;
            }

            // Validate IP address
            bool isValidAddress = NetworkHelper.ValidateIPAddress(Step2_NetworkConfiguration_IPAddressesComboBox.Text);

            if (!isValidAddress && explain)
            {
                MessageBox.Show("Selected IP Address is not valid.", "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Both a certificate and a valid address are needed when binding to a specific IP.
            return hasValidCertificate && isValidAddress;
        }

        /// <summary>
        ///     Networks the configuration host name text box text changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Step2_NetworkConfiguration_HostnameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Runs without explain, so typing only updates the certificate box and the Next button
            // and never opens a message box.
            Step2_NetworkConfiguration_Validate();
        }

        /// <summary>
        ///     Networks the configuration certificate browse button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Step2_NetworkConfiguration_CertificateBrowseButton_Click(object sender, EventArgs e)
        {
            // A null result means the dialog was cancelled; the path and the Next button are left
            // as they were.
            string fileName = DialogHelper.GetOpenFileDialogResult("Certificate files (*.pfx)|*.pfx");

            if (fileName == null)
            {
                return;
            }

            Step2_NetworkConfiguration_CertificatePathTextBox.Text = fileName;
            // Choosing a file is enough to continue here; whether the file and password work is
            // only known when the certificate is imported.
            BtnNext.Enabled = true;
        }

        /// <summary>
        ///     Networks the configuration install certificate.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if [network configuration install certificate] [the specified sender]; otherwise, <c>false</c> .
        /// </returns>
        private bool Step2_NetworkConfiguration_InstallCertificate()
        {
            // The finally block restores the cursor and hides the progress display on every exit
            // path, including the early return for an empty path and any exception thrown by the
            // import.
            Cursor = Cursors.WaitCursor;
            ShowProgress("Installing certificate...");

            try
            {
                string certPath = Step2_NetworkConfiguration_CertificatePathTextBox.Text;

                // With no file chosen there is nothing to import, so the result is false.
                if (string.IsNullOrEmpty(certPath))
                {
                    return false;
                }

                // The password box's text is passed as typed, so an empty password is passed as an
                // empty string.
                if (NetworkHelper.ImportCertificate(certPath, Step2_NetworkConfiguration_CertificatePasswordTextBox.Text))
                {
                    return true;
                }

                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
                HideProgress();
            }
        }

        /// <summary>
        ///     Networks the configuration use only specified ip address checked changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress_CheckedChanged(object sender, EventArgs e)
        {
            // The combo box can only be used while the checkbox is ticked, but it is refilled on
            // every toggle.
            Step2_NetworkConfiguration_IPAddressesComboBox.Enabled = Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.Checked;

            // The addresses are read again on each change, so adapters that appeared after the
            // form opened are listed too.
            var items = NetworkHelper.GetAllIPAddresses().Cast<object>().ToArray();

            // If no address is found, the old list and selection are kept rather than leaving an
            // empty list.
            if (items.Length == 0)
            {
                return;
            }

            Step2_NetworkConfiguration_IPAddressesComboBox.Items.Clear();
            Step2_NetworkConfiguration_IPAddressesComboBox.Items.AddRange(items);
            // The first address is preselected so the combo box is never left empty and Validate
            // always has text to check.
            Step2_NetworkConfiguration_IPAddressesComboBox.SelectedIndex = 0;
        }

        #endregion STEP 2: NETWORK CONFIGURATION

        #region STEP 2: LICENSE

        /// <summary>
        ///     Licenses the license file browse button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Step2_License_LicenseFileBrowseButton_Click(object sender, EventArgs e)
        {
            // Returns null on cancel; only .pcmlx files are offered.
            string fileName = DialogHelper.GetOpenFileDialogResult("License files (*.pcmlx)|*.pcmlx");

            if (fileName == null)
            {
                return;
            }

            // A file counts as a license only if reading it gives back at least one byte; an empty
            // file is rejected.
            bool licenseExists = IOOperations.Read(fileName).Length > 0;

            if (licenseExists)
            {
                Step2_License_LicenseFileTextBox.Text = fileName;

                // Stored on InstallerData at once so the summary page and later steps see the
                // chosen license file.
                InstallerData.Instance.LicenseFile = fileName;

                // Runs again so Next reflects the new file together with the current product key.
                Step2_License_Validate();
            }
            else
            {
                // An empty file clears the box only when no license was accepted before, so an
                // earlier valid choice stays in place.
                if (string.IsNullOrEmpty(InstallerData.Instance.LicenseFile))
                {
                    Step2_License_LicenseFileTextBox.Text = "";
                }
            }
        }

        /// <summary>
        ///     Licenses the no license radio button checked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Step2_License_NoLicenseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The license status group is disabled while the trial option is checked, since a
            // trial needs no file or key.
            Step2_License_LicenseStatusGroupBox.Enabled = !Step2_License_TrialLicenseRadioButton.Checked;

            // Step2_License_Validate already sets Next itself; this only repeats the enable on
            // success and leaves Next as Validate set it otherwise.
            if (Step2_License_Validate())
            {
                BtnNext.Enabled = true;
            }
        }

        /// <summary>
        ///     Licenses the product key text box text changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Step2_License_ProductKeyTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox productKeyTextBox = (TextBox)sender;

            // Nothing is changed once the key is complete and valid, or when the box is empty,
            // which also keeps the index below from reading before the start of the text.
            if (Step2_License_Validate() || productKeyTextBox.TextLength == 0)
            {
                return;
            }

            // Only a trailing '-' is handled, and nothing is done while productKeyChanging is set.
            if (productKeyTextBox.Text[productKeyTextBox.TextLength - 1] != '-'
                || productKeyChanging)
            {
                return;
            }

            // Setting Text raises TextChanged again, so this handler runs once more on the
            // shortened text. The caret is then moved to the end because replacing Text would
            // otherwise leave it at the start.
            productKeyTextBox.Text = productKeyTextBox.Text.Remove(productKeyTextBox.TextLength - 1, 1);
            productKeyTextBox.Select(productKeyTextBox.TextLength, 0);
        }

        /// <summary>
        ///     Licenses the validate.
        /// </summary>
        /// <returns></returns>
        private bool Step2_License_Validate()
        {
            // A trial needs no key or file, so it is always valid, and Next is left untouched on
            // this path.
            if (Step2_License_TrialLicenseRadioButton.Checked)
            {
                return true;
            }

            // Valid only when the key is exactly 29 characters and a license file has been chosen.
            // A 28-character key, or a full key with no file, leaves Next disabled.
            bool canEnableNextButton = Step2_License_ProductKeyTextBox.TextLength == 29
                                       && !string.IsNullOrEmpty(Step2_License_LicenseFileTextBox.Text);

            BtnNext.Enabled = canEnableNextButton; 

            return canEnableNextButton;
        }

        /// <summary>
        ///     Handles the LinkClicked event of the eulaLinkLabel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
        private void eulaLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the EULA address with the shell's default handler, normally the web browser.
            Process.Start(@"https://www.jalnelin.example/eula");
        }

        #endregion STEP 2: LICENSE

        #region STEP 2: LICENSE DETAILS

        /// <summary>
        ///     Are the license details valid.
        /// </summary>
        /// <returns></returns>
        private bool Step2_LicenseDetails_FinalValidation()
        {
            // Only runs when the user tries to leave the page. The first rule that fails shows its
            // message, focuses its box and returns false, so only one problem is reported at a
            // time. A 5-character name fails even if the company is also too short.
            if (Step2_LicenseDetails_CustomerNameTextBox.TextLength < 6)
            {
                MessageBox.Show("Your name must be at least six characters.");
                Step2_LicenseDetails_CustomerNameTextBox.Focus();
                return false;
            }

            if (Step2_LicenseDetails_CompanyNameTextBox.TextLength < 3)
            {
                MessageBox.Show("Your company must be at least three characters.");
                Step2_LicenseDetails_CompanyNameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Licenses the details contact details text box text changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Step2_LicenseDetails_ValidateData(object sender, EventArgs e)
        {
            // Attached to the text boxes' change events, so Next follows whether every required
            // field holds some text. Length and format rules are checked later, in FinalValidation
            // and ValidateEmailAddress.
            BtnNext.Enabled = Step2_LicenseDetails_ValidateAll();
        }

        /// <summary>
        ///     Validates all.
        /// </summary>
        /// <returns></returns>
        private bool Step2_LicenseDetails_ValidateAll()
        {
            // Only emptiness is tested here: any single character in each box is enough.
            return !(string.IsNullOrEmpty(Step2_LicenseDetails_CustomerNameTextBox.Text)
                     || string.IsNullOrEmpty(Step2_LicenseDetails_CompanyNameTextBox.Text)
                     || string.IsNullOrEmpty(Step2_LicenseDetails_EmailAddressTextBox.Text)
                     || string.IsNullOrEmpty(Step2_LicenseDetails_EmailAddressTextBox.Text));
        }

        /// <summary>
        ///     Licenses the validate email address.
        /// </summary>
        /// <returns></returns>
        private bool Step2_LicenseDetails_ValidateEmailAddress()
        {
            bool result = Regex.IsMatch(Step2_LicenseDetails_EmailAddressTextBox.Text, @"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$");

            if (result)
            {
                return true;
            }

            // On failure the user is told and the email box is focused so it can be corrected at
            // once.
            MessageBox.Show("Invalid email address.", "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Step2_LicenseDetails_EmailAddressTextBox.Focus();
            return false;
        }
       
        /// <summary>
        ///     Updates data depending on the controls in the step-UI.
        /// </summary>
        private void Step2_LicenseDetails_UpdateData()
        {
            // Copies the page's fields into the shared InstallerData so the license request and
            // the summary can use them.
            InstallerData.Instance.LicenseCustomerName = Step2_LicenseDetails_CustomerNameTextBox.Text;
            InstallerData.Instance.LicenseCompanyName = Step2_LicenseDetails_CompanyNameTextBox.Text;
            InstallerData.Instance.LicenseEmailAddress = Step2_LicenseDetails_EmailAddressTextBox.Text;
            // The combo box holds Country objects (see LoadCountryList), so the selected item is
            // cast back to Country.
            InstallerData.Instance.LicenseCountry = (Country)Step2_LicenseDetails_CountriesComboBox.SelectedItem;
        }

        /// <summary>
        ///     Loads the country list.
        /// </summary>
        private void Step2_LicenseDetails_LoadCountryList()
        {
            // Cleared first so loading the page again does not add every country twice.
            Step2_LicenseDetails_CountriesComboBox.Items.Clear();

            foreach (Country country in Country.AllCountries)
            {
                Step2_LicenseDetails_CountriesComboBox.Items.Add(country);
            }

            // Preselects the default so a country is chosen even if the user never opens the list.
            Step2_LicenseDetails_CountriesComboBox.SelectedItem = Country.DefaultCountry;
        }

        #endregion STEP 2: LICENSE DETAILS

        #region STEP 2: REQUIREMENT CHECKS

        /// <summary>
        ///     Requirements the check initialize engine.
        /// </summary>
        private void Step2_RequirementChecks_InitializeEngine()
        {
            // The engine and its event subscriptions are created only once. Running the checks
            // again, for example after Retry, reuses them, so each callback fires once instead of
            // once per attempt.
            if (step2_RequirementChecks_RequirementChecksEngine == null)
            {
                step2_RequirementChecks_RequirementChecksEngine = new RequirementChecksEngine();

                step2_RequirementChecks_RequirementChecksEngine.OnRequirementCheckFail += Step2_RequirementChecks_OnRequirementCheckFail;
                step2_RequirementChecks_RequirementChecksEngine.OnRequirementCheckComplete += Step2_RequirementChecks_OnRequirementChecksComplete;
            }

            // Initialize is called on every run, so each attempt starts over on the same engine.
            step2_RequirementChecks_RequirementChecksEngine.Initialize();

            // The grid is bound to the engine's data source before the checks start.
            Step2_RequirementChecks_DataGridView.DataSource = step2_RequirementChecks_RequirementChecksEngine.GetDataSource();

            // Results come back through OnRequirementCheckFail and OnRequirementCheckComplete,
            // possibly on another thread, which is why those handlers test InvokeRequired.
            step2_RequirementChecks_RequirementChecksEngine.ExecuteChecks();
        }

        /// <summary>
        /// The step2_ requirement checks_ on requirement checks complete.
        /// </summary>
        private void Step2_RequirementChecks_OnRequirementChecksComplete()
        {
            // All checks passed: Back and Next are enabled and Next gets focus so Enter continues.
            if (this.InvokeRequired == false)
            {
                BtnBack.Enabled = true;
                BtnNext.Enabled = true;
                BtnNext.Focus();
            }
            else
            {
                SetBoolHandler handler = SetEnabled;
                Invoke(handler, BtnBack, true);
                Invoke(handler, BtnNext, true);

                InvokeMethodHandler focusHandler = SetFocus;
                Invoke(focusHandler, BtnNext);
            }
        }

        /// <summary>
        /// The step2_ requirement checks_ on requirement check failed.
        /// </summary>
        private void Step2_RequirementChecks_OnRequirementCheckFail()
        {
            // Next is disabled and replaced by either Install or Retry, so the user cannot move on
            // past a failed check.
            if (this.InvokeRequired == false)
            {
                BtnBack.Enabled = true;
                BtnNext.Enabled = false;

                // When the only problems are missing Windows features, Install is offered so they
                // can be added. Any other failure offers Retry so the checks can be run again.
                if (Step2_RequirementChecks_OnlyFeatureCheckFailed())
                {
                    BtnNext.Visible = false;
                    BtnInstall.Visible = true;
                    BtnInstall.Focus();
                }
                else
                {
                    BtnNext.Visible = false;
                    BtnRetry.Visible = true;
                    BtnRetry.Focus();
                }
            }
            else
            {
                SetBoolHandler handler = SetEnabled;
                Invoke(handler, BtnBack, true);
                Invoke(handler, BtnNext, false);

                handler = SetVisible;
                InvokeMethodHandler focusHandler = SetFocus;

                if (Step2_RequirementChecks_OnlyFeatureCheckFailed())
                {
                    Invoke(handler, BtnNext, false);
                    Invoke(handler, BtnInstall, true);
                    Invoke(focusHandler, BtnInstall);
                }
                else
                {
                    Invoke(handler, BtnNext, false);
                    Invoke(handler, BtnRetry, true);
                    Invoke(focusHandler, BtnRetry);
                }
            }
        }

        /// <summary>
        /// The step2_ requirement checks_ only feature check failed.
        /// </summary>
        /// <returns></returns>
        private bool Step2_RequirementChecks_OnlyFeatureCheckFailed()
        {
            // True only when no row is in Fail state and at least one row is in MissingFeatures
            // state. Rows {Pass, MissingFeatures} give true; {Fail, MissingFeatures} and {Pass,
            // Pass} give false.
            return step2_RequirementChecks_RequirementChecksEngine.GetDataSource().Count(
                   q => q.State == Enums.StatusStates.Fail) == 0
                   && step2_RequirementChecks_RequirementChecksEngine.GetDataSource().Any(
                       q => q.State == Enums.StatusStates.MissingFeatures);
        }

        /// <summary>
        ///     Requirements the check data grid view cell content click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs" /> instance containing the event data.</param>
        private void Step2_RequirementChecks_DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the result column. RowIndex below 0 is the header row, and rows with an
            // empty result have nothing to show, so both are skipped.
            if (e.ColumnIndex == 2 &&
                e.RowIndex >= 0 &&
                !string.IsNullOrEmpty(
                    Step2_RequirementChecks_DataGridView.Rows[e.RowIndex].Cells["Step2_RequirementChecks_ResultDataGridColumn"].Value.ToString()))
            {
                step2_RequirementChecks_RequirementChecksEngine.GetDetailMessageBox(e.RowIndex);
            }
        }

        #endregion STEP 2: REQUIREMENT CHECKS

        #region STEP 2: INSTALL FEATURES

        /// <summary>
        ///     Installs the features initialize engine.
        /// </summary>
        private void Step2_InstallFeatures_InitializeEngine()
        {
            // Created and subscribed only once, so a retry does not attach the completion handlers
            // a second time.
            if (step2_InstallFeatures_WindowsFeatureEngine == null)
            {
                step2_InstallFeatures_WindowsFeatureEngine = new WindowsFeatureEngine();

                step2_InstallFeatures_WindowsFeatureEngine.OnActionsFailed += Step2_InstallFeatures_OnActionsFailed;
                step2_InstallFeatures_WindowsFeatureEngine.OnActionsCompleted += Step2_InstallFeatures_OnActionsCompleted;
            }

            step2_InstallFeatures_WindowsFeatureEngine.Initialize();

            Step2_InstallFeatures_DataGridView.DataSource = step2_InstallFeatures_WindowsFeatureEngine.GetDataSource();

            // Completion is reported through OnActionsCompleted or OnActionsFailed.
            step2_InstallFeatures_WindowsFeatureEngine.InstallMissingFeatures();
        }

        /// <summary>
        ///     Installs the features_ on actions completed.
        /// </summary>
        private void Step2_InstallFeatures_OnActionsCompleted()
        {
            if (this.InvokeRequired == false)
            {
                BtnBack.Enabled = true;
                BtnNext.Enabled = true;
                BtnNext.Focus();
                // Clicking Next in code moves on automatically as soon as every missing feature is
                // installed.
                BtnNext.PerformClick();
            }
            else
            {
                SetBoolHandler handler = SetEnabled;
                Invoke(handler, BtnBack, true);
                Invoke(handler, BtnNext, true);

                InvokeMethodHandler focusHandler = SetFocus;
                Invoke(focusHandler, BtnNext);

                focusHandler = PerformClick;
                Invoke(focusHandler, BtnNext);
            }
        }

        /// <summary>
        ///     Installs the features_ on actions failed.
        /// </summary>
        private void Step2_InstallFeatures_OnActionsFailed()
        {
            if (this.InvokeRequired == false)
            {
                BtnBack.Enabled = true;
                // Next is hidden and Retry shown in its place, so the page cannot be left forward
                // after a failed feature install.
                BtnNext.Visible = false;
                BtnRetry.Visible = true;
                BtnRetry.Focus();
            }
            else
            {
                SetBoolHandler boolHandler = SetEnabled;
                Invoke(boolHandler, BtnBack, true);

                boolHandler = SetVisible;
                Invoke(boolHandler, BtnNext, false);
                Invoke(boolHandler, BtnRetry, true);

                InvokeMethodHandler focusHandler = SetFocus;
                Invoke(focusHandler, BtnRetry);
            }
        }

        /// <summary>
        ///     Installs the features_ data grid view cell content click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs" /> instance containing the event data.</param>
        private void Step2_InstallFeaturesDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same rule as the requirement grid: column 2 is the result column, and header rows
            // and rows with an empty result are ignored.
            if (e.ColumnIndex == 2 &&
                e.RowIndex >= 0 &&
                !string.IsNullOrEmpty(
                    Step2_InstallFeatures_DataGridView.Rows[e.RowIndex].Cells["Step2_InstallFeatures_ResultDataGridColumn"].Value.ToString()))
            {
                step2_InstallFeatures_WindowsFeatureEngine.GetDetailMessageBox(e.RowIndex);
            }
        }

        #endregion STEP 2: INSTALL FEATURES

        #region STEP 3: ACTIVATE LICENSE

        /// <summary>
        ///     Activations the on license request complete.
        /// </summary>
        private void Step3_Activate_OnLicenseRequestComplete()
        {
            // Handles three outcomes of a license request: no license returned, an error reply, or
            // a license. A trial license waits for the user to type its product key; any other
            // license moves on at once.
            if (InstallerData.Instance.ServerLicense != null)
            {
                if (InstallerData.Instance.ServerLicense.IsError)
                {
                    // Goes through UpdateStatus because this callback may arrive on a non-UI
                    // thread.
                    Step3_Activate_UpdateStatus("Error: Server returned an error message.");

                    MessageBox.Show(InstallerData.Instance.ServerLicense.ErrorMessage, "Jalnelin Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (!InvokeRequired)
                    {
                        BtnBack.Enabled = true;
                    }
                    else
                    {
                        SetBoolHandler handler = SetEnabled;
                        Invoke(handler, BtnBack, true);
                    }

                    // Logged as critical with the server's own message so the cause is kept after
                    // the dialog is closed.
                    Logger.Instance.Log(InstallerData.Instance.ServerLicense.ErrorMessage, Enums.EventCode.ServiceError, LogLevel.Critical);
                }
                else
                {
                    // The confirmation box is shown, and
                    // Step3_Activate_ProductKeyTextBox_TextChanged continues the wizard once the
                    // typed key matches the license's ProductKey.
                    if (InstallerData.Instance.UseTrialLicense)
                    {
                        Step3_Activate_UpdateStatus("Status: Waiting for license confirmation.");

                        if (!InvokeRequired)
                        {
                            Step3_Activate_ConfirmLicenseGroupBox.Visible = true;
                            BtnBack.Enabled = true;
                        }
                        else
                        {
                            SetBoolHandler handler = SetVisible;
                            Invoke(handler, Step3_Activate_ConfirmLicenseGroupBox, true);
                            handler = SetEnabled;
                            Invoke(handler, BtnBack, true);
                        }
                    }
                    else
                    {
                        if (!InvokeRequired)
                        {
                            // With a full product key nothing more needs confirming, so Next is
                            // clicked in code and the status label is hidden.
                            BtnNext.Enabled = true;
                            BtnNext.PerformClick();
                            Step3_Activate_StatusLabel.Visible = false;
                        }
                        else
                        {
                            SetBoolHandler handler = SetEnabled;
                            Invoke(handler, BtnNext, true);
                            handler = SetVisible;
                            Invoke(handler, Step3_Activate_StatusLabel, false);
                            InvokeMethodHandler performClickHandler = PerformClick;
                            Invoke(performClickHandler, BtnNext);
                        }
                    }
                }
            }
            else
            {
                // A null license means no usable license came back; only Back is enabled so the
                // user can return and try again.
                Step3_Activate_UpdateStatus("Status: Received an invalid license.");

                if (!InvokeRequired)
                {
                    BtnBack.Enabled = true;
                }
                else
                {
                    SetBoolHandler handler = SetEnabled;
                    Invoke(handler, BtnBack, true);
                }
            }
        }

        /// <summary>
        ///     Requests the license from the web service.
        /// </summary>
        private void Step3_Activate_RequestLicense()
        {
            // A license already obtained without error is not requested again; returning to this
            // page just re-enables Next.
            if (InstallerData.Instance.ServerLicense != null
                && !InstallerData.Instance.ServerLicense.IsError)
            {
                BtnNext.Enabled = true;
                return;
            }

            if (!Step3_Activate_StatusLabel.Visible)
            {
                Step3_Activate_StatusLabel.Visible = true;
            }

            // The confirmation box stays hidden until a trial license arrives, and the Step 2
            // product key box is cleared before the new request is sent.
            Step3_Activate_ConfirmLicenseGroupBox.Visible = false;
            Step2_License_ProductKeyTextBox.Clear();

            WebServiceHelper webServiceHelper = new WebServiceHelper();

            // A new WebServiceHelper is created on each request and subscribed once, so every
            // request reports to OnLicenseRequestComplete a single time.
            webServiceHelper.OnLicenseRequestComplete += Step3_Activate_OnLicenseRequestComplete;

            // A trial request uses the contact details collected earlier; the other path sends a
            // license request instead.
            if (InstallerData.Instance.UseTrialLicense)
            {
                webServiceHelper.RequestTrialLicense();
                return;
            }

            webServiceHelper.RequestLicense();
        }

        /// <summary>
        ///     Updates the activation status text.
        /// </summary>
        /// <param name="text">The text.</param>
        private void Step3_Activate_UpdateStatus(string text)
        {
            // Callable from any thread: off the UI thread the text is set through Invoke.
            if (!InvokeRequired)
            {
                Step3_Activate_StatusLabel.Text = text;
            }
            else
            {
                SetTextHandler textHandler = SetText;
                Invoke(textHandler, Step3_Activate_StatusLabel, text);
            }
        }

        /// <summary>
        ///     Activations the product key text box text changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Step3_Activate_ProductKeyTextBox_TextChanged(object sender, EventArgs e)
        {
            // Key entry means nothing until a license has arrived, since there is no key to
            // compare against.
            if (InstallerData.Instance.ServerLicense == null)
            {
                return;
            }

            TextBox productKeyTextBox = (TextBox)sender;

            if (productKeyTextBox.TextLength == 0)
            {
                return;
            }

            // The typed key must equal the license's ProductKey and be exactly 29 characters; then
            // Next is clicked in code and the confirmation box and status are hidden.
            if (productKeyTextBox.Text == InstallerData.Instance.ServerLicense.ProductKey
                && productKeyTextBox.TextLength == 29)
            {
                BtnNext.Enabled = true;
                BtnNext.PerformClick();

                Step3_Activate_ConfirmLicenseGroupBox.Visible = false;
                Step3_Activate_StatusLabel.Visible = false;
            }
            else
            {
                // Shown for every mismatch, including partly typed keys, until the full key
                // matches.
                Step3_Activate_StatusLabel.Text = "Status: Invalid Product Key.";
            }

            // As on the Step 2 key box, a trailing '-' is removed unless productKeyChanging is
            // set, and the reassignment makes this handler run again on the shorter text.
            if (productKeyTextBox.Text[productKeyTextBox.TextLength - 1] != '-'
                || productKeyChanging)
            {
                return;
            }

            productKeyTextBox.Text = productKeyTextBox.Text.Remove(productKeyTextBox.TextLength - 1, 1);
            productKeyTextBox.Select(productKeyTextBox.TextLength, 0);
        }

        #endregion STEP 3: ACTIVATE LICENSE

        #region STEP 3: DOWNLOAD

        /// <summary>
        ///     Downloads the initialize.
        /// </summary>
        private void Step3_Download_Initialize()
        {
            // A previously downloaded archive is reused when its MD5 matches the license's
            // DownloadMD5. The comparison is case-insensitive, so upper- and lowercase hex both
            // match; a missing file or a mismatch starts a fresh download.
            FileInfo serviceZip = new FileInfo(InstallerData.INSTALL_ARCHIVE_FILENAME);

            if (serviceZip.Exists)
            {
                if (EncryptionHelper.GetMD5HashFromFile(InstallerData.INSTALL_ARCHIVE_FILENAME)
                        .Equals(InstallerData.Instance.ServerLicense.DownloadMD5,
                                StringComparison.InvariantCultureIgnoreCase))
                {
                    Step3_Download_ProgressLabel.Text = "Progress: Download completed";
                    BtnNext.Enabled = true;

                    return;
                }
            }

            Step3_Download_StartDownloading();
        }

        /// <summary>
        ///     Downloads the start downloading.
        /// </summary>
        private void Step3_Download_StartDownloading()
        {
            // Start download
            Step3_Download_ProgressLabel.Text = "Progress: Starting Download";

            // A new helper is created and subscribed for each download, so a retry gets fresh
            // event handlers instead of adding more to an old object.
            DownloadHelper downloadHelper = new DownloadHelper();

            downloadHelper.OnDownloadCompleted += Step3_Download_OnDownloadCompleted;
            downloadHelper.OnDownloadProgressChanged += Step3_Download_OnDownloadProgressChanged;

            // The archive is written to the same file name that Initialize and OnDownloadCompleted
            // check.
            downloadHelper.DownloadFile(InstallerData.Instance.ServerLicense.DownloadUrl, InstallerData.INSTALL_ARCHIVE_FILENAME);
        }

        /// <summary>
        ///     Downloads the download failed.
        /// </summary>
        private void Step3_Download_DownloadFailed()
        {
            if (!InvokeRequired)
            {
                // Next is hidden and Retry shown so the download can be started again.
                Step3_Download_ProgressLabel.Text = "Progress: Download failed";
                BtnNext.Visible = false;
                BtnRetry.Visible = true;
            }
            else
            {
                SetTextHandler textHandler = SetText;
                Invoke(textHandler, Step3_Download_ProgressLabel, "Progress: Download failed");

                SetBoolHandler boolHandler = SetVisible;
                Invoke(boolHandler, BtnNext, false);
                Invoke(boolHandler, BtnRetry, true);
            }
        }

        /// <summary>
        ///     Downloads the on download progress changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DownloadProgressChangedEventArgs" /> instance containing the event data.</param>
        private void Step3_Download_OnDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            if (!InvokeRequired)
            {
                // Sizes are bytes / 1024 / 1024, so 5,242,880 received bytes shows as 5.00 MBs.
                // Speed is bytes / 1024 / elapsed seconds, so 2,097,152 bytes after 4 s shows as
                // 512.00 KB/s.
                Step3_Download_ProgressBar.Value = e.ProgressPercentage;
                Step3_Download_ProgressLabel.Text =
                    $"Progress: {(Convert.ToDouble(e.BytesReceived) / 1024 / 1024).ToString("0.00")} MBs / " +
                    $"{(Convert.ToDouble(e.TotalBytesToReceive) / 1024 / 1024).ToString("0.00")} MBs " +
                    $"({(Convert.ToDouble(e.BytesReceived) / 1024 / DownloadHelper.Instance.Elapsed.TotalSeconds).ToString("0.00")} KB/s)";
            }
            else
            {
                // The same figures are computed off the UI thread and passed through Invoke to the
                // progress bar and label.
                SetIntHandler handler = SetValue;
                Invoke(handler, Step3_Download_ProgressBar, e.ProgressPercentage);
                SetTextHandler textHandler = SetText;
                Invoke(textHandler, Step3_Download_ProgressLabel,
                       $"Progress: {(Convert.ToDouble(e.BytesReceived) / 1024 / 1024).ToString("0.00")} MBs / " +
                       $"{(Convert.ToDouble(e.TotalBytesToReceive) / 1024 / 1024).ToString("0.00")} MBs " +
                       $"({(Convert.ToDouble(e.BytesReceived) / 1024 / DownloadHelper.Instance.Elapsed.TotalSeconds).ToString("0.00")} KB/s)");
            }
        }

        /// <summary>
        /// Downloads the on download completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AsyncCompletedEventArgs" /> instance containing the event data.</param>
        private void Step3_Download_OnDownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The event arguments are not read; success is judged only by the file being present
            // and its MD5 matching the license.
            if (!File.Exists(InstallerData.INSTALL_ARCHIVE_FILENAME))
            {
                Logger.Instance.LogError("Downloaded file could not be found.", "OnDownloadCompleted", Enums.EventCode.DownloadEvent);
                Step3_Download_DownloadFailed();
                return;
            }

            // A matching hash shows the completed state, swaps Retry back to Next and clicks Next
            // in code to continue.
            if (EncryptionHelper.GetMD5HashFromFile(InstallerData.INSTALL_ARCHIVE_FILENAME)
                .Equals(InstallerData.Instance.ServerLicense.DownloadMD5,
                        StringComparison.InvariantCultureIgnoreCase))
            {
                // Continue to next step
                if (!InvokeRequired)
                {
                    Step3_Download_ProgressLabel.Text = "Progress: Download completed";
                    BtnRetry.Visible = false;
                    BtnNext.Visible = true;
                    BtnNext.Enabled = true;
                    BtnNext.PerformClick();
                }
                else
                {
                    SetTextHandler textHandler = SetText;
                    Invoke(textHandler, Step3_Download_ProgressLabel, "Progress: Download completed");

                    SetBoolHandler boolHandler = SetEnabled;
                    Invoke(boolHandler, BtnNext, true);

                    boolHandler = SetVisible;
                    Invoke(boolHandler, BtnRetry, false);
                    Invoke(boolHandler, BtnNext, true);

                    InvokeMethodHandler performClickHandler = PerformClick;
                    Invoke(performClickHandler, BtnNext);
                }
            }
            else
            {
                // A hash mismatch is logged as critical and handled like a failed download,
                // offering Retry.
                Logger.Instance.LogCritical("Service MD5 checksum is not matching downloaded file", "OnDownloadCompleted", Enums.EventCode.InvalidMD5Hash);
                Step3_Download_DownloadFailed();
            }
        }

        #endregion STEP 3: DOWNLOAD

        #region STEP 3: SUMMARY

        /// <summary>
        ///     Lists the settings collected by the wizard. Passwords are never included.
        /// </summary>
        private string Step3_Summary_GetSummaryText()
        {
            // Built from InstallerData, so it shows exactly what later steps will use, not what
            // the controls show now.
            InstallerData data = InstallerData.Instance;
            StringBuilder summary = new StringBuilder();

            summary.AppendLine("Network");
            summary.AppendLine("    Hostname: " + data.NetworkHostname);
            // Shows the chosen address only when binding to an IP; otherwise "No".
            summary.AppendLine("    Bind to IP address: " + (data.NetworkBindToIP ? data.NetworkIPAddress : "No"));
            summary.AppendLine();
            summary.AppendLine("SQL Server");
            summary.AppendLine("    Server: " + data.SQLServerName);
            summary.AppendLine("    Instance: " + (data.SQLUseInstanceName ? data.SQLInstanceName : "Default"));
            summary.AppendLine("    Authentication: " + (data.SQLUseWindowsAuthentication ? "Windows" : "SQL Server"));
            // The SQL username is listed only for SQL Server authentication, since Windows
            // authentication has none.
            if (!data.SQLUseWindowsAuthentication)
            {
                summary.AppendLine("    Username: " + data.SQLUsername);
            }
            summary.AppendLine();
            summary.AppendLine("License");
            summary.AppendLine("    Type: " + (data.UseTrialLicense ? "Trial" : "Product key"));
            // A trial lists the contact details sent with the trial request; a product key install
            // lists the license file instead.
            if (data.UseTrialLicense)
            {
                summary.AppendLine("    Name: " + data.LicenseCustomerName);
                summary.AppendLine("    Company: " + data.LicenseCompanyName);
                summary.AppendLine("    Email address: " + data.LicenseEmailAddress);
                summary.AppendLine("    Country: " + data.LicenseCountry);
            }
            else
            {
                summary.AppendLine("    License file: " + data.LicenseFile);
            }

            return summary.ToString();
        }

        /// <summary>
        ///     Copies the summary to the clipboard.
        /// </summary>
        private void Step3_Summary_CopyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies the text box's contents, so whatever it currently shows is copied.
            Clipboard.SetText(Step3_Summary_SummaryTextBox.Text);
        }

        #endregion STEP 3: SUMMARY

        #region STEP 3: INSTALL

        /// <summary>
        ///     Binds the install actions to the grid and starts them on the engine's thread.
        /// </summary>
        private void Step3_Install_InitializeEngine()
        {
            // Created and subscribed once, so Rollback and later runs reuse one engine with one
            // set of handlers.
            if (step3_Install_InstallerEngine == null)
            {
                step3_Install_InstallerEngine = new InstallerEngine();

                step3_Install_InstallerEngine.OnActionsFailed += Step3_Install_OnActionsFailed;
                step3_Install_InstallerEngine.OnActionsCompleted += Step3_Install_OnActionsCompleted;
            }

            step3_Install_InstallerEngine.Initialize();

            Step3_Install_DataGridView.DataSource = step3_Install_InstallerEngine.GetDataSource();

            // Completion and failure come back through OnActionsCompleted and OnActionsFailed.
            step3_Install_InstallerEngine.StartInstalling();
        }

        /// <summary>
        ///     Rolls back the actions that have run.
        /// </summary>
        private void Step3_Install_Rollback()
        {
            // Rollback ends through the same OnActionsCompleted or OnActionsFailed handlers as the
            // install.
            step3_Install_InstallerEngine.RollbackInstallation();
        }

        /// <summary>
        ///     After the install, or after a rollback, moves on to the result page.
        /// </summary>
        private void Step3_Install_OnActionsCompleted()
        {
            if (!InvokeRequired)
            {
                BtnNext.Enabled = true;
                // Next is clicked in code so the wizard moves on without user input.
                BtnNext.PerformClick();
            }
            else
            {
                SetBoolHandler handler = SetEnabled;
                Invoke(handler, BtnNext, true);

                InvokeMethodHandler performClickHandler = PerformClick;
                Invoke(performClickHandler, BtnNext);
            }
        }

        /// <summary>
        ///     A failed install offers Retry, which rolls back; a failed rollback ends on the result
        ///     page.
        /// </summary>
        private void Step3_Install_OnActionsFailed()
        {
            // When the engine has already rolled back, the failure ends the wizard on the result
            // page instead of offering Retry again.
            if (step3_Install_InstallerEngine.Rollbacked)
            {
                Step3_Install_OnActionsCompleted();
                return;
            }

            if (!InvokeRequired)
            {
                // Next is hidden and Retry shown, so the user must go through Retry rather than
                // continue past the failure.
                BtnNext.Visible = false;
                BtnRetry.Visible = true;
                BtnRetry.Focus();
            }
            else
            {
                SetBoolHandler boolHandler = SetVisible;
                Invoke(boolHandler, BtnNext, false);
                Invoke(boolHandler, BtnRetry, true);

                InvokeMethodHandler focusHandler = SetFocus;
                Invoke(focusHandler, BtnRetry);
            }
        }

        /// <summary>
        ///     Shows the errors of an install action.
        /// </summary>
        private void Step3_Install_DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the result column; the header row (index -1) and rows with an empty
            // result are skipped.
            if (e.ColumnIndex == 2 &&
                e.RowIndex >= 0 &&
                !string.IsNullOrEmpty(
                    Step3_Install_DataGridView.Rows[e.RowIndex].Cells["Step3_Install_ResultDataGridViewColumn"].Value.ToString()))
            {
                step3_Install_InstallerEngine.GetDetailMessageBox(e.RowIndex);
            }
        }

        #endregion STEP 3: INSTALL

        #region STEP 4: RESULT

        /// <summary>
        ///     Opens the web application in the default browser.
        /// </summary>
        private void Step4_Result_LabelFinishWebAppLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label's text is used as the address and opened with the shell's default handler,
            // normally the web browser.
            Process.Start(Step4_Result_WebAppLinkLabel.Text);
        }

        #endregion STEP 4: RESULT

        #endregion OTHER METHODS
    }
}
