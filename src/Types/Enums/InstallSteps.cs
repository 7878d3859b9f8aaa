namespace ELLEDEX.Monitor.Installer.Types.Enums
{
    /// <summary>
    /// The wizard steps. Each value is the index of its tab page in MainForm, so the order must
    /// match the order in which the designer adds the pages.
    /// </summary>
    internal enum InstallSteps
    {
        Step1_Intro,
        Step1_VersionCheckFail,
        Step1_LicenseAgreement,
        Step2_NetworkConfiguration,
        Step2_SQLConnectionTest,
        Step2_SQLInstall,
        Step2_License,
        Step2_LicenseDetails,
        Step2_RequirementChecks,
        Step2_InstallFeatures,
        Step3_Activate,
        Step3_Download,
        Step3_Summary,
        Step3_Install,
        Step4_Result
    }
}
