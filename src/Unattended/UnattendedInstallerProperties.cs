namespace ELLEDEX.Monitor.Installer.Unattended
{
    /// <summary>
    /// The options given on the command line, recorded by ParameterList.
    /// </summary>
    internal class UnattendedInstallerProperties
    {
        private static UnattendedInstallerProperties instance;

        public static UnattendedInstallerProperties Instance
        {
            // Every read returns the same object, so options recorded by ParameterList are seen by
            // the rest of the installer.
            get { return instance ?? (instance = new UnattendedInstallerProperties()); }
        }

        /// <summary>
        /// Options absent from the command line keep their defaults: false for flags and null for
        /// strings.
        /// </summary>
        public bool LicenseAgreed { get; set; }
        public bool SQLServerUseWindowsAuthentication { get; set; }
        public bool LicenseUseTrial { get; set; }
        public bool RemoveConflictingWebsites { get; set; }
        public bool RemoveConflictingBindings { get; set; }
        public bool RemoveConflictingApplicationPools { get; set; }
        public bool RemoveConflictingDirectories { get; set; }
        public bool RemoveConflictingDatabases { get; set; }
        public bool DisableSSLv2 { get; set; }
        public bool IgnoreWarnings { get; set; }
        public string DNSName { get; set; }
        public string BindToIP { get; set; }
        public string CertificatePath { get; set; }
        public string CertificatePassword { get; set; }
        public string SQLServerName { get; set; }
        public string SQLServerInstance { get; set; }
        public string SQLServerUsername { get; set; }
        public string SQLServerPassword { get; set; }
        public string LicenseFilePath { get; set; }
        public string LicenseProductKey { get; set; }
        public string LicenseName { get; set; }
        public string LicenseCompany { get; set; }
        public string LicenseEmailAddress { get; set; }
    }
}
