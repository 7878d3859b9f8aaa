namespace ELLEDEX.Monitor.Installer.Forms {
    using System;
    using System.Windows.Forms;
    
    
    internal partial class MainForm : System.Windows.Forms.Form {
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.RightPanel = new System.Windows.Forms.Panel();
            this.unselectableTabControl = new ELLEDEX.Monitor.Installer.Controls.UnselectableTabControl();
            this.Step1_Intro_TabPage = new System.Windows.Forms.TabPage();
            this.Step1_Intro_Requirement6 = new System.Windows.Forms.Label();
            this.Step1_Intro_Requirement4 = new System.Windows.Forms.Label();
            this.Step1_Intro_Requirement3 = new System.Windows.Forms.Label();
            this.Step1_Intro_Requirement2 = new System.Windows.Forms.Label();
            this.Step1_Intro_Requirement1 = new System.Windows.Forms.Label();
            this.Step1_Intro_SecondTitle = new System.Windows.Forms.Label();
            this.Step1_Intro_Requirement5 = new System.Windows.Forms.Label();
            this.Step1_Intro_Content = new System.Windows.Forms.Label();
            this.Step1_IntroPage_HeadingLabel = new System.Windows.Forms.Label();
            this.Step1_VersionCheckFail_TabPage = new System.Windows.Forms.TabPage();
            this.Step1_VersionCheckFail_SubTitleLabel = new System.Windows.Forms.Label();
            this.Step1_VersionCheckFail_TitleLabel = new System.Windows.Forms.Label();
            this.Step1_LicenseAgreement_TabPage = new System.Windows.Forms.TabPage();
            this.Step2_License_EulaLinkLabel = new System.Windows.Forms.LinkLabel();
            this.Step1_LicenseAgreement_ContentLabel = new System.Windows.Forms.Label();
            this.Step1_LicenseAgreement_HeadingLabel = new System.Windows.Forms.Label();
            this.Step1_LicenseAgreement_ConfirmationCheckBox = new System.Windows.Forms.CheckBox();
            this.Step2_NetworkConfiguration_TabPage = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Step2_NetworkConfiguration_InstallCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Step2_NetworkConfiguration_HostnameTextBox = new System.Windows.Forms.TextBox();
            this.Step2_NetworkConfiguration_HostnameLabel = new System.Windows.Forms.Label();
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress = new System.Windows.Forms.CheckBox();
            this.Step2_NetworkConfiguration_IPAddressesComboBox = new System.Windows.Forms.ComboBox();
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox = new System.Windows.Forms.GroupBox();
            this.Step2_NetworkConfiguration_CertificatePasswordTextBox = new System.Windows.Forms.TextBox();
            this.Step2_NetworkConfiguration_PasswordLabel = new System.Windows.Forms.Label();
            this.Step2_NetworkConfiguration_CertificateBrowseButton = new System.Windows.Forms.Button();
            this.Step2_NetworkConfiguration_CertificatePathTextBox = new System.Windows.Forms.TextBox();
            this.Step2_NetworkConfiguration_CertificateLabel = new System.Windows.Forms.Label();
            this.Step2_NetworkConfiguration_HeadingLabel = new System.Windows.Forms.Label();
            this.Step2_SQLConnectionTest_TabPage = new System.Windows.Forms.TabPage();
            this.Step2_SQLConnectionTest_AuthenticationGroupBox = new System.Windows.Forms.GroupBox();
            this.Step2_SQLConnectionTest_PasswordTextBox = new System.Windows.Forms.TextBox();
            this.Step2SQLConnectionTestPasswordLabel = new System.Windows.Forms.Label();
            this.Step2_SQLConnectionTest_UsernameTextBox = new System.Windows.Forms.TextBox();
            this.Step2SQLConnectionTestUsernameLabel = new System.Windows.Forms.Label();
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox = new System.Windows.Forms.CheckBox();
            this.Step2_SQLConnectionTest_InstanceGroupBox = new System.Windows.Forms.GroupBox();
            this.Step2_SQLConnectionTest_NamedInstanceTextBox = new System.Windows.Forms.TextBox();
            this.Step2_SQLConnectionTest_NamedInstanceRadio = new System.Windows.Forms.RadioButton();
            this.Step2_SQLConnectionTest_DefaultInstanceRadio = new System.Windows.Forms.RadioButton();
            this.Step2_SQLConnectionTest_ServerGroupBox = new System.Windows.Forms.GroupBox();
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton = new System.Windows.Forms.RadioButton();
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.Step2_SQLConnectionTest_ServerNameTextBox = new System.Windows.Forms.TextBox();
            this.Step2_SQLConnectionTest_ServerNameLabel = new System.Windows.Forms.Label();
            this.Step2_SQLConnectionTest_HeadingLabel = new System.Windows.Forms.Label();
            this.Step2_SQLInstall_TabPage = new System.Windows.Forms.TabPage();
            this.Step2_License_TabPage = new System.Windows.Forms.TabPage();
            this.Step2_License_LicenseStatusGroupBox = new System.Windows.Forms.GroupBox();
            this.Step2_License_LicenseFileTextBox = new System.Windows.Forms.TextBox();
            this.Step2_License_KeyLabel = new System.Windows.Forms.Label();
            this.Step2_License_ProductKeyLabel = new System.Windows.Forms.Label();
            this.Step2_License_FilesLicenseFileBrowseButton = new System.Windows.Forms.Button();
            this.Step2_License_ProductKeyTextBox = new System.Windows.Forms.TextBox();
            this.Step2_License_LicenseRadioButton = new System.Windows.Forms.RadioButton();
            this.Step2_License_TrialLicenseRadioButton = new System.Windows.Forms.RadioButton();
            this.Step2_License_HeadingLabel = new System.Windows.Forms.Label();
            this.Step2_LicenseDetails_TabPage = new System.Windows.Forms.TabPage();
            this.Step2_LicenseDetails_CountriesComboBox = new System.Windows.Forms.ComboBox();
            this.Step2_LicenseDetails_CountryLabel = new System.Windows.Forms.Label();
            this.Step2_LicenseDetails_HeadingLabel = new System.Windows.Forms.Label();
            this.Step2_LicenseDetails_EmailAddressTextBox = new System.Windows.Forms.TextBox();
            this.Step2_LicenseDetails_CustomerNameTextBox = new System.Windows.Forms.TextBox();
            this.Step2_LicenseDetails_EmailAddressLabel = new System.Windows.Forms.Label();
            this.Step2_LicenseDetails_CustomerNameLabel = new System.Windows.Forms.Label();
            this.Step2_LicenseDetails_CompanyNameTextBox = new System.Windows.Forms.TextBox();
            this.Step2_LicenseDetails_CompanyNameLabel = new System.Windows.Forms.Label();
            this.Step2_RequirementChecks_TabPage = new System.Windows.Forms.TabPage();
            this.Step2_RequirementChecks_DataGridView = new System.Windows.Forms.DataGridView();
            this.Step2_RequirementChecks_StatusDataGridColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.Step2_RequirementChecks_DescriptionDataGridColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Step2_RequirementChecks_ResultDataGridColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Step2_InstallFeatures_TabPage = new System.Windows.Forms.TabPage();
            this.Step2_InstallFeatures_DataGridView = new System.Windows.Forms.DataGridView();
            this.Step2_InstallFeatures_StatusDataGridColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.Step2_InstallFeatures_DescriptionDataGridColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Step2_InstallFeatures_ResultDataGridColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Step3_Activate_TabPage = new System.Windows.Forms.TabPage();
            this.Step3_Activate_ConfirmLicenseGroupBox = new System.Windows.Forms.GroupBox();
            this.Step3_Activate_ProductKeyTextBox = new System.Windows.Forms.TextBox();
            this.Step3_Activate_ProductKeyLabel = new System.Windows.Forms.Label();
            this.Step3_Activate_ConfirmLicenseLabel = new System.Windows.Forms.Label();
            this.Step3_Activate_StatusLabel = new System.Windows.Forms.Label();
            this.Step3_Activate_HeadingLabel = new System.Windows.Forms.Label();
            this.Step3_Activate_PictureBox = new System.Windows.Forms.PictureBox();
            this.Step3_Download_TabPage = new System.Windows.Forms.TabPage();
            this.Step3_Download_ProgressLabel = new System.Windows.Forms.Label();
            this.Step3_Download_ProgressBar = new System.Windows.Forms.ProgressBar();
            this.Step3_Download_HeadingLabel = new System.Windows.Forms.Label();
            this.Step3_Summary_TabPage = new System.Windows.Forms.TabPage();
            this.Step3_Summary_CopyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.Step3_Summary_BodyLabel = new System.Windows.Forms.Label();
            this.Step3_Summary_SummaryTextBox = new System.Windows.Forms.RichTextBox();
            this.Step3_Summary_HeadingLabel = new System.Windows.Forms.Label();
            this.Step3_Install_TabPage = new System.Windows.Forms.TabPage();
            this.Step3_Install_DataGridView = new System.Windows.Forms.DataGridView();
            this.Step3_Install_StatusDataGridViewColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.Step3_Install_ActionNameDataGridViewColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Step3_Install_ResultDataGridViewColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Step4_Result_TabPage = new System.Windows.Forms.TabPage();
            this.Step4_Result_WebAPILinkLabel = new System.Windows.Forms.Label();
            this.Step4_Result_WebAPIURLLabel = new System.Windows.Forms.Label();
            this.Step4_Result_WebAppLinkLabel = new System.Windows.Forms.LinkLabel();
            this.Step4_Result_WebAppURLLabel = new System.Windows.Forms.Label();
            this.Step4_Result_ServerNameLabel = new System.Windows.Forms.Label();
            this.Step4_Result_AddressInfoLabel = new System.Windows.Forms.Label();
            this.Step4_Result_InfoLabel = new System.Windows.Forms.Label();
            this.Step4_Result_BodyLabel = new System.Windows.Forms.Label();
            this.Step4_Result_HeadingLabel = new System.Windows.Forms.Label();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.BtnBack = new System.Windows.Forms.Button();
            this.LeftPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.BtnRetry = new System.Windows.Forms.Button();
            this.BtnInstall = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.RightPanel.SuspendLayout();
            this.unselectableTabControl.SuspendLayout();
            this.Step1_Intro_TabPage.SuspendLayout();
            this.Step1_VersionCheckFail_TabPage.SuspendLayout();
            this.Step1_LicenseAgreement_TabPage.SuspendLayout();
            this.Step2_NetworkConfiguration_TabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.SuspendLayout();
            this.Step2_SQLConnectionTest_TabPage.SuspendLayout();
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.SuspendLayout();
            this.Step2_SQLConnectionTest_InstanceGroupBox.SuspendLayout();
            this.Step2_SQLConnectionTest_ServerGroupBox.SuspendLayout();
            this.Step2_License_TabPage.SuspendLayout();
            this.Step2_License_LicenseStatusGroupBox.SuspendLayout();
            this.Step2_LicenseDetails_TabPage.SuspendLayout();
            this.Step2_RequirementChecks_TabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Step2_RequirementChecks_DataGridView)).BeginInit();
            this.Step2_InstallFeatures_TabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Step2_InstallFeatures_DataGridView)).BeginInit();
            this.Step3_Activate_TabPage.SuspendLayout();
            this.Step3_Activate_ConfirmLicenseGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Step3_Activate_PictureBox)).BeginInit();
            this.Step3_Download_TabPage.SuspendLayout();
            this.Step3_Summary_TabPage.SuspendLayout();
            this.Step3_Install_TabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Step3_Install_DataGridView)).BeginInit();
            this.Step4_Result_TabPage.SuspendLayout();
            this.LeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // RightPanel
            // 
            this.RightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RightPanel.Controls.Add(this.unselectableTabControl);
            this.RightPanel.Location = new System.Drawing.Point(-4, 44);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(660, 405);
            this.RightPanel.TabIndex = 1;
            // 
            // unselectableTabControl
            // 
            this.unselectableTabControl.Controls.Add(this.Step1_Intro_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step1_VersionCheckFail_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step1_LicenseAgreement_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step2_NetworkConfiguration_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step2_SQLConnectionTest_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step2_SQLInstall_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step2_License_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step2_LicenseDetails_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step2_RequirementChecks_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step2_InstallFeatures_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step3_Activate_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step3_Download_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step3_Summary_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step3_Install_TabPage);
            this.unselectableTabControl.Controls.Add(this.Step4_Result_TabPage);
            this.unselectableTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unselectableTabControl.Location = new System.Drawing.Point(0, 0);
            this.unselectableTabControl.Multiline = true;
            this.unselectableTabControl.Name = "unselectableTabControl";
            this.unselectableTabControl.Padding = new System.Drawing.Point(0, 0);
            this.unselectableTabControl.SelectedIndex = 0;
            this.unselectableTabControl.Size = new System.Drawing.Size(660, 405);
            this.unselectableTabControl.TabIndex = 0;
            this.unselectableTabControl.TabStop = false;
            // 
            // Step1_Intro_TabPage
            // 
            this.Step1_Intro_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_Intro_Requirement6);
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_Intro_Requirement4);
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_Intro_Requirement3);
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_Intro_Requirement2);
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_Intro_Requirement1);
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_Intro_SecondTitle);
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_Intro_Requirement5);
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_Intro_Content);
            this.Step1_Intro_TabPage.Controls.Add(this.Step1_IntroPage_HeadingLabel);
            this.Step1_Intro_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step1_Intro_TabPage.Name = "Step1_Intro_TabPage";
            this.Step1_Intro_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step1_Intro_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step1_Intro_TabPage.TabIndex = 0;
            this.Step1_Intro_TabPage.Text = "intro";
            // 
            // Step1_Intro_Requirement6
            // 
            this.Step1_Intro_Requirement6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_Intro_Requirement6.Location = new System.Drawing.Point(28, 209);
            this.Step1_Intro_Requirement6.Name = "Step1_Intro_Requirement6";
            this.Step1_Intro_Requirement6.Size = new System.Drawing.Size(548, 13);
            this.Step1_Intro_Requirement6.TabIndex = 15;
            this.Step1_Intro_Requirement6.Text = "- Allow connection on port TCP 443 (HTTPS) OUT to relay1.vendor.example and relay2.vendor" +
    ".example in the firewall";
            // 
            // Step1_Intro_Requirement4
            // 
            this.Step1_Intro_Requirement4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_Intro_Requirement4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_Intro_Requirement4.Location = new System.Drawing.Point(27, 166);
            this.Step1_Intro_Requirement4.Name = "Step1_Intro_Requirement4";
            this.Step1_Intro_Requirement4.Size = new System.Drawing.Size(610, 13);
            this.Step1_Intro_Requirement4.TabIndex = 13;
            this.Step1_Intro_Requirement4.Text = "- Install SQL Server 2012 or 2014 (Express Edition or higher)";
            // 
            // Step1_Intro_Requirement3
            // 
            this.Step1_Intro_Requirement3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_Intro_Requirement3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_Intro_Requirement3.Location = new System.Drawing.Point(27, 145);
            this.Step1_Intro_Requirement3.Name = "Step1_Intro_Requirement3";
            this.Step1_Intro_Requirement3.Size = new System.Drawing.Size(610, 13);
            this.Step1_Intro_Requirement3.TabIndex = 12;
            this.Step1_Intro_Requirement3.Text = "- Add a DNS entry for jalnelin.<yourdomainname> -> Public IP address";
            // 
            // Step1_Intro_Requirement2
            // 
            this.Step1_Intro_Requirement2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_Intro_Requirement2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_Intro_Requirement2.Location = new System.Drawing.Point(27, 124);
            this.Step1_Intro_Requirement2.Name = "Step1_Intro_Requirement2";
            this.Step1_Intro_Requirement2.Size = new System.Drawing.Size(610, 13);
            this.Step1_Intro_Requirement2.TabIndex = 11;
            this.Step1_Intro_Requirement2.Text = "- Obtain the SSL certificate for jalnelin.<yourdomainname>";
            // 
            // Step1_Intro_Requirement1
            // 
            this.Step1_Intro_Requirement1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_Intro_Requirement1.Location = new System.Drawing.Point(27, 103);
            this.Step1_Intro_Requirement1.Name = "Step1_Intro_Requirement1";
            this.Step1_Intro_Requirement1.Size = new System.Drawing.Size(340, 13);
            this.Step1_Intro_Requirement1.TabIndex = 10;
            this.Step1_Intro_Requirement1.Text = "- Windows Server 2012 (or newer) is required";
            // 
            // Step1_Intro_SecondTitle
            // 
            this.Step1_Intro_SecondTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_Intro_SecondTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_Intro_SecondTitle.Location = new System.Drawing.Point(11, 71);
            this.Step1_Intro_SecondTitle.Name = "Step1_Intro_SecondTitle";
            this.Step1_Intro_SecondTitle.Size = new System.Drawing.Size(640, 28);
            this.Step1_Intro_SecondTitle.TabIndex = 9;
            this.Step1_Intro_SecondTitle.Text = "Server Requirements";
            // 
            // Step1_Intro_Requirement5
            // 
            this.Step1_Intro_Requirement5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_Intro_Requirement5.Location = new System.Drawing.Point(27, 187);
            this.Step1_Intro_Requirement5.Name = "Step1_Intro_Requirement5";
            this.Step1_Intro_Requirement5.Size = new System.Drawing.Size(609, 13);
            this.Step1_Intro_Requirement5.TabIndex = 8;
            this.Step1_Intro_Requirement5.Text = "- Allow connections on port TCP 443 (HTTPS) IN/OUT for jalnelin.<yourdomainname> i" +
    "n the firewall";
            // 
            // Step1_Intro_Content
            // 
            this.Step1_Intro_Content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_Intro_Content.Location = new System.Drawing.Point(12, 46);
            this.Step1_Intro_Content.Name = "Step1_Intro_Content";
            this.Step1_Intro_Content.Size = new System.Drawing.Size(628, 15);
            this.Step1_Intro_Content.TabIndex = 3;
            this.Step1_Intro_Content.Text = "The setup wizard will help you install the Jalnelin Server on your computer.";
            // 
            // Step1_IntroPage_HeadingLabel
            // 
            this.Step1_IntroPage_HeadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_IntroPage_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_IntroPage_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step1_IntroPage_HeadingLabel.Name = "Step1_IntroPage_HeadingLabel";
            this.Step1_IntroPage_HeadingLabel.Size = new System.Drawing.Size(589, 47);
            this.Step1_IntroPage_HeadingLabel.TabIndex = 0;
            this.Step1_IntroPage_HeadingLabel.Text = "Welcome to the Jalnelin Server Setup Wizard";
            // 
            // Step1_VersionCheckFail_TabPage
            // 
            this.Step1_VersionCheckFail_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step1_VersionCheckFail_TabPage.Controls.Add(this.Step1_VersionCheckFail_SubTitleLabel);
            this.Step1_VersionCheckFail_TabPage.Controls.Add(this.Step1_VersionCheckFail_TitleLabel);
            this.Step1_VersionCheckFail_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step1_VersionCheckFail_TabPage.Name = "Step1_VersionCheckFail_TabPage";
            this.Step1_VersionCheckFail_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step1_VersionCheckFail_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step1_VersionCheckFail_TabPage.TabIndex = 1;
            this.Step1_VersionCheckFail_TabPage.Text = "vers";
            // 
            // Step1_VersionCheckFail_SubTitleLabel
            // 
            this.Step1_VersionCheckFail_SubTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_VersionCheckFail_SubTitleLabel.Location = new System.Drawing.Point(13, 50);
            this.Step1_VersionCheckFail_SubTitleLabel.Name = "Step1_VersionCheckFail_SubTitleLabel";
            this.Step1_VersionCheckFail_SubTitleLabel.Size = new System.Drawing.Size(628, 15);
            this.Step1_VersionCheckFail_SubTitleLabel.TabIndex = 4;
            this.Step1_VersionCheckFail_SubTitleLabel.Text = "An update for the Jalnelin Server Installer has been released. Please download th" +
    "e latest version.";
            // 
            // Step1_VersionCheckFail_TitleLabel
            // 
            this.Step1_VersionCheckFail_TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_VersionCheckFail_TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_VersionCheckFail_TitleLabel.Location = new System.Drawing.Point(11, 14);
            this.Step1_VersionCheckFail_TitleLabel.Name = "Step1_VersionCheckFail_TitleLabel";
            this.Step1_VersionCheckFail_TitleLabel.Size = new System.Drawing.Size(640, 28);
            this.Step1_VersionCheckFail_TitleLabel.TabIndex = 3;
            this.Step1_VersionCheckFail_TitleLabel.Text = "Update the Jalnelin Server Installer";
            // 
            // Step1_LicenseAgreement_TabPage
            // 
            this.Step1_LicenseAgreement_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step1_LicenseAgreement_TabPage.Controls.Add(this.Step2_License_EulaLinkLabel);
            this.Step1_LicenseAgreement_TabPage.Controls.Add(this.Step1_LicenseAgreement_ContentLabel);
            this.Step1_LicenseAgreement_TabPage.Controls.Add(this.Step1_LicenseAgreement_HeadingLabel);
            this.Step1_LicenseAgreement_TabPage.Controls.Add(this.Step1_LicenseAgreement_ConfirmationCheckBox);
            this.Step1_LicenseAgreement_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step1_LicenseAgreement_TabPage.Name = "Step1_LicenseAgreement_TabPage";
            this.Step1_LicenseAgreement_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step1_LicenseAgreement_TabPage.TabIndex = 2;
            this.Step1_LicenseAgreement_TabPage.Text = "lic";
            // 
            // Step2_License_EulaLinkLabel
            // 
            this.Step2_License_EulaLinkLabel.AutoSize = true;
            this.Step2_License_EulaLinkLabel.Location = new System.Drawing.Point(12, 62);
            this.Step2_License_EulaLinkLabel.Name = "Step2_License_EulaLinkLabel";
            this.Step2_License_EulaLinkLabel.Size = new System.Drawing.Size(126, 13);
            this.Step2_License_EulaLinkLabel.TabIndex = 6;
            this.Step2_License_EulaLinkLabel.TabStop = true;
            this.Step2_License_EulaLinkLabel.Text = "www.vendor.example/eula";
            this.Step2_License_EulaLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.eulaLinkLabel_LinkClicked);
            // 
            // Step1_LicenseAgreement_ContentLabel
            // 
            this.Step1_LicenseAgreement_ContentLabel.Location = new System.Drawing.Point(12, 46);
            this.Step1_LicenseAgreement_ContentLabel.Name = "Step1_LicenseAgreement_ContentLabel";
            this.Step1_LicenseAgreement_ContentLabel.Size = new System.Drawing.Size(620, 16);
            this.Step1_LicenseAgreement_ContentLabel.TabIndex = 5;
            this.Step1_LicenseAgreement_ContentLabel.Text = "In order to install and use the Jalnelin Enterprise Server you must agree to the " +
    "End User License Agreement available at";
            // 
            // Step1_LicenseAgreement_HeadingLabel
            // 
            this.Step1_LicenseAgreement_HeadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step1_LicenseAgreement_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_LicenseAgreement_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step1_LicenseAgreement_HeadingLabel.Name = "Step1_LicenseAgreement_HeadingLabel";
            this.Step1_LicenseAgreement_HeadingLabel.Size = new System.Drawing.Size(625, 28);
            this.Step1_LicenseAgreement_HeadingLabel.TabIndex = 4;
            this.Step1_LicenseAgreement_HeadingLabel.Text = "End User License Agreement";
            // 
            // Step1_LicenseAgreement_ConfirmationCheckBox
            // 
            this.Step1_LicenseAgreement_ConfirmationCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Step1_LicenseAgreement_ConfirmationCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1_LicenseAgreement_ConfirmationCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Step1_LicenseAgreement_ConfirmationCheckBox.Location = new System.Drawing.Point(14, 349);
            this.Step1_LicenseAgreement_ConfirmationCheckBox.Name = "Step1_LicenseAgreement_ConfirmationCheckBox";
            this.Step1_LicenseAgreement_ConfirmationCheckBox.Size = new System.Drawing.Size(617, 18);
            this.Step1_LicenseAgreement_ConfirmationCheckBox.TabIndex = 0;
            this.Step1_LicenseAgreement_ConfirmationCheckBox.Text = "I have read and I &accept the End User License Agreement";
            this.Step1_LicenseAgreement_ConfirmationCheckBox.UseVisualStyleBackColor = true;
            this.Step1_LicenseAgreement_ConfirmationCheckBox.CheckedChanged += new System.EventHandler(this.Step1_LicenseAgreement_ConfirmationCheckBox_CheckedChanged);
            // 
            // Step2_NetworkConfiguration_TabPage
            // 
            this.Step2_NetworkConfiguration_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step2_NetworkConfiguration_TabPage.Controls.Add(this.groupBox1);
            this.Step2_NetworkConfiguration_TabPage.Controls.Add(this.Step2_NetworkConfiguration_ImportCertificateGroupBox);
            this.Step2_NetworkConfiguration_TabPage.Controls.Add(this.Step2_NetworkConfiguration_HeadingLabel);
            this.Step2_NetworkConfiguration_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step2_NetworkConfiguration_TabPage.Name = "Step2_NetworkConfiguration_TabPage";
            this.Step2_NetworkConfiguration_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step2_NetworkConfiguration_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step2_NetworkConfiguration_TabPage.TabIndex = 4;
            this.Step2_NetworkConfiguration_TabPage.Text = "net";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.Step2_NetworkConfiguration_InstallCode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.Step2_NetworkConfiguration_HostnameTextBox);
            this.groupBox1.Controls.Add(this.Step2_NetworkConfiguration_HostnameLabel);
            this.groupBox1.Controls.Add(this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress);
            this.groupBox1.Controls.Add(this.Step2_NetworkConfiguration_IPAddressesComboBox);
            this.groupBox1.Location = new System.Drawing.Point(15, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(621, 137);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "DNS and IP Settings";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label5.Location = new System.Drawing.Point(402, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(154, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "(contact sales@vendor.example)";
            // 
            // Step2_NetworkConfiguration_InstallCode
            // 
            this.Step2_NetworkConfiguration_InstallCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Step2_NetworkConfiguration_InstallCode.Location = new System.Drawing.Point(82, 105);
            this.Step2_NetworkConfiguration_InstallCode.MaxLength = 75;
            this.Step2_NetworkConfiguration_InstallCode.Name = "Step2_NetworkConfiguration_InstallCode";
            this.Step2_NetworkConfiguration_InstallCode.Size = new System.Drawing.Size(314, 20);
            this.Step2_NetworkConfiguration_InstallCode.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Install Code:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label1.Location = new System.Drawing.Point(402, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "(like jalnelin.<your domain name>)";
            // 
            // Step2_NetworkConfiguration_HostnameTextBox
            // 
            this.Step2_NetworkConfiguration_HostnameTextBox.Location = new System.Drawing.Point(82, 29);
            this.Step2_NetworkConfiguration_HostnameTextBox.MaxLength = 75;
            this.Step2_NetworkConfiguration_HostnameTextBox.Name = "Step2_NetworkConfiguration_HostnameTextBox";
            this.Step2_NetworkConfiguration_HostnameTextBox.Size = new System.Drawing.Size(314, 20);
            this.Step2_NetworkConfiguration_HostnameTextBox.TabIndex = 1;
            this.Step2_NetworkConfiguration_HostnameTextBox.TextChanged += new System.EventHandler(this.Step2_NetworkConfiguration_HostnameTextBox_TextChanged);
            // 
            // Step2_NetworkConfiguration_HostnameLabel
            // 
            this.Step2_NetworkConfiguration_HostnameLabel.AutoSize = true;
            this.Step2_NetworkConfiguration_HostnameLabel.Location = new System.Drawing.Point(12, 32);
            this.Step2_NetworkConfiguration_HostnameLabel.Name = "Step2_NetworkConfiguration_HostnameLabel";
            this.Step2_NetworkConfiguration_HostnameLabel.Size = new System.Drawing.Size(64, 13);
            this.Step2_NetworkConfiguration_HostnameLabel.TabIndex = 0;
            this.Step2_NetworkConfiguration_HostnameLabel.Text = "DNS Name:";
            // 
            // Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress
            // 
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.AutoSize = true;
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.Location = new System.Drawing.Point(82, 55);
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.Name = "Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress";
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.Size = new System.Drawing.Size(157, 17);
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.TabIndex = 3;
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.Text = "Bind to this IP Address only:";
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.UseVisualStyleBackColor = true;
            this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress.CheckedChanged += new System.EventHandler(this.Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress_CheckedChanged);
            // 
            // Step2_NetworkConfiguration_IPAddressesComboBox
            // 
            this.Step2_NetworkConfiguration_IPAddressesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Step2_NetworkConfiguration_IPAddressesComboBox.Enabled = false;
            this.Step2_NetworkConfiguration_IPAddressesComboBox.FormattingEnabled = true;
            this.Step2_NetworkConfiguration_IPAddressesComboBox.Location = new System.Drawing.Point(82, 78);
            this.Step2_NetworkConfiguration_IPAddressesComboBox.MaxLength = 75;
            this.Step2_NetworkConfiguration_IPAddressesComboBox.Name = "Step2_NetworkConfiguration_IPAddressesComboBox";
            this.Step2_NetworkConfiguration_IPAddressesComboBox.Size = new System.Drawing.Size(314, 21);
            this.Step2_NetworkConfiguration_IPAddressesComboBox.Sorted = true;
            this.Step2_NetworkConfiguration_IPAddressesComboBox.TabIndex = 4;
            // 
            // Step2_NetworkConfiguration_ImportCertificateGroupBox
            // 
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Controls.Add(this.Step2_NetworkConfiguration_CertificatePasswordTextBox);
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Controls.Add(this.Step2_NetworkConfiguration_PasswordLabel);
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Controls.Add(this.Step2_NetworkConfiguration_CertificateBrowseButton);
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Controls.Add(this.Step2_NetworkConfiguration_CertificatePathTextBox);
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Controls.Add(this.Step2_NetworkConfiguration_CertificateLabel);
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Location = new System.Drawing.Point(15, 189);
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Name = "Step2_NetworkConfiguration_ImportCertificateGroupBox";
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Size = new System.Drawing.Size(621, 91);
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.TabIndex = 2;
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.TabStop = false;
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.Text = "Import and Install SSL Certificate";
            // 
            // Step2_NetworkConfiguration_CertificatePasswordTextBox
            // 
            this.Step2_NetworkConfiguration_CertificatePasswordTextBox.Location = new System.Drawing.Point(82, 55);
            this.Step2_NetworkConfiguration_CertificatePasswordTextBox.MaxLength = 75;
            this.Step2_NetworkConfiguration_CertificatePasswordTextBox.Name = "Step2_NetworkConfiguration_CertificatePasswordTextBox";
            this.Step2_NetworkConfiguration_CertificatePasswordTextBox.PasswordChar = '•';
            this.Step2_NetworkConfiguration_CertificatePasswordTextBox.Size = new System.Drawing.Size(230, 20);
            this.Step2_NetworkConfiguration_CertificatePasswordTextBox.TabIndex = 4;
            // 
            // Step2_NetworkConfiguration_PasswordLabel
            // 
            this.Step2_NetworkConfiguration_PasswordLabel.AutoSize = true;
            this.Step2_NetworkConfiguration_PasswordLabel.Location = new System.Drawing.Point(12, 58);
            this.Step2_NetworkConfiguration_PasswordLabel.Name = "Step2_NetworkConfiguration_PasswordLabel";
            this.Step2_NetworkConfiguration_PasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.Step2_NetworkConfiguration_PasswordLabel.TabIndex = 3;
            this.Step2_NetworkConfiguration_PasswordLabel.Text = "Password:";
            // 
            // Step2_NetworkConfiguration_CertificateBrowseButton
            // 
            this.Step2_NetworkConfiguration_CertificateBrowseButton.Location = new System.Drawing.Point(538, 28);
            this.Step2_NetworkConfiguration_CertificateBrowseButton.Name = "Step2_NetworkConfiguration_CertificateBrowseButton";
            this.Step2_NetworkConfiguration_CertificateBrowseButton.Size = new System.Drawing.Size(64, 20);
            this.Step2_NetworkConfiguration_CertificateBrowseButton.TabIndex = 2;
            this.Step2_NetworkConfiguration_CertificateBrowseButton.Text = "&Browse";
            this.Step2_NetworkConfiguration_CertificateBrowseButton.UseVisualStyleBackColor = true;
            this.Step2_NetworkConfiguration_CertificateBrowseButton.Click += new System.EventHandler(this.Step2_NetworkConfiguration_CertificateBrowseButton_Click);
            // 
            // Step2_NetworkConfiguration_CertificatePathTextBox
            // 
            this.Step2_NetworkConfiguration_CertificatePathTextBox.Enabled = false;
            this.Step2_NetworkConfiguration_CertificatePathTextBox.Location = new System.Drawing.Point(82, 29);
            this.Step2_NetworkConfiguration_CertificatePathTextBox.Name = "Step2_NetworkConfiguration_CertificatePathTextBox";
            this.Step2_NetworkConfiguration_CertificatePathTextBox.ReadOnly = true;
            this.Step2_NetworkConfiguration_CertificatePathTextBox.Size = new System.Drawing.Size(450, 20);
            this.Step2_NetworkConfiguration_CertificatePathTextBox.TabIndex = 1;
            // 
            // Step2_NetworkConfiguration_CertificateLabel
            // 
            this.Step2_NetworkConfiguration_CertificateLabel.AutoSize = true;
            this.Step2_NetworkConfiguration_CertificateLabel.Location = new System.Drawing.Point(12, 32);
            this.Step2_NetworkConfiguration_CertificateLabel.Name = "Step2_NetworkConfiguration_CertificateLabel";
            this.Step2_NetworkConfiguration_CertificateLabel.Size = new System.Drawing.Size(57, 13);
            this.Step2_NetworkConfiguration_CertificateLabel.TabIndex = 0;
            this.Step2_NetworkConfiguration_CertificateLabel.Text = "Certificate:";
            // 
            // Step2_NetworkConfiguration_HeadingLabel
            // 
            this.Step2_NetworkConfiguration_HeadingLabel.AutoSize = true;
            this.Step2_NetworkConfiguration_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_NetworkConfiguration_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step2_NetworkConfiguration_HeadingLabel.Name = "Step2_NetworkConfiguration_HeadingLabel";
            this.Step2_NetworkConfiguration_HeadingLabel.Size = new System.Drawing.Size(195, 24);
            this.Step2_NetworkConfiguration_HeadingLabel.TabIndex = 0;
            this.Step2_NetworkConfiguration_HeadingLabel.Text = "Network Configuration";
            this.Step2_NetworkConfiguration_HeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Step2_SQLConnectionTest_TabPage
            // 
            this.Step2_SQLConnectionTest_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step2_SQLConnectionTest_TabPage.Controls.Add(this.Step2_SQLConnectionTest_AuthenticationGroupBox);
            this.Step2_SQLConnectionTest_TabPage.Controls.Add(this.Step2_SQLConnectionTest_InstanceGroupBox);
            this.Step2_SQLConnectionTest_TabPage.Controls.Add(this.Step2_SQLConnectionTest_ServerGroupBox);
            this.Step2_SQLConnectionTest_TabPage.Controls.Add(this.Step2_SQLConnectionTest_HeadingLabel);
            this.Step2_SQLConnectionTest_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step2_SQLConnectionTest_TabPage.Name = "Step2_SQLConnectionTest_TabPage";
            this.Step2_SQLConnectionTest_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step2_SQLConnectionTest_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step2_SQLConnectionTest_TabPage.TabIndex = 3;
            this.Step2_SQLConnectionTest_TabPage.Text = "sql";
            // 
            // Step2_SQLConnectionTest_AuthenticationGroupBox
            // 
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Controls.Add(this.Step2_SQLConnectionTest_PasswordTextBox);
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Controls.Add(this.Step2SQLConnectionTestPasswordLabel);
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Controls.Add(this.Step2_SQLConnectionTest_UsernameTextBox);
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Controls.Add(this.Step2SQLConnectionTestUsernameLabel);
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Controls.Add(this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox);
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Location = new System.Drawing.Point(15, 238);
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Name = "Step2_SQLConnectionTest_AuthenticationGroupBox";
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Size = new System.Drawing.Size(622, 110);
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.TabIndex = 2;
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.TabStop = false;
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.Text = "Authentication";
            // 
            // Step2_SQLConnectionTest_PasswordTextBox
            // 
            this.Step2_SQLConnectionTest_PasswordTextBox.Enabled = false;
            this.Step2_SQLConnectionTest_PasswordTextBox.Location = new System.Drawing.Point(125, 68);
            this.Step2_SQLConnectionTest_PasswordTextBox.MaxLength = 75;
            this.Step2_SQLConnectionTest_PasswordTextBox.Name = "Step2_SQLConnectionTest_PasswordTextBox";
            this.Step2_SQLConnectionTest_PasswordTextBox.PasswordChar = '•';
            this.Step2_SQLConnectionTest_PasswordTextBox.Size = new System.Drawing.Size(257, 20);
            this.Step2_SQLConnectionTest_PasswordTextBox.TabIndex = 2;
            // 
            // Step2SQLConnectionTestPasswordLabel
            // 
            this.Step2SQLConnectionTestPasswordLabel.AutoSize = true;
            this.Step2SQLConnectionTestPasswordLabel.Location = new System.Drawing.Point(13, 71);
            this.Step2SQLConnectionTestPasswordLabel.Name = "Step2SQLConnectionTestPasswordLabel";
            this.Step2SQLConnectionTestPasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.Step2SQLConnectionTestPasswordLabel.TabIndex = 4;
            this.Step2SQLConnectionTestPasswordLabel.Text = "Password:";
            // 
            // Step2_SQLConnectionTest_UsernameTextBox
            // 
            this.Step2_SQLConnectionTest_UsernameTextBox.Enabled = false;
            this.Step2_SQLConnectionTest_UsernameTextBox.Location = new System.Drawing.Point(125, 42);
            this.Step2_SQLConnectionTest_UsernameTextBox.MaxLength = 75;
            this.Step2_SQLConnectionTest_UsernameTextBox.Name = "Step2_SQLConnectionTest_UsernameTextBox";
            this.Step2_SQLConnectionTest_UsernameTextBox.Size = new System.Drawing.Size(257, 20);
            this.Step2_SQLConnectionTest_UsernameTextBox.TabIndex = 1;
            // 
            // Step2SQLConnectionTestUsernameLabel
            // 
            this.Step2SQLConnectionTestUsernameLabel.AutoSize = true;
            this.Step2SQLConnectionTestUsernameLabel.Location = new System.Drawing.Point(13, 45);
            this.Step2SQLConnectionTestUsernameLabel.Name = "Step2SQLConnectionTestUsernameLabel";
            this.Step2SQLConnectionTestUsernameLabel.Size = new System.Drawing.Size(58, 13);
            this.Step2SQLConnectionTestUsernameLabel.TabIndex = 2;
            this.Step2SQLConnectionTestUsernameLabel.Text = "Username:";
            // 
            // Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox
            // 
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.AutoSize = true;
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Checked = true;
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Location = new System.Drawing.Point(125, 19);
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Name = "Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox";
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Size = new System.Drawing.Size(163, 17);
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.TabIndex = 0;
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.Text = "Use Windows Authentication";
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.UseVisualStyleBackColor = true;
            this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox.CheckedChanged += new System.EventHandler(this.Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox_CheckedChanged);
            // 
            // Step2_SQLConnectionTest_InstanceGroupBox
            // 
            this.Step2_SQLConnectionTest_InstanceGroupBox.Controls.Add(this.Step2_SQLConnectionTest_NamedInstanceTextBox);
            this.Step2_SQLConnectionTest_InstanceGroupBox.Controls.Add(this.Step2_SQLConnectionTest_NamedInstanceRadio);
            this.Step2_SQLConnectionTest_InstanceGroupBox.Controls.Add(this.Step2_SQLConnectionTest_DefaultInstanceRadio);
            this.Step2_SQLConnectionTest_InstanceGroupBox.Location = new System.Drawing.Point(15, 147);
            this.Step2_SQLConnectionTest_InstanceGroupBox.Name = "Step2_SQLConnectionTest_InstanceGroupBox";
            this.Step2_SQLConnectionTest_InstanceGroupBox.Size = new System.Drawing.Size(622, 86);
            this.Step2_SQLConnectionTest_InstanceGroupBox.TabIndex = 1;
            this.Step2_SQLConnectionTest_InstanceGroupBox.TabStop = false;
            this.Step2_SQLConnectionTest_InstanceGroupBox.Text = "Instance";
            // 
            // Step2_SQLConnectionTest_NamedInstanceTextBox
            // 
            this.Step2_SQLConnectionTest_NamedInstanceTextBox.Enabled = false;
            this.Step2_SQLConnectionTest_NamedInstanceTextBox.Location = new System.Drawing.Point(125, 47);
            this.Step2_SQLConnectionTest_NamedInstanceTextBox.MaxLength = 75;
            this.Step2_SQLConnectionTest_NamedInstanceTextBox.Name = "Step2_SQLConnectionTest_NamedInstanceTextBox";
            this.Step2_SQLConnectionTest_NamedInstanceTextBox.Size = new System.Drawing.Size(257, 20);
            this.Step2_SQLConnectionTest_NamedInstanceTextBox.TabIndex = 2;
            // 
            // Step2_SQLConnectionTest_NamedInstanceRadio
            // 
            this.Step2_SQLConnectionTest_NamedInstanceRadio.AutoSize = true;
            this.Step2_SQLConnectionTest_NamedInstanceRadio.Location = new System.Drawing.Point(16, 48);
            this.Step2_SQLConnectionTest_NamedInstanceRadio.Name = "Step2_SQLConnectionTest_NamedInstanceRadio";
            this.Step2_SQLConnectionTest_NamedInstanceRadio.Size = new System.Drawing.Size(106, 17);
            this.Step2_SQLConnectionTest_NamedInstanceRadio.TabIndex = 1;
            this.Step2_SQLConnectionTest_NamedInstanceRadio.TabStop = true;
            this.Step2_SQLConnectionTest_NamedInstanceRadio.Text = "Named Instance:";
            this.Step2_SQLConnectionTest_NamedInstanceRadio.UseVisualStyleBackColor = true;
            this.Step2_SQLConnectionTest_NamedInstanceRadio.CheckedChanged += new System.EventHandler(this.Step2_SQLConnectionTest_NamedInstanceRadio_CheckedChanged);
            // 
            // Step2_SQLConnectionTest_DefaultInstanceRadio
            // 
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.AutoSize = true;
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.Checked = true;
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.Location = new System.Drawing.Point(16, 27);
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.Name = "Step2_SQLConnectionTest_DefaultInstanceRadio";
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.Size = new System.Drawing.Size(103, 17);
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.TabIndex = 0;
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.TabStop = true;
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.Text = "Default Instance";
            this.Step2_SQLConnectionTest_DefaultInstanceRadio.UseVisualStyleBackColor = true;
            // 
            // Step2_SQLConnectionTest_ServerGroupBox
            // 
            this.Step2_SQLConnectionTest_ServerGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step2_SQLConnectionTest_ServerGroupBox.Controls.Add(this.Step2_SQLConnectionTest_RemoteInstallationRadioButton);
            this.Step2_SQLConnectionTest_ServerGroupBox.Controls.Add(this.Step2_SQLConnectionTest_LocalInstallationRadioButton);
            this.Step2_SQLConnectionTest_ServerGroupBox.Controls.Add(this.label3);
            this.Step2_SQLConnectionTest_ServerGroupBox.Controls.Add(this.Step2_SQLConnectionTest_ServerNameTextBox);
            this.Step2_SQLConnectionTest_ServerGroupBox.Controls.Add(this.Step2_SQLConnectionTest_ServerNameLabel);
            this.Step2_SQLConnectionTest_ServerGroupBox.Location = new System.Drawing.Point(15, 46);
            this.Step2_SQLConnectionTest_ServerGroupBox.Name = "Step2_SQLConnectionTest_ServerGroupBox";
            this.Step2_SQLConnectionTest_ServerGroupBox.Size = new System.Drawing.Size(622, 96);
            this.Step2_SQLConnectionTest_ServerGroupBox.TabIndex = 0;
            this.Step2_SQLConnectionTest_ServerGroupBox.TabStop = false;
            this.Step2_SQLConnectionTest_ServerGroupBox.Text = "Server";
            // 
            // Step2_SQLConnectionTest_RemoteInstallationRadioButton
            // 
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton.AutoSize = true;
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton.Location = new System.Drawing.Point(125, 42);
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton.Name = "Step2_SQLConnectionTest_RemoteInstallationRadioButton";
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton.Size = new System.Drawing.Size(115, 17);
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton.TabIndex = 3;
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton.Text = "Remote Installation";
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton.UseVisualStyleBackColor = true;
            this.Step2_SQLConnectionTest_RemoteInstallationRadioButton.CheckedChanged += new System.EventHandler(this.Step2_SQLConnectionTest_InstallationType_CheckedChanged);
            // 
            // Step2_SQLConnectionTest_LocalInstallationRadioButton
            // 
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.AutoSize = true;
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.Checked = true;
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.Location = new System.Drawing.Point(125, 19);
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.Name = "Step2_SQLConnectionTest_LocalInstallationRadioButton";
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.Size = new System.Drawing.Size(104, 17);
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.TabIndex = 2;
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.TabStop = true;
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.Text = "Local Installation";
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.UseVisualStyleBackColor = true;
            this.Step2_SQLConnectionTest_LocalInstallationRadioButton.CheckedChanged += new System.EventHandler(this.Step2_SQLConnectionTest_InstallationType_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Type:";
            // 
            // Step2_SQLConnectionTest_ServerNameTextBox
            // 
            this.Step2_SQLConnectionTest_ServerNameTextBox.Enabled = false;
            this.Step2_SQLConnectionTest_ServerNameTextBox.Location = new System.Drawing.Point(125, 67);
            this.Step2_SQLConnectionTest_ServerNameTextBox.MaxLength = 75;
            this.Step2_SQLConnectionTest_ServerNameTextBox.Name = "Step2_SQLConnectionTest_ServerNameTextBox";
            this.Step2_SQLConnectionTest_ServerNameTextBox.Size = new System.Drawing.Size(257, 20);
            this.Step2_SQLConnectionTest_ServerNameTextBox.TabIndex = 0;
            this.Step2_SQLConnectionTest_ServerNameTextBox.Text = "localhost";
            // 
            // Step2_SQLConnectionTest_ServerNameLabel
            // 
            this.Step2_SQLConnectionTest_ServerNameLabel.AutoSize = true;
            this.Step2_SQLConnectionTest_ServerNameLabel.Location = new System.Drawing.Point(13, 70);
            this.Step2_SQLConnectionTest_ServerNameLabel.Name = "Step2_SQLConnectionTest_ServerNameLabel";
            this.Step2_SQLConnectionTest_ServerNameLabel.Size = new System.Drawing.Size(38, 13);
            this.Step2_SQLConnectionTest_ServerNameLabel.TabIndex = 0;
            this.Step2_SQLConnectionTest_ServerNameLabel.Text = "Name:";
            // 
            // Step2_SQLConnectionTest_HeadingLabel
            // 
            this.Step2_SQLConnectionTest_HeadingLabel.AutoSize = true;
            this.Step2_SQLConnectionTest_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_SQLConnectionTest_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step2_SQLConnectionTest_HeadingLabel.Name = "Step2_SQLConnectionTest_HeadingLabel";
            this.Step2_SQLConnectionTest_HeadingLabel.Size = new System.Drawing.Size(269, 24);
            this.Step2_SQLConnectionTest_HeadingLabel.TabIndex = 2;
            this.Step2_SQLConnectionTest_HeadingLabel.Text = "SQL Server Connection Details";
            this.Step2_SQLConnectionTest_HeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Step2_SQLInstall_TabPage
            // 
            this.Step2_SQLInstall_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step2_SQLInstall_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step2_SQLInstall_TabPage.Name = "Step2_SQLInstall_TabPage";
            this.Step2_SQLInstall_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step2_SQLInstall_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step2_SQLInstall_TabPage.TabIndex = 14;
            this.Step2_SQLInstall_TabPage.Text = "sql_i";
            // 
            // Step2_License_TabPage
            // 
            this.Step2_License_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step2_License_TabPage.Controls.Add(this.Step2_License_LicenseStatusGroupBox);
            this.Step2_License_TabPage.Controls.Add(this.Step2_License_LicenseRadioButton);
            this.Step2_License_TabPage.Controls.Add(this.Step2_License_TrialLicenseRadioButton);
            this.Step2_License_TabPage.Controls.Add(this.Step2_License_HeadingLabel);
            this.Step2_License_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step2_License_TabPage.Name = "Step2_License_TabPage";
            this.Step2_License_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step2_License_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step2_License_TabPage.TabIndex = 13;
            this.Step2_License_TabPage.Text = "lic";
            // 
            // Step2_License_LicenseStatusGroupBox
            // 
            this.Step2_License_LicenseStatusGroupBox.Controls.Add(this.Step2_License_LicenseFileTextBox);
            this.Step2_License_LicenseStatusGroupBox.Controls.Add(this.Step2_License_KeyLabel);
            this.Step2_License_LicenseStatusGroupBox.Controls.Add(this.Step2_License_ProductKeyLabel);
            this.Step2_License_LicenseStatusGroupBox.Controls.Add(this.Step2_License_FilesLicenseFileBrowseButton);
            this.Step2_License_LicenseStatusGroupBox.Controls.Add(this.Step2_License_ProductKeyTextBox);
            this.Step2_License_LicenseStatusGroupBox.Enabled = false;
            this.Step2_License_LicenseStatusGroupBox.Location = new System.Drawing.Point(53, 74);
            this.Step2_License_LicenseStatusGroupBox.Name = "Step2_License_LicenseStatusGroupBox";
            this.Step2_License_LicenseStatusGroupBox.Size = new System.Drawing.Size(573, 94);
            this.Step2_License_LicenseStatusGroupBox.TabIndex = 2;
            this.Step2_License_LicenseStatusGroupBox.TabStop = false;
            this.Step2_License_LicenseStatusGroupBox.Text = "License";
            // 
            // Step2_License_LicenseFileTextBox
            // 
            this.Step2_License_LicenseFileTextBox.Location = new System.Drawing.Point(92, 56);
            this.Step2_License_LicenseFileTextBox.MaxLength = 29;
            this.Step2_License_LicenseFileTextBox.Name = "Step2_License_LicenseFileTextBox";
            this.Step2_License_LicenseFileTextBox.ReadOnly = true;
            this.Step2_License_LicenseFileTextBox.Size = new System.Drawing.Size(401, 20);
            this.Step2_License_LicenseFileTextBox.TabIndex = 15;
            // 
            // Step2_License_KeyLabel
            // 
            this.Step2_License_KeyLabel.AutoSize = true;
            this.Step2_License_KeyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_License_KeyLabel.Location = new System.Drawing.Point(18, 59);
            this.Step2_License_KeyLabel.Name = "Step2_License_KeyLabel";
            this.Step2_License_KeyLabel.Size = new System.Drawing.Size(67, 13);
            this.Step2_License_KeyLabel.TabIndex = 14;
            this.Step2_License_KeyLabel.Text = "Licence File:";
            // 
            // Step2_License_ProductKeyLabel
            // 
            this.Step2_License_ProductKeyLabel.AutoSize = true;
            this.Step2_License_ProductKeyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_License_ProductKeyLabel.Location = new System.Drawing.Point(18, 33);
            this.Step2_License_ProductKeyLabel.Name = "Step2_License_ProductKeyLabel";
            this.Step2_License_ProductKeyLabel.Size = new System.Drawing.Size(68, 13);
            this.Step2_License_ProductKeyLabel.TabIndex = 13;
            this.Step2_License_ProductKeyLabel.Text = "Product Key:";
            // 
            // Step2_License_FilesLicenseFileBrowseButton
            // 
            this.Step2_License_FilesLicenseFileBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_License_FilesLicenseFileBrowseButton.Location = new System.Drawing.Point(499, 56);
            this.Step2_License_FilesLicenseFileBrowseButton.Name = "Step2_License_FilesLicenseFileBrowseButton";
            this.Step2_License_FilesLicenseFileBrowseButton.Size = new System.Drawing.Size(58, 20);
            this.Step2_License_FilesLicenseFileBrowseButton.TabIndex = 9;
            this.Step2_License_FilesLicenseFileBrowseButton.Text = "Browse";
            this.Step2_License_FilesLicenseFileBrowseButton.UseVisualStyleBackColor = true;
            this.Step2_License_FilesLicenseFileBrowseButton.Click += new System.EventHandler(this.Step2_License_LicenseFileBrowseButton_Click);
            // 
            // Step2_License_ProductKeyTextBox
            // 
            this.Step2_License_ProductKeyTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Step2_License_ProductKeyTextBox.Location = new System.Drawing.Point(92, 30);
            this.Step2_License_ProductKeyTextBox.MaxLength = 29;
            this.Step2_License_ProductKeyTextBox.Name = "Step2_License_ProductKeyTextBox";
            this.Step2_License_ProductKeyTextBox.Size = new System.Drawing.Size(256, 20);
            this.Step2_License_ProductKeyTextBox.TabIndex = 2;
            this.Step2_License_ProductKeyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Step2_License_ProductKeyTextBox.TextChanged += new System.EventHandler(this.Step2_License_ProductKeyTextBox_TextChanged);
            this.Step2_License_ProductKeyTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProductKeyTextBox_KeyPress);
            // 
            // Step2_License_LicenseRadioButton
            // 
            this.Step2_License_LicenseRadioButton.AutoSize = true;
            this.Step2_License_LicenseRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_License_LicenseRadioButton.Location = new System.Drawing.Point(15, 49);
            this.Step2_License_LicenseRadioButton.Name = "Step2_License_LicenseRadioButton";
            this.Step2_License_LicenseRadioButton.Size = new System.Drawing.Size(137, 17);
            this.Step2_License_LicenseRadioButton.TabIndex = 1;
            this.Step2_License_LicenseRadioButton.TabStop = true;
            this.Step2_License_LicenseRadioButton.Text = "I already have a license";
            this.Step2_License_LicenseRadioButton.UseVisualStyleBackColor = true;
            // 
            // Step2_License_TrialLicenseRadioButton
            // 
            this.Step2_License_TrialLicenseRadioButton.AutoSize = true;
            this.Step2_License_TrialLicenseRadioButton.Checked = true;
            this.Step2_License_TrialLicenseRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_License_TrialLicenseRadioButton.Location = new System.Drawing.Point(15, 182);
            this.Step2_License_TrialLicenseRadioButton.Name = "Step2_License_TrialLicenseRadioButton";
            this.Step2_License_TrialLicenseRadioButton.Size = new System.Drawing.Size(219, 17);
            this.Step2_License_TrialLicenseRadioButton.TabIndex = 0;
            this.Step2_License_TrialLicenseRadioButton.TabStop = true;
            this.Step2_License_TrialLicenseRadioButton.Text = "I want to obtain a free 30 day trial licence";
            this.Step2_License_TrialLicenseRadioButton.UseVisualStyleBackColor = true;
            this.Step2_License_TrialLicenseRadioButton.CheckedChanged += new System.EventHandler(this.Step2_License_NoLicenseRadioButton_CheckedChanged);
            // 
            // Step2_License_HeadingLabel
            // 
            this.Step2_License_HeadingLabel.AutoSize = true;
            this.Step2_License_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_License_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step2_License_HeadingLabel.Name = "Step2_License_HeadingLabel";
            this.Step2_License_HeadingLabel.Size = new System.Drawing.Size(161, 24);
            this.Step2_License_HeadingLabel.TabIndex = 3;
            this.Step2_License_HeadingLabel.Text = "License Activation";
            this.Step2_License_HeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Step2_LicenseDetails_TabPage
            // 
            this.Step2_LicenseDetails_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_CountriesComboBox);
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_CountryLabel);
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_HeadingLabel);
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_EmailAddressTextBox);
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_CustomerNameTextBox);
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_EmailAddressLabel);
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_CustomerNameLabel);
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_CompanyNameTextBox);
            this.Step2_LicenseDetails_TabPage.Controls.Add(this.Step2_LicenseDetails_CompanyNameLabel);
            this.Step2_LicenseDetails_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step2_LicenseDetails_TabPage.Name = "Step2_LicenseDetails_TabPage";
            this.Step2_LicenseDetails_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step2_LicenseDetails_TabPage.TabIndex = 7;
            this.Step2_LicenseDetails_TabPage.Text = "ldet";
            // 
            // Step2_LicenseDetails_CountriesComboBox
            // 
            this.Step2_LicenseDetails_CountriesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Step2_LicenseDetails_CountriesComboBox.FormattingEnabled = true;
            this.Step2_LicenseDetails_CountriesComboBox.Location = new System.Drawing.Point(97, 128);
            this.Step2_LicenseDetails_CountriesComboBox.Name = "Step2_LicenseDetails_CountriesComboBox";
            this.Step2_LicenseDetails_CountriesComboBox.Size = new System.Drawing.Size(267, 21);
            this.Step2_LicenseDetails_CountriesComboBox.Sorted = true;
            this.Step2_LicenseDetails_CountriesComboBox.TabIndex = 3;
            // 
            // Step2_LicenseDetails_CountryLabel
            // 
            this.Step2_LicenseDetails_CountryLabel.AutoSize = true;
            this.Step2_LicenseDetails_CountryLabel.Location = new System.Drawing.Point(12, 131);
            this.Step2_LicenseDetails_CountryLabel.Name = "Step2_LicenseDetails_CountryLabel";
            this.Step2_LicenseDetails_CountryLabel.Size = new System.Drawing.Size(46, 13);
            this.Step2_LicenseDetails_CountryLabel.TabIndex = 7;
            this.Step2_LicenseDetails_CountryLabel.Text = "Country:";
            // 
            // Step2_LicenseDetails_HeadingLabel
            // 
            this.Step2_LicenseDetails_HeadingLabel.AutoSize = true;
            this.Step2_LicenseDetails_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2_LicenseDetails_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step2_LicenseDetails_HeadingLabel.Name = "Step2_LicenseDetails_HeadingLabel";
            this.Step2_LicenseDetails_HeadingLabel.Size = new System.Drawing.Size(136, 24);
            this.Step2_LicenseDetails_HeadingLabel.TabIndex = 4;
            this.Step2_LicenseDetails_HeadingLabel.Text = "License Details";
            this.Step2_LicenseDetails_HeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Step2_LicenseDetails_EmailAddressTextBox
            // 
            this.Step2_LicenseDetails_EmailAddressTextBox.Location = new System.Drawing.Point(97, 102);
            this.Step2_LicenseDetails_EmailAddressTextBox.MaxLength = 75;
            this.Step2_LicenseDetails_EmailAddressTextBox.Name = "Step2_LicenseDetails_EmailAddressTextBox";
            this.Step2_LicenseDetails_EmailAddressTextBox.Size = new System.Drawing.Size(267, 20);
            this.Step2_LicenseDetails_EmailAddressTextBox.TabIndex = 2;
            this.Step2_LicenseDetails_EmailAddressTextBox.TextChanged += new System.EventHandler(this.Step2_LicenseDetails_ValidateData);
            // 
            // Step2_LicenseDetails_CustomerNameTextBox
            // 
            this.Step2_LicenseDetails_CustomerNameTextBox.Location = new System.Drawing.Point(97, 50);
            this.Step2_LicenseDetails_CustomerNameTextBox.MaxLength = 75;
            this.Step2_LicenseDetails_CustomerNameTextBox.Name = "Step2_LicenseDetails_CustomerNameTextBox";
            this.Step2_LicenseDetails_CustomerNameTextBox.Size = new System.Drawing.Size(267, 20);
            this.Step2_LicenseDetails_CustomerNameTextBox.TabIndex = 0;
            this.Step2_LicenseDetails_CustomerNameTextBox.TextChanged += new System.EventHandler(this.Step2_LicenseDetails_ValidateData);
            // 
            // Step2_LicenseDetails_EmailAddressLabel
            // 
            this.Step2_LicenseDetails_EmailAddressLabel.AutoSize = true;
            this.Step2_LicenseDetails_EmailAddressLabel.Location = new System.Drawing.Point(12, 105);
            this.Step2_LicenseDetails_EmailAddressLabel.Name = "Step2_LicenseDetails_EmailAddressLabel";
            this.Step2_LicenseDetails_EmailAddressLabel.Size = new System.Drawing.Size(76, 13);
            this.Step2_LicenseDetails_EmailAddressLabel.TabIndex = 6;
            this.Step2_LicenseDetails_EmailAddressLabel.Text = "Email Address:";
            // 
            // Step2_LicenseDetails_CustomerNameLabel
            // 
            this.Step2_LicenseDetails_CustomerNameLabel.AutoSize = true;
            this.Step2_LicenseDetails_CustomerNameLabel.Location = new System.Drawing.Point(12, 53);
            this.Step2_LicenseDetails_CustomerNameLabel.Name = "Step2_LicenseDetails_CustomerNameLabel";
            this.Step2_LicenseDetails_CustomerNameLabel.Size = new System.Drawing.Size(63, 13);
            this.Step2_LicenseDetails_CustomerNameLabel.TabIndex = 2;
            this.Step2_LicenseDetails_CustomerNameLabel.Text = "Your Name:";
            // 
            // Step2_LicenseDetails_CompanyNameTextBox
            // 
            this.Step2_LicenseDetails_CompanyNameTextBox.Location = new System.Drawing.Point(97, 76);
            this.Step2_LicenseDetails_CompanyNameTextBox.MaxLength = 75;
            this.Step2_LicenseDetails_CompanyNameTextBox.Name = "Step2_LicenseDetails_CompanyNameTextBox";
            this.Step2_LicenseDetails_CompanyNameTextBox.Size = new System.Drawing.Size(267, 20);
            this.Step2_LicenseDetails_CompanyNameTextBox.TabIndex = 1;
            this.Step2_LicenseDetails_CompanyNameTextBox.TextChanged += new System.EventHandler(this.Step2_LicenseDetails_ValidateData);
            // 
            // Step2_LicenseDetails_CompanyNameLabel
            // 
            this.Step2_LicenseDetails_CompanyNameLabel.AutoSize = true;
            this.Step2_LicenseDetails_CompanyNameLabel.Location = new System.Drawing.Point(12, 79);
            this.Step2_LicenseDetails_CompanyNameLabel.Name = "Step2_LicenseDetails_CompanyNameLabel";
            this.Step2_LicenseDetails_CompanyNameLabel.Size = new System.Drawing.Size(79, 13);
            this.Step2_LicenseDetails_CompanyNameLabel.TabIndex = 4;
            this.Step2_LicenseDetails_CompanyNameLabel.Text = "Your Company:";
            // 
            // Step2_RequirementChecks_TabPage
            // 
            this.Step2_RequirementChecks_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step2_RequirementChecks_TabPage.Controls.Add(this.Step2_RequirementChecks_DataGridView);
            this.Step2_RequirementChecks_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step2_RequirementChecks_TabPage.Name = "Step2_RequirementChecks_TabPage";
            this.Step2_RequirementChecks_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step2_RequirementChecks_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step2_RequirementChecks_TabPage.TabIndex = 5;
            this.Step2_RequirementChecks_TabPage.Text = "req";
            // 
            // Step2_RequirementChecks_DataGridView
            // 
            this.Step2_RequirementChecks_DataGridView.AllowUserToAddRows = false;
            this.Step2_RequirementChecks_DataGridView.AllowUserToDeleteRows = false;
            this.Step2_RequirementChecks_DataGridView.AllowUserToResizeColumns = false;
            this.Step2_RequirementChecks_DataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.Step2_RequirementChecks_DataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Step2_RequirementChecks_DataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.Step2_RequirementChecks_DataGridView.BackgroundColor = System.Drawing.Color.White;
            this.Step2_RequirementChecks_DataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Step2_RequirementChecks_DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Step2_RequirementChecks_DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Step2_RequirementChecks_DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Step2_RequirementChecks_StatusDataGridColumn,
            this.Step2_RequirementChecks_DescriptionDataGridColumn,
            this.Step2_RequirementChecks_ResultDataGridColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Step2_RequirementChecks_DataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.Step2_RequirementChecks_DataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Step2_RequirementChecks_DataGridView.GridColor = System.Drawing.Color.White;
            this.Step2_RequirementChecks_DataGridView.Location = new System.Drawing.Point(3, 3);
            this.Step2_RequirementChecks_DataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.Step2_RequirementChecks_DataGridView.MultiSelect = false;
            this.Step2_RequirementChecks_DataGridView.Name = "Step2_RequirementChecks_DataGridView";
            this.Step2_RequirementChecks_DataGridView.ReadOnly = true;
            this.Step2_RequirementChecks_DataGridView.RowHeadersVisible = false;
            this.Step2_RequirementChecks_DataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.Step2_RequirementChecks_DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.Step2_RequirementChecks_DataGridView.ShowEditingIcon = false;
            this.Step2_RequirementChecks_DataGridView.Size = new System.Drawing.Size(646, 373);
            this.Step2_RequirementChecks_DataGridView.TabIndex = 0;
            this.Step2_RequirementChecks_DataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Step2_RequirementChecks_DataGridView_CellContentClick);
            this.Step2_RequirementChecks_DataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView_CellFormatting);
            // 
            // Step2_RequirementChecks_StatusDataGridColumn
            // 
            this.Step2_RequirementChecks_StatusDataGridColumn.DataPropertyName = "Status";
            this.Step2_RequirementChecks_StatusDataGridColumn.HeaderText = "Status";
            this.Step2_RequirementChecks_StatusDataGridColumn.Name = "Step2_RequirementChecks_StatusDataGridColumn";
            this.Step2_RequirementChecks_StatusDataGridColumn.ReadOnly = true;
            this.Step2_RequirementChecks_StatusDataGridColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Step2_RequirementChecks_StatusDataGridColumn.Width = 40;
            // 
            // Step2_RequirementChecks_DescriptionDataGridColumn
            // 
            this.Step2_RequirementChecks_DescriptionDataGridColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Step2_RequirementChecks_DescriptionDataGridColumn.DataPropertyName = "Description";
            this.Step2_RequirementChecks_DescriptionDataGridColumn.HeaderText = "Description";
            this.Step2_RequirementChecks_DescriptionDataGridColumn.Name = "Step2_RequirementChecks_DescriptionDataGridColumn";
            this.Step2_RequirementChecks_DescriptionDataGridColumn.ReadOnly = true;
            this.Step2_RequirementChecks_DescriptionDataGridColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Step2_RequirementChecks_ResultDataGridColumn
            // 
            this.Step2_RequirementChecks_ResultDataGridColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Step2_RequirementChecks_ResultDataGridColumn.DataPropertyName = "Result";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Step2_RequirementChecks_ResultDataGridColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.Step2_RequirementChecks_ResultDataGridColumn.HeaderText = "Result";
            this.Step2_RequirementChecks_ResultDataGridColumn.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.Step2_RequirementChecks_ResultDataGridColumn.MinimumWidth = 110;
            this.Step2_RequirementChecks_ResultDataGridColumn.Name = "Step2_RequirementChecks_ResultDataGridColumn";
            this.Step2_RequirementChecks_ResultDataGridColumn.ReadOnly = true;
            this.Step2_RequirementChecks_ResultDataGridColumn.TrackVisitedState = false;
            this.Step2_RequirementChecks_ResultDataGridColumn.Width = 110;
            // 
            // Step2_InstallFeatures_TabPage
            // 
            this.Step2_InstallFeatures_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step2_InstallFeatures_TabPage.Controls.Add(this.Step2_InstallFeatures_DataGridView);
            this.Step2_InstallFeatures_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step2_InstallFeatures_TabPage.Name = "Step2_InstallFeatures_TabPage";
            this.Step2_InstallFeatures_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step2_InstallFeatures_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step2_InstallFeatures_TabPage.TabIndex = 6;
            this.Step2_InstallFeatures_TabPage.Text = "feat";
            // 
            // Step2_InstallFeatures_DataGridView
            // 
            this.Step2_InstallFeatures_DataGridView.AllowUserToAddRows = false;
            this.Step2_InstallFeatures_DataGridView.AllowUserToDeleteRows = false;
            this.Step2_InstallFeatures_DataGridView.AllowUserToResizeColumns = false;
            this.Step2_InstallFeatures_DataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.Step2_InstallFeatures_DataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.Step2_InstallFeatures_DataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.Step2_InstallFeatures_DataGridView.BackgroundColor = System.Drawing.Color.White;
            this.Step2_InstallFeatures_DataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Step2_InstallFeatures_DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.Step2_InstallFeatures_DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Step2_InstallFeatures_DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Step2_InstallFeatures_StatusDataGridColumn,
            this.Step2_InstallFeatures_DescriptionDataGridColumn,
            this.Step2_InstallFeatures_ResultDataGridColumn});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Step2_InstallFeatures_DataGridView.DefaultCellStyle = dataGridViewCellStyle7;
            this.Step2_InstallFeatures_DataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Step2_InstallFeatures_DataGridView.GridColor = System.Drawing.Color.White;
            this.Step2_InstallFeatures_DataGridView.Location = new System.Drawing.Point(3, 3);
            this.Step2_InstallFeatures_DataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.Step2_InstallFeatures_DataGridView.MultiSelect = false;
            this.Step2_InstallFeatures_DataGridView.Name = "Step2_InstallFeatures_DataGridView";
            this.Step2_InstallFeatures_DataGridView.ReadOnly = true;
            this.Step2_InstallFeatures_DataGridView.RowHeadersVisible = false;
            this.Step2_InstallFeatures_DataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.Step2_InstallFeatures_DataGridView.ShowEditingIcon = false;
            this.Step2_InstallFeatures_DataGridView.Size = new System.Drawing.Size(646, 373);
            this.Step2_InstallFeatures_DataGridView.TabIndex = 1;
            this.Step2_InstallFeatures_DataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Step2_InstallFeaturesDataGridView_CellContentClick);
            this.Step2_InstallFeatures_DataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView_CellFormatting);
            // 
            // Step2_InstallFeatures_StatusDataGridColumn
            // 
            this.Step2_InstallFeatures_StatusDataGridColumn.DataPropertyName = "Status";
            this.Step2_InstallFeatures_StatusDataGridColumn.HeaderText = "Status";
            this.Step2_InstallFeatures_StatusDataGridColumn.Name = "Step2_InstallFeatures_StatusDataGridColumn";
            this.Step2_InstallFeatures_StatusDataGridColumn.ReadOnly = true;
            this.Step2_InstallFeatures_StatusDataGridColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Step2_InstallFeatures_StatusDataGridColumn.Width = 40;
            // 
            // Step2_InstallFeatures_DescriptionDataGridColumn
            // 
            this.Step2_InstallFeatures_DescriptionDataGridColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Step2_InstallFeatures_DescriptionDataGridColumn.DataPropertyName = "Description";
            this.Step2_InstallFeatures_DescriptionDataGridColumn.HeaderText = "Feature Name";
            this.Step2_InstallFeatures_DescriptionDataGridColumn.Name = "Step2_InstallFeatures_DescriptionDataGridColumn";
            this.Step2_InstallFeatures_DescriptionDataGridColumn.ReadOnly = true;
            this.Step2_InstallFeatures_DescriptionDataGridColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Step2_InstallFeatures_ResultDataGridColumn
            // 
            this.Step2_InstallFeatures_ResultDataGridColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Step2_InstallFeatures_ResultDataGridColumn.DataPropertyName = "Result";
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Step2_InstallFeatures_ResultDataGridColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.Step2_InstallFeatures_ResultDataGridColumn.HeaderText = "Result";
            this.Step2_InstallFeatures_ResultDataGridColumn.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.Step2_InstallFeatures_ResultDataGridColumn.MinimumWidth = 60;
            this.Step2_InstallFeatures_ResultDataGridColumn.Name = "Step2_InstallFeatures_ResultDataGridColumn";
            this.Step2_InstallFeatures_ResultDataGridColumn.ReadOnly = true;
            this.Step2_InstallFeatures_ResultDataGridColumn.TrackVisitedState = false;
            this.Step2_InstallFeatures_ResultDataGridColumn.Width = 60;
            // 
            // Step3_Activate_TabPage
            // 
            this.Step3_Activate_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step3_Activate_TabPage.Controls.Add(this.Step3_Activate_ConfirmLicenseGroupBox);
            this.Step3_Activate_TabPage.Controls.Add(this.Step3_Activate_StatusLabel);
            this.Step3_Activate_TabPage.Controls.Add(this.Step3_Activate_HeadingLabel);
            this.Step3_Activate_TabPage.Controls.Add(this.Step3_Activate_PictureBox);
            this.Step3_Activate_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step3_Activate_TabPage.Name = "Step3_Activate_TabPage";
            this.Step3_Activate_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step3_Activate_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step3_Activate_TabPage.TabIndex = 8;
            this.Step3_Activate_TabPage.Text = "act";
            // 
            // Step3_Activate_ConfirmLicenseGroupBox
            // 
            this.Step3_Activate_ConfirmLicenseGroupBox.Controls.Add(this.Step3_Activate_ProductKeyTextBox);
            this.Step3_Activate_ConfirmLicenseGroupBox.Controls.Add(this.Step3_Activate_ProductKeyLabel);
            this.Step3_Activate_ConfirmLicenseGroupBox.Controls.Add(this.Step3_Activate_ConfirmLicenseLabel);
            this.Step3_Activate_ConfirmLicenseGroupBox.Location = new System.Drawing.Point(10, 211);
            this.Step3_Activate_ConfirmLicenseGroupBox.Name = "Step3_Activate_ConfirmLicenseGroupBox";
            this.Step3_Activate_ConfirmLicenseGroupBox.Size = new System.Drawing.Size(626, 111);
            this.Step3_Activate_ConfirmLicenseGroupBox.TabIndex = 3;
            this.Step3_Activate_ConfirmLicenseGroupBox.TabStop = false;
            this.Step3_Activate_ConfirmLicenseGroupBox.Text = "Confirm License";
            this.Step3_Activate_ConfirmLicenseGroupBox.Visible = false;
            // 
            // Step3_Activate_ProductKeyTextBox
            // 
            this.Step3_Activate_ProductKeyTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Step3_Activate_ProductKeyTextBox.Location = new System.Drawing.Point(86, 69);
            this.Step3_Activate_ProductKeyTextBox.MaxLength = 29;
            this.Step3_Activate_ProductKeyTextBox.Name = "Step3_Activate_ProductKeyTextBox";
            this.Step3_Activate_ProductKeyTextBox.Size = new System.Drawing.Size(256, 20);
            this.Step3_Activate_ProductKeyTextBox.TabIndex = 1;
            this.Step3_Activate_ProductKeyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Step3_Activate_ProductKeyTextBox.TextChanged += new System.EventHandler(this.Step3_Activate_ProductKeyTextBox_TextChanged);
            this.Step3_Activate_ProductKeyTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProductKeyTextBox_KeyPress);
            // 
            // Step3_Activate_ProductKeyLabel
            // 
            this.Step3_Activate_ProductKeyLabel.AutoSize = true;
            this.Step3_Activate_ProductKeyLabel.Location = new System.Drawing.Point(12, 72);
            this.Step3_Activate_ProductKeyLabel.Name = "Step3_Activate_ProductKeyLabel";
            this.Step3_Activate_ProductKeyLabel.Size = new System.Drawing.Size(68, 13);
            this.Step3_Activate_ProductKeyLabel.TabIndex = 2;
            this.Step3_Activate_ProductKeyLabel.Text = "Product Key:";
            // 
            // Step3_Activate_ConfirmLicenseLabel
            // 
            this.Step3_Activate_ConfirmLicenseLabel.Location = new System.Drawing.Point(12, 27);
            this.Step3_Activate_ConfirmLicenseLabel.Name = "Step3_Activate_ConfirmLicenseLabel";
            this.Step3_Activate_ConfirmLicenseLabel.Size = new System.Drawing.Size(596, 39);
            this.Step3_Activate_ConfirmLicenseLabel.TabIndex = 0;
            this.Step3_Activate_ConfirmLicenseLabel.Text = "An email has been sent to your email address containing your license information" +
    ". Once you receive it, please confirm the product key.";
            // 
            // Step3_Activate_StatusLabel
            // 
            this.Step3_Activate_StatusLabel.AutoSize = true;
            this.Step3_Activate_StatusLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Step3_Activate_StatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step3_Activate_StatusLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.Step3_Activate_StatusLabel.Location = new System.Drawing.Point(3, 363);
            this.Step3_Activate_StatusLabel.Name = "Step3_Activate_StatusLabel";
            this.Step3_Activate_StatusLabel.Size = new System.Drawing.Size(170, 13);
            this.Step3_Activate_StatusLabel.TabIndex = 4;
            this.Step3_Activate_StatusLabel.Text = "Status: Contacting remote server...";
            this.Step3_Activate_StatusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Step3_Activate_HeadingLabel
            // 
            this.Step3_Activate_HeadingLabel.AutoSize = true;
            this.Step3_Activate_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step3_Activate_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step3_Activate_HeadingLabel.Name = "Step3_Activate_HeadingLabel";
            this.Step3_Activate_HeadingLabel.Size = new System.Drawing.Size(161, 24);
            this.Step3_Activate_HeadingLabel.TabIndex = 2;
            this.Step3_Activate_HeadingLabel.Text = "License Activation";
            this.Step3_Activate_HeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Step3_Activate_PictureBox
            // 
            this.Step3_Activate_PictureBox.Image = global::ELLEDEX.Monitor.Installer.Properties.Resources.License;
            this.Step3_Activate_PictureBox.Location = new System.Drawing.Point(260, 53);
            this.Step3_Activate_PictureBox.Name = "Step3_Activate_PictureBox";
            this.Step3_Activate_PictureBox.Size = new System.Drawing.Size(128, 128);
            this.Step3_Activate_PictureBox.TabIndex = 0;
            this.Step3_Activate_PictureBox.TabStop = false;
            // 
            // Step3_Download_TabPage
            // 
            this.Step3_Download_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step3_Download_TabPage.Controls.Add(this.Step3_Download_ProgressLabel);
            this.Step3_Download_TabPage.Controls.Add(this.Step3_Download_ProgressBar);
            this.Step3_Download_TabPage.Controls.Add(this.Step3_Download_HeadingLabel);
            this.Step3_Download_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step3_Download_TabPage.Name = "Step3_Download_TabPage";
            this.Step3_Download_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step3_Download_TabPage.TabIndex = 9;
            this.Step3_Download_TabPage.Text = "down";
            // 
            // Step3_Download_ProgressLabel
            // 
            this.Step3_Download_ProgressLabel.AutoSize = true;
            this.Step3_Download_ProgressLabel.Location = new System.Drawing.Point(12, 66);
            this.Step3_Download_ProgressLabel.Name = "Step3_Download_ProgressLabel";
            this.Step3_Download_ProgressLabel.Size = new System.Drawing.Size(141, 13);
            this.Step3_Download_ProgressLabel.TabIndex = 5;
            this.Step3_Download_ProgressLabel.Text = "Progress: Starting Download";
            // 
            // Step3_Download_ProgressBar
            // 
            this.Step3_Download_ProgressBar.Location = new System.Drawing.Point(15, 46);
            this.Step3_Download_ProgressBar.Name = "Step3_Download_ProgressBar";
            this.Step3_Download_ProgressBar.Size = new System.Drawing.Size(621, 17);
            this.Step3_Download_ProgressBar.TabIndex = 4;
            // 
            // Step3_Download_HeadingLabel
            // 
            this.Step3_Download_HeadingLabel.AutoSize = true;
            this.Step3_Download_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step3_Download_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step3_Download_HeadingLabel.Name = "Step3_Download_HeadingLabel";
            this.Step3_Download_HeadingLabel.Size = new System.Drawing.Size(234, 24);
            this.Step3_Download_HeadingLabel.TabIndex = 3;
            this.Step3_Download_HeadingLabel.Text = "Downloading Components";
            this.Step3_Download_HeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Step3_Summary_TabPage
            // 
            this.Step3_Summary_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step3_Summary_TabPage.Controls.Add(this.Step3_Summary_CopyLinkLabel);
            this.Step3_Summary_TabPage.Controls.Add(this.Step3_Summary_BodyLabel);
            this.Step3_Summary_TabPage.Controls.Add(this.Step3_Summary_SummaryTextBox);
            this.Step3_Summary_TabPage.Controls.Add(this.Step3_Summary_HeadingLabel);
            this.Step3_Summary_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step3_Summary_TabPage.Name = "Step3_Summary_TabPage";
            this.Step3_Summary_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step3_Summary_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step3_Summary_TabPage.TabIndex = 11;
            this.Step3_Summary_TabPage.Text = "summ";
            // 
            // Step3_Summary_CopyLinkLabel
            // 
            this.Step3_Summary_CopyLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Step3_Summary_CopyLinkLabel.AutoSize = true;
            this.Step3_Summary_CopyLinkLabel.Location = new System.Drawing.Point(565, 67);
            this.Step3_Summary_CopyLinkLabel.Name = "Step3_Summary_CopyLinkLabel";
            this.Step3_Summary_CopyLinkLabel.Size = new System.Drawing.Size(75, 13);
            this.Step3_Summary_CopyLinkLabel.TabIndex = 7;
            this.Step3_Summary_CopyLinkLabel.TabStop = true;
            this.Step3_Summary_CopyLinkLabel.Text = "Copy summary";
            this.Step3_Summary_CopyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Step3_Summary_CopyLinkLabel_LinkClicked);
            // 
            // Step3_Summary_BodyLabel
            // 
            this.Step3_Summary_BodyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step3_Summary_BodyLabel.Location = new System.Drawing.Point(12, 41);
            this.Step3_Summary_BodyLabel.Name = "Step3_Summary_BodyLabel";
            this.Step3_Summary_BodyLabel.Size = new System.Drawing.Size(628, 26);
            this.Step3_Summary_BodyLabel.TabIndex = 6;
            this.Step3_Summary_BodyLabel.Text = "The Jalnelin Server Installer is ready to install its components. If you are sat" +
    "isfied with the settings, select \'Install\'. Otherwise select \'Cancel\' to abort t" +
    "he installation process.";
            // 
            // Step3_Summary_SummaryTextBox
            // 
            this.Step3_Summary_SummaryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step3_Summary_SummaryTextBox.BackColor = System.Drawing.Color.White;
            this.Step3_Summary_SummaryTextBox.Location = new System.Drawing.Point(10, 83);
            this.Step3_Summary_SummaryTextBox.Name = "Step3_Summary_SummaryTextBox";
            this.Step3_Summary_SummaryTextBox.ReadOnly = true;
            this.Step3_Summary_SummaryTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.Step3_Summary_SummaryTextBox.Size = new System.Drawing.Size(630, 268);
            this.Step3_Summary_SummaryTextBox.TabIndex = 5;
            this.Step3_Summary_SummaryTextBox.Text = "";
            // 
            // Step3_Summary_HeadingLabel
            // 
            this.Step3_Summary_HeadingLabel.AutoSize = true;
            this.Step3_Summary_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step3_Summary_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step3_Summary_HeadingLabel.Name = "Step3_Summary_HeadingLabel";
            this.Step3_Summary_HeadingLabel.Size = new System.Drawing.Size(135, 24);
            this.Step3_Summary_HeadingLabel.TabIndex = 4;
            this.Step3_Summary_HeadingLabel.Text = "Ready to Install";
            this.Step3_Summary_HeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Step3_Install_TabPage
            // 
            this.Step3_Install_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step3_Install_TabPage.Controls.Add(this.Step3_Install_DataGridView);
            this.Step3_Install_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step3_Install_TabPage.Name = "Step3_Install_TabPage";
            this.Step3_Install_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step3_Install_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step3_Install_TabPage.TabIndex = 10;
            this.Step3_Install_TabPage.Text = "inst";
            // 
            // Step3_Install_DataGridView
            // 
            this.Step3_Install_DataGridView.AllowUserToAddRows = false;
            this.Step3_Install_DataGridView.AllowUserToDeleteRows = false;
            this.Step3_Install_DataGridView.AllowUserToResizeColumns = false;
            this.Step3_Install_DataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.Step3_Install_DataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.Step3_Install_DataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.Step3_Install_DataGridView.BackgroundColor = System.Drawing.Color.White;
            this.Step3_Install_DataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Step3_Install_DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Step3_Install_DataGridView.ColumnHeadersVisible = false;
            this.Step3_Install_DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Step3_Install_StatusDataGridViewColumn,
            this.Step3_Install_ActionNameDataGridViewColumn,
            this.Step3_Install_ResultDataGridViewColumn});
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Step3_Install_DataGridView.DefaultCellStyle = dataGridViewCellStyle10;
            this.Step3_Install_DataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Step3_Install_DataGridView.GridColor = System.Drawing.Color.White;
            this.Step3_Install_DataGridView.Location = new System.Drawing.Point(3, 3);
            this.Step3_Install_DataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.Step3_Install_DataGridView.MultiSelect = false;
            this.Step3_Install_DataGridView.Name = "Step3_Install_DataGridView";
            this.Step3_Install_DataGridView.ReadOnly = true;
            this.Step3_Install_DataGridView.RowHeadersVisible = false;
            this.Step3_Install_DataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.Step3_Install_DataGridView.ShowEditingIcon = false;
            this.Step3_Install_DataGridView.Size = new System.Drawing.Size(646, 373);
            this.Step3_Install_DataGridView.TabIndex = 2;
            this.Step3_Install_DataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Step3_Install_DataGridView_CellContentClick);
            this.Step3_Install_DataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView_CellFormatting);
            // 
            // Step3_Install_StatusDataGridViewColumn
            // 
            this.Step3_Install_StatusDataGridViewColumn.DataPropertyName = "Status";
            this.Step3_Install_StatusDataGridViewColumn.HeaderText = "Status";
            this.Step3_Install_StatusDataGridViewColumn.Name = "Step3_Install_StatusDataGridViewColumn";
            this.Step3_Install_StatusDataGridViewColumn.ReadOnly = true;
            this.Step3_Install_StatusDataGridViewColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Step3_Install_StatusDataGridViewColumn.Width = 40;
            // 
            // Step3_Install_ActionNameDataGridViewColumn
            // 
            this.Step3_Install_ActionNameDataGridViewColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Step3_Install_ActionNameDataGridViewColumn.DataPropertyName = "Description";
            this.Step3_Install_ActionNameDataGridViewColumn.HeaderText = "Action Name";
            this.Step3_Install_ActionNameDataGridViewColumn.Name = "Step3_Install_ActionNameDataGridViewColumn";
            this.Step3_Install_ActionNameDataGridViewColumn.ReadOnly = true;
            this.Step3_Install_ActionNameDataGridViewColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Step3_Install_ResultDataGridViewColumn
            // 
            this.Step3_Install_ResultDataGridViewColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Step3_Install_ResultDataGridViewColumn.DataPropertyName = "Result";
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Step3_Install_ResultDataGridViewColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.Step3_Install_ResultDataGridViewColumn.HeaderText = "Result";
            this.Step3_Install_ResultDataGridViewColumn.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.Step3_Install_ResultDataGridViewColumn.MinimumWidth = 60;
            this.Step3_Install_ResultDataGridViewColumn.Name = "Step3_Install_ResultDataGridViewColumn";
            this.Step3_Install_ResultDataGridViewColumn.ReadOnly = true;
            this.Step3_Install_ResultDataGridViewColumn.TrackVisitedState = false;
            this.Step3_Install_ResultDataGridViewColumn.Width = 60;
            // 
            // Step4_Result_TabPage
            // 
            this.Step4_Result_TabPage.BackColor = System.Drawing.SystemColors.Control;
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_WebAPILinkLabel);
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_WebAPIURLLabel);
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_WebAppLinkLabel);
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_WebAppURLLabel);
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_ServerNameLabel);
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_AddressInfoLabel);
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_InfoLabel);
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_BodyLabel);
            this.Step4_Result_TabPage.Controls.Add(this.Step4_Result_HeadingLabel);
            this.Step4_Result_TabPage.Location = new System.Drawing.Point(4, 22);
            this.Step4_Result_TabPage.Name = "Step4_Result_TabPage";
            this.Step4_Result_TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.Step4_Result_TabPage.Size = new System.Drawing.Size(652, 379);
            this.Step4_Result_TabPage.TabIndex = 12;
            this.Step4_Result_TabPage.Text = "res";
            // 
            // Step4_Result_WebAPILinkLabel
            // 
            this.Step4_Result_WebAPILinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step4_Result_WebAPILinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.Step4_Result_WebAPILinkLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Step4_Result_WebAPILinkLabel.Location = new System.Drawing.Point(13, 232);
            this.Step4_Result_WebAPILinkLabel.Name = "Step4_Result_WebAPILinkLabel";
            this.Step4_Result_WebAPILinkLabel.Size = new System.Drawing.Size(628, 29);
            this.Step4_Result_WebAPILinkLabel.TabIndex = 13;
            this.Step4_Result_WebAPILinkLabel.Text = "https://jalnelin.domain.example/api";
            this.Step4_Result_WebAPILinkLabel.Visible = false;
            // 
            // Step4_Result_WebAPIURLLabel
            // 
            this.Step4_Result_WebAPIURLLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step4_Result_WebAPIURLLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4_Result_WebAPIURLLabel.Location = new System.Drawing.Point(12, 217);
            this.Step4_Result_WebAPIURLLabel.Name = "Step4_Result_WebAPIURLLabel";
            this.Step4_Result_WebAPIURLLabel.Size = new System.Drawing.Size(628, 15);
            this.Step4_Result_WebAPIURLLabel.TabIndex = 11;
            this.Step4_Result_WebAPIURLLabel.Text = "RESTful API Endpoint:";
            this.Step4_Result_WebAPIURLLabel.Visible = false;
            // 
            // Step4_Result_WebAppLinkLabel
            // 
            this.Step4_Result_WebAppLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step4_Result_WebAppLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4_Result_WebAppLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.Step4_Result_WebAppLinkLabel.LinkColor = System.Drawing.Color.Navy;
            this.Step4_Result_WebAppLinkLabel.Location = new System.Drawing.Point(12, 189);
            this.Step4_Result_WebAppLinkLabel.Name = "Step4_Result_WebAppLinkLabel";
            this.Step4_Result_WebAppLinkLabel.Size = new System.Drawing.Size(628, 26);
            this.Step4_Result_WebAppLinkLabel.TabIndex = 10;
            this.Step4_Result_WebAppLinkLabel.TabStop = true;
            this.Step4_Result_WebAppLinkLabel.Text = "https://jalnelin.domain.example";
            this.Step4_Result_WebAppLinkLabel.Visible = false;
            this.Step4_Result_WebAppLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Step4_Result_LabelFinishWebAppLink_LinkClicked);
            // 
            // Step4_Result_WebAppURLLabel
            // 
            this.Step4_Result_WebAppURLLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step4_Result_WebAppURLLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4_Result_WebAppURLLabel.Location = new System.Drawing.Point(12, 174);
            this.Step4_Result_WebAppURLLabel.Name = "Step4_Result_WebAppURLLabel";
            this.Step4_Result_WebAppURLLabel.Size = new System.Drawing.Size(628, 15);
            this.Step4_Result_WebAppURLLabel.TabIndex = 8;
            this.Step4_Result_WebAppURLLabel.Text = "You can access the web application using this link:";
            this.Step4_Result_WebAppURLLabel.Visible = false;
            // 
            // Step4_Result_ServerNameLabel
            // 
            this.Step4_Result_ServerNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step4_Result_ServerNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4_Result_ServerNameLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Step4_Result_ServerNameLabel.Location = new System.Drawing.Point(12, 134);
            this.Step4_Result_ServerNameLabel.Name = "Step4_Result_ServerNameLabel";
            this.Step4_Result_ServerNameLabel.Size = new System.Drawing.Size(628, 29);
            this.Step4_Result_ServerNameLabel.TabIndex = 7;
            this.Step4_Result_ServerNameLabel.Text = "jalnelin.domain.example";
            this.Step4_Result_ServerNameLabel.Visible = false;
            // 
            // Step4_Result_AddressInfoLabel
            // 
            this.Step4_Result_AddressInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step4_Result_AddressInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4_Result_AddressInfoLabel.Location = new System.Drawing.Point(12, 119);
            this.Step4_Result_AddressInfoLabel.Name = "Step4_Result_AddressInfoLabel";
            this.Step4_Result_AddressInfoLabel.Size = new System.Drawing.Size(628, 15);
            this.Step4_Result_AddressInfoLabel.TabIndex = 7;
            this.Step4_Result_AddressInfoLabel.Text = "When you set up your mobile clients and the dashboard application use the followin" +
    "g dedicated server address:";
            this.Step4_Result_AddressInfoLabel.Visible = false;
            // 
            // Step4_Result_InfoLabel
            // 
            this.Step4_Result_InfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Step4_Result_InfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4_Result_InfoLabel.Location = new System.Drawing.Point(12, 72);
            this.Step4_Result_InfoLabel.Name = "Step4_Result_InfoLabel";
            this.Step4_Result_InfoLabel.Size = new System.Drawing.Size(628, 32);
            this.Step4_Result_InfoLabel.TabIndex = 7;
            this.Step4_Result_InfoLabel.Text = "After you press the Finish button the installer will start the Admin application" +
    " allowing you to create accounts and edit other server parameters such as the e" +
    "mail server used for notifications.";
            this.Step4_Result_InfoLabel.Visible = false;
            // 
            // Step4_Result_BodyLabel
            // 
            this.Step4_Result_BodyLabel.AutoSize = true;
            this.Step4_Result_BodyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4_Result_BodyLabel.Location = new System.Drawing.Point(12, 43);
            this.Step4_Result_BodyLabel.Name = "Step4_Result_BodyLabel";
            this.Step4_Result_BodyLabel.Size = new System.Drawing.Size(159, 13);
            this.Step4_Result_BodyLabel.TabIndex = 6;
            this.Step4_Result_BodyLabel.Text = "The installation was successful. ";
            // 
            // Step4_Result_HeadingLabel
            // 
            this.Step4_Result_HeadingLabel.AutoSize = true;
            this.Step4_Result_HeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4_Result_HeadingLabel.Location = new System.Drawing.Point(11, 14);
            this.Step4_Result_HeadingLabel.Name = "Step4_Result_HeadingLabel";
            this.Step4_Result_HeadingLabel.Size = new System.Drawing.Size(182, 24);
            this.Step4_Result_HeadingLabel.TabIndex = 5;
            this.Step4_Result_HeadingLabel.Text = "Installation Complete";
            this.Step4_Result_HeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.Location = new System.Drawing.Point(565, 461);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "&Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNext.Location = new System.Drawing.Point(471, 461);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(75, 23);
            this.BtnNext.TabIndex = 0;
            this.BtnNext.Text = "&Next";
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // BtnBack
            // 
            this.BtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnBack.Enabled = false;
            this.BtnBack.Location = new System.Drawing.Point(395, 461);
            this.BtnBack.Name = "BtnBack";
            this.BtnBack.Size = new System.Drawing.Size(75, 23);
            this.BtnBack.TabIndex = 1;
            this.BtnBack.Text = "&Back";
            this.BtnBack.UseVisualStyleBackColor = true;
            this.BtnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // LeftPanel
            // 
            this.LeftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LeftPanel.BackColor = System.Drawing.Color.White;
            this.LeftPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.LeftPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LeftPanel.Controls.Add(this.pictureBox1);
            this.LeftPanel.Location = new System.Drawing.Point(-2, -3);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new System.Drawing.Size(664, 69);
            this.LeftPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ELLEDEX.Monitor.Installer.Properties.Resources.JalnelinLogoFinal_ForWhiteBg_Small;
            this.pictureBox1.Location = new System.Drawing.Point(6, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(207, 57);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // BtnRetry
            // 
            this.BtnRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRetry.Location = new System.Drawing.Point(471, 461);
            this.BtnRetry.Name = "BtnRetry";
            this.BtnRetry.Size = new System.Drawing.Size(75, 23);
            this.BtnRetry.TabIndex = 7;
            this.BtnRetry.Text = "&Retry";
            this.BtnRetry.UseVisualStyleBackColor = true;
            this.BtnRetry.Visible = false;
            this.BtnRetry.Click += new System.EventHandler(this.BtnRetry_Click);
            // 
            // BtnInstall
            // 
            this.BtnInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnInstall.Location = new System.Drawing.Point(471, 461);
            this.BtnInstall.Name = "BtnInstall";
            this.BtnInstall.Size = new System.Drawing.Size(75, 23);
            this.BtnInstall.TabIndex = 8;
            this.BtnInstall.Text = "&Install";
            this.BtnInstall.UseVisualStyleBackColor = true;
            this.BtnInstall.Visible = false;
            this.BtnInstall.Click += new System.EventHandler(this.BtnInstall_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(-5, 447);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(665, 2);
            this.label2.TabIndex = 9;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 496);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BtnBack);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.LeftPanel);
            this.Controls.Add(this.BtnNext);
            this.Controls.Add(this.BtnRetry);
            this.Controls.Add(this.BtnInstall);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Jalnelin Server Installer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.RightPanel.ResumeLayout(false);
            this.unselectableTabControl.ResumeLayout(false);
            this.Step1_Intro_TabPage.ResumeLayout(false);
            this.Step1_VersionCheckFail_TabPage.ResumeLayout(false);
            this.Step1_LicenseAgreement_TabPage.ResumeLayout(false);
            this.Step1_LicenseAgreement_TabPage.PerformLayout();
            this.Step2_NetworkConfiguration_TabPage.ResumeLayout(false);
            this.Step2_NetworkConfiguration_TabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.ResumeLayout(false);
            this.Step2_NetworkConfiguration_ImportCertificateGroupBox.PerformLayout();
            this.Step2_SQLConnectionTest_TabPage.ResumeLayout(false);
            this.Step2_SQLConnectionTest_TabPage.PerformLayout();
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.ResumeLayout(false);
            this.Step2_SQLConnectionTest_AuthenticationGroupBox.PerformLayout();
            this.Step2_SQLConnectionTest_InstanceGroupBox.ResumeLayout(false);
            this.Step2_SQLConnectionTest_InstanceGroupBox.PerformLayout();
            this.Step2_SQLConnectionTest_ServerGroupBox.ResumeLayout(false);
            this.Step2_SQLConnectionTest_ServerGroupBox.PerformLayout();
            this.Step2_License_TabPage.ResumeLayout(false);
            this.Step2_License_TabPage.PerformLayout();
            this.Step2_License_LicenseStatusGroupBox.ResumeLayout(false);
            this.Step2_License_LicenseStatusGroupBox.PerformLayout();
            this.Step2_LicenseDetails_TabPage.ResumeLayout(false);
            this.Step2_LicenseDetails_TabPage.PerformLayout();
            this.Step2_RequirementChecks_TabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Step2_RequirementChecks_DataGridView)).EndInit();
            this.Step2_InstallFeatures_TabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Step2_InstallFeatures_DataGridView)).EndInit();
            this.Step3_Activate_TabPage.ResumeLayout(false);
            this.Step3_Activate_TabPage.PerformLayout();
            this.Step3_Activate_ConfirmLicenseGroupBox.ResumeLayout(false);
            this.Step3_Activate_ConfirmLicenseGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Step3_Activate_PictureBox)).EndInit();
            this.Step3_Download_TabPage.ResumeLayout(false);
            this.Step3_Download_TabPage.PerformLayout();
            this.Step3_Summary_TabPage.ResumeLayout(false);
            this.Step3_Summary_TabPage.PerformLayout();
            this.Step3_Install_TabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Step3_Install_DataGridView)).EndInit();
            this.Step4_Result_TabPage.ResumeLayout(false);
            this.Step4_Result_TabPage.PerformLayout();
            this.LeftPanel.ResumeLayout(false);
            this.LeftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel RightPanel;
        private ELLEDEX.Monitor.Installer.Controls.UnselectableTabControl unselectableTabControl;
        private System.Windows.Forms.TabPage Step1_Intro_TabPage;
        private System.Windows.Forms.Label Step1_Intro_Requirement6;
        private System.Windows.Forms.Label Step1_Intro_Requirement4;
        private System.Windows.Forms.Label Step1_Intro_Requirement3;
        private System.Windows.Forms.Label Step1_Intro_Requirement2;
        private System.Windows.Forms.Label Step1_Intro_Requirement1;
        private System.Windows.Forms.Label Step1_Intro_SecondTitle;
        private System.Windows.Forms.Label Step1_Intro_Requirement5;
        private System.Windows.Forms.Label Step1_Intro_Content;
        private System.Windows.Forms.Label Step1_IntroPage_HeadingLabel;
        private System.Windows.Forms.TabPage Step1_VersionCheckFail_TabPage;
        private System.Windows.Forms.Label Step1_VersionCheckFail_SubTitleLabel;
        private System.Windows.Forms.Label Step1_VersionCheckFail_TitleLabel;
        private System.Windows.Forms.TabPage Step1_LicenseAgreement_TabPage;
        private System.Windows.Forms.LinkLabel Step2_License_EulaLinkLabel;
        private System.Windows.Forms.Label Step1_LicenseAgreement_ContentLabel;
        private System.Windows.Forms.Label Step1_LicenseAgreement_HeadingLabel;
        private System.Windows.Forms.CheckBox Step1_LicenseAgreement_ConfirmationCheckBox;
        private System.Windows.Forms.TabPage Step2_NetworkConfiguration_TabPage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox Step2_NetworkConfiguration_InstallCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Step2_NetworkConfiguration_HostnameTextBox;
        private System.Windows.Forms.Label Step2_NetworkConfiguration_HostnameLabel;
        private System.Windows.Forms.CheckBox Step2_NetworkConfiguration_UseOnlySpecifiedIPAddress;
        private System.Windows.Forms.ComboBox Step2_NetworkConfiguration_IPAddressesComboBox;
        private System.Windows.Forms.GroupBox Step2_NetworkConfiguration_ImportCertificateGroupBox;
        private System.Windows.Forms.TextBox Step2_NetworkConfiguration_CertificatePasswordTextBox;
        private System.Windows.Forms.Label Step2_NetworkConfiguration_PasswordLabel;
        private System.Windows.Forms.Button Step2_NetworkConfiguration_CertificateBrowseButton;
        private System.Windows.Forms.TextBox Step2_NetworkConfiguration_CertificatePathTextBox;
        private System.Windows.Forms.Label Step2_NetworkConfiguration_CertificateLabel;
        private System.Windows.Forms.Label Step2_NetworkConfiguration_HeadingLabel;
        private System.Windows.Forms.TabPage Step2_SQLConnectionTest_TabPage;
        private System.Windows.Forms.GroupBox Step2_SQLConnectionTest_AuthenticationGroupBox;
        private System.Windows.Forms.TextBox Step2_SQLConnectionTest_PasswordTextBox;
        private System.Windows.Forms.Label Step2SQLConnectionTestPasswordLabel;
        private System.Windows.Forms.TextBox Step2_SQLConnectionTest_UsernameTextBox;
        private System.Windows.Forms.Label Step2SQLConnectionTestUsernameLabel;
        private System.Windows.Forms.CheckBox Step2_SQLConnectionTest_UseWindowsAuthenticationCheckBox;
        private System.Windows.Forms.GroupBox Step2_SQLConnectionTest_InstanceGroupBox;
        private System.Windows.Forms.TextBox Step2_SQLConnectionTest_NamedInstanceTextBox;
        private System.Windows.Forms.RadioButton Step2_SQLConnectionTest_NamedInstanceRadio;
        private System.Windows.Forms.RadioButton Step2_SQLConnectionTest_DefaultInstanceRadio;
        private System.Windows.Forms.GroupBox Step2_SQLConnectionTest_ServerGroupBox;
        private System.Windows.Forms.RadioButton Step2_SQLConnectionTest_RemoteInstallationRadioButton;
        private System.Windows.Forms.RadioButton Step2_SQLConnectionTest_LocalInstallationRadioButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Step2_SQLConnectionTest_ServerNameTextBox;
        private System.Windows.Forms.Label Step2_SQLConnectionTest_ServerNameLabel;
        private System.Windows.Forms.Label Step2_SQLConnectionTest_HeadingLabel;
        private System.Windows.Forms.TabPage Step2_SQLInstall_TabPage;
        private System.Windows.Forms.TabPage Step2_License_TabPage;
        private System.Windows.Forms.GroupBox Step2_License_LicenseStatusGroupBox;
        private System.Windows.Forms.TextBox Step2_License_LicenseFileTextBox;
        private System.Windows.Forms.Label Step2_License_KeyLabel;
        private System.Windows.Forms.Label Step2_License_ProductKeyLabel;
        private System.Windows.Forms.Button Step2_License_FilesLicenseFileBrowseButton;
        private System.Windows.Forms.TextBox Step2_License_ProductKeyTextBox;
        private System.Windows.Forms.RadioButton Step2_License_LicenseRadioButton;
        private System.Windows.Forms.RadioButton Step2_License_TrialLicenseRadioButton;
        private System.Windows.Forms.Label Step2_License_HeadingLabel;
        private System.Windows.Forms.TabPage Step2_LicenseDetails_TabPage;
        private System.Windows.Forms.ComboBox Step2_LicenseDetails_CountriesComboBox;
        private System.Windows.Forms.Label Step2_LicenseDetails_CountryLabel;
        private System.Windows.Forms.Label Step2_LicenseDetails_HeadingLabel;
        private System.Windows.Forms.TextBox Step2_LicenseDetails_EmailAddressTextBox;
        private System.Windows.Forms.TextBox Step2_LicenseDetails_CustomerNameTextBox;
        private System.Windows.Forms.Label Step2_LicenseDetails_EmailAddressLabel;
        private System.Windows.Forms.Label Step2_LicenseDetails_CustomerNameLabel;
        private System.Windows.Forms.TextBox Step2_LicenseDetails_CompanyNameTextBox;
        private System.Windows.Forms.Label Step2_LicenseDetails_CompanyNameLabel;
        private System.Windows.Forms.TabPage Step2_RequirementChecks_TabPage;
        private System.Windows.Forms.DataGridView Step2_RequirementChecks_DataGridView;
        private System.Windows.Forms.DataGridViewImageColumn Step2_RequirementChecks_StatusDataGridColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Step2_RequirementChecks_DescriptionDataGridColumn;
        private System.Windows.Forms.DataGridViewLinkColumn Step2_RequirementChecks_ResultDataGridColumn;
        private System.Windows.Forms.TabPage Step2_InstallFeatures_TabPage;
        private System.Windows.Forms.DataGridView Step2_InstallFeatures_DataGridView;
        private System.Windows.Forms.DataGridViewImageColumn Step2_InstallFeatures_StatusDataGridColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Step2_InstallFeatures_DescriptionDataGridColumn;
        private System.Windows.Forms.DataGridViewLinkColumn Step2_InstallFeatures_ResultDataGridColumn;
        private System.Windows.Forms.TabPage Step3_Activate_TabPage;
        private System.Windows.Forms.GroupBox Step3_Activate_ConfirmLicenseGroupBox;
        private System.Windows.Forms.TextBox Step3_Activate_ProductKeyTextBox;
        private System.Windows.Forms.Label Step3_Activate_ProductKeyLabel;
        private System.Windows.Forms.Label Step3_Activate_ConfirmLicenseLabel;
        private System.Windows.Forms.Label Step3_Activate_StatusLabel;
        private System.Windows.Forms.Label Step3_Activate_HeadingLabel;
        private System.Windows.Forms.PictureBox Step3_Activate_PictureBox;
        private System.Windows.Forms.TabPage Step3_Download_TabPage;
        private System.Windows.Forms.Label Step3_Download_ProgressLabel;
        private System.Windows.Forms.ProgressBar Step3_Download_ProgressBar;
        private System.Windows.Forms.Label Step3_Download_HeadingLabel;
        private System.Windows.Forms.TabPage Step3_Summary_TabPage;
        private System.Windows.Forms.LinkLabel Step3_Summary_CopyLinkLabel;
        private System.Windows.Forms.Label Step3_Summary_BodyLabel;
        private System.Windows.Forms.RichTextBox Step3_Summary_SummaryTextBox;
        private System.Windows.Forms.Label Step3_Summary_HeadingLabel;
        private System.Windows.Forms.TabPage Step3_Install_TabPage;
        private System.Windows.Forms.DataGridView Step3_Install_DataGridView;
        private System.Windows.Forms.DataGridViewImageColumn Step3_Install_StatusDataGridViewColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Step3_Install_ActionNameDataGridViewColumn;
        private System.Windows.Forms.DataGridViewLinkColumn Step3_Install_ResultDataGridViewColumn;
        private System.Windows.Forms.TabPage Step4_Result_TabPage;
        private System.Windows.Forms.Label Step4_Result_WebAPILinkLabel;
        private System.Windows.Forms.Label Step4_Result_WebAPIURLLabel;
        private System.Windows.Forms.LinkLabel Step4_Result_WebAppLinkLabel;
        private System.Windows.Forms.Label Step4_Result_WebAppURLLabel;
        private System.Windows.Forms.Label Step4_Result_ServerNameLabel;
        private System.Windows.Forms.Label Step4_Result_AddressInfoLabel;
        private System.Windows.Forms.Label Step4_Result_InfoLabel;
        private System.Windows.Forms.Label Step4_Result_BodyLabel;
        private System.Windows.Forms.Label Step4_Result_HeadingLabel;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnNext;
        private System.Windows.Forms.Button BtnBack;
        private System.Windows.Forms.Panel LeftPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button BtnRetry;
        private System.Windows.Forms.Button BtnInstall;
        private System.Windows.Forms.Label label2;
    }
}
