/*
 * Binds command-line options to static handler methods. Every handler except Help carries two
 * Parameter attributes, one for the long name and one for the short alias. Each attribute gives a
 * description and, when the method takes a value, a label for that value. A handler first logs
 * what it received through Logger.Instance and then stores it, either on the logger's level
 * properties or on the shared UnattendedInstallerProperties.Instance. Switches take no value and
 * set a flag to true, value options take one string or int, and two handlers only print usage text
 * from ParameterHelper.
 */
namespace ELLEDEX.Monitor.Installer.Parameters
{
    using System.Globalization;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Unattended;

    /// <summary>
    /// The option names live here as constants so that the attributes and other classes refer to
    /// the same text.
    /// </summary>
    class ParameterList
    {
#region Constants

        /// <summary>
        /// The public constants can be read by other classes, while the private ones can only be
        /// used inside this class, by the attributes below. The long name here has a single dash,
        /// unlike the "--" names.
        /// </summary>
        public const string UNATTENDED = "-unattended";
        public const string UNATTENDED_SMALL = "-u";

        /// <summary>
        /// Private constants like this one are referenced only by the Parameter attributes in this
        /// class.
        /// </summary>
        const string LOG_LEVEL = "--log-level";
        const string LOG_LEVEL_SMALL = "-ll";

        const string REPORT_LEVEL = "--report-level";
        const string REPORT_LEVEL_SMALL = "-rl";

        /// <summary>
        /// Public, as are the other public constants, so code outside this class can match this
        /// option's text directly.
        /// </summary>
        public const string LICENSE_AGREED = "--license-agreed";
        public const string LICENSE_AGREED_SMALL = "-la";

        const string SQL_SERVER_USE_WINDOWS_AUTHENTICATION = "--sqlserver-win-auth";
        const string SQL_SERVER_USE_WINDOWS_AUTHENTICATION_SMALL = "-sswa";

        /// <summary>
        /// The long form here also uses a single dash.
        /// </summary>
        const string LICENSE_USE_TRIAL = "-trial";
        const string LICENSE_USE_TRIAL_SMALL = "-t";

        public const string INSTALL_MISSING_FEATURES = "--install-missing-features";
        public const string INSTALL_MISSING_FEATURES_SMALL = "-imf";

        const string REMOVE_CONFLICTING_WEBSITES = "--remove-conflicting-websites";
        const string REMOVE_CONFLICTING_WEBSITES_SMALL = "-rcw";

        const string REMOVE_CONFLICTING_BINDINGS = "--remove-conflicting-bindings";
        const string REMOVE_CONFLICTING_BINDINGS_SMALL = "-rcb";

        const string REMOVE_CONFLICTING_APPLICATION_POOLS = "--remove-conflicting-pools";
        const string REMOVE_CONFLICTING_APPLICATION_POOLS_SMALL = "-rcp";

        const string REMOVE_CONFLICTING_DIRECTORIES = "--remove-conflicting-directories";
        const string REMOVE_CONFLICTING_DIRECTORIES_SMALL = "-rcd";

        /// <summary>
        /// The constant name says conflicting databases, but the text the user types is
        /// "--remove-existing-databases" or "-red".
        /// </summary>
        const string REMOVE_CONFLICTING_DATABASES = "--remove-existing-databases";
        const string REMOVE_CONFLICTING_DATABASES_SMALL = "-red";

        const string DISABLE_SSL_V2 = "--disable-ssl2";
        const string DISABLE_SSL_V2_SMALL = "-ds2";

        const string IGNORE_WARNINGS = "--ignore-warnings";
        const string IGNORE_WARNINGS_SMALL = "-iw";

        /// <summary>
        /// From here on, the options carry a value, and each handler receives that value as its
        /// single argument.
        /// </summary>
        public const string DNS_NAME = "--dns-name";
        public const string DNS_NAME_SMALL = "-dn";

        public const string BIND_TO_IP = "--bind-to-ip";
        public const string BIND_TO_IP_SMALL = "-bti";
        
        public const string CERTIFICATE_PATH = "--certificate-path";
        public const string CERTIFICATE_PATH_SMALL = "-cp";

        public const string CERTIFICATE_PASSWORD = "--certificate-password";
        public const string CERTIFICATE_PASSWORD_SMALL = "-cep";

        public const string SQL_SERVER_NAME = "--sqlserver-name";
        public const string SQL_SERVER_NAME_SMALL = "-ssn";

        public const string SQL_SERVER_INSTANCE = "--sqlserver-instance";
        public const string SQL_SERVER_INSTANCE_SMALL = "-ssi";

        public const string SQL_SERVER_USERNAME = "--sqlserver-username";
        public const string SQL_SERVER_USERNAME_SMALL = "-ssu";

        public const string SQL_SERVER_PASSWORD = "--sqlserver-password";
        public const string SQL_SERVER_PASSWORD_SMALL = "-ssp";
        
        public const string LICENSE_FILE_PATH = "--license-file-path";
        public const string LICENSE_FILE_PATH_SMALL = "-lfp";

        public const string LICENSE_PRODUCT_KEY = "--license-product-key";
        public const string LICENSE_PRODUCT_KEY_SMALL = "-lpk";

        public const string LICENSE_NAME = "--license-name";
        public const string LICENSE_NAME_SMALL = "-ln";

        public const string LICENSE_COMPANY = "--license-company";
        public const string LICENSE_COMPANY_SMALL = "-lc";

        public const string LICENSE_EMAIL_ADDRESS = "--license-email-address";
        public const string LICENSE_EMAIL_ADDRESS_SMALL = "-lea";

        public const string LICENSE_COUNTRY = "--license-country";
        public const string LICENSE_COUNTRY_SMALL = "-lco";

        /// <summary>
        /// "/?" does not use the dash prefix the other names share. Both it and "-list" are bound
        /// to ListParameters.
        /// </summary>
        public const string PARAMETER_LIST = "-list";
        public const string PARAMETER_LIST_SMALL = "/?";

        /// <summary>
        /// ParameterHelper invokes this handler with the name of an option given with the wrong
        /// number of values.
        /// </summary>
        public const string HELP = "help";

#endregion Constants

#region Parameters

        /// <summary>
        /// Both names point at the same method, so "-ll=3" and "--log-level=3" behave the same.
        /// </summary>
        [Parameter(LOG_LEVEL_SMALL, "Changes the logging level", new[] { "New log level" })]
        [Parameter(LOG_LEVEL, "Changes the logging level", new[] { "New log level" })]
        public static void LogLevel(int level)
        {
            // Only the values of Types.LogLevel, 1 to 5, are accepted. Any other value is logged
            // and then aborts parsing with an exception.
            if (level < (int) Types.LogLevel.Audit || level > (int) Types.LogLevel.Critical)
            {
                // The rejected number is formatted with InvariantCulture, so the logged text does
                // not depend on the machine's locale.
                Logger.Instance.LogError(level.ToString(CultureInfo.InvariantCulture),
                                "Unknown log level",
                                EventCode.UnknownLogLevel);
                // The exception names the long option even when the short alias was typed, because
                // LOG_LEVEL is passed whichever name was used.
                throw new System.ArgumentOutOfRangeException(LOG_LEVEL, level, "Unknown log level.");
            }
            // The int is cast to the enum only after the range check above has passed.
            Logger.Instance.Level = (Types.LogLevel) level;
            // The level is logged by its enum name through ToString, not by its number.
            Logger.Instance.LogInformation(Logger.Instance.Level.ToString(), "Log Level", EventCode.ParameterInformation);
        }

        /// <summary>
        /// Uses the same range check, logging and exception pattern as LogLevel, but writes
        /// Logger.Instance.ReportLevel, which is a separate property from Level. Its exception
        /// names the --report-level option.
        /// </summary>
        [Parameter(REPORT_LEVEL_SMALL, "Changes the report level", new[] { "New report level" })]
        [Parameter(REPORT_LEVEL, "Changes the report level", new[] { "New report level" })]
        public static void ReportLevel(int level)
        {
            if (level < (int) Types.LogLevel.Audit || level > (int) Types.LogLevel.Critical)
            {
                Logger.Instance.LogError(level.ToString(CultureInfo.InvariantCulture),
                                "Unknown report level",
                                EventCode.UnknownLogLevel);
                throw new System.ArgumentOutOfRangeException(REPORT_LEVEL, level, "Unknown report level.");
            }
            Logger.Instance.ReportLevel = (Types.LogLevel) level;
            Logger.Instance.LogInformation(Logger.Instance.ReportLevel.ToString(), "Report Level", EventCode.ParameterInformation);
        }

        /// <summary>
        /// A switch: naming the option is enough to set the flag. Nothing in this class ever sets
        /// LicenseAgreed back to false.
        /// </summary>
        [Parameter(LICENSE_AGREED_SMALL, "Marks the license agreement as agreed")]
        [Parameter(LICENSE_AGREED, "Marks the license agreement as agreed")]
        public static void LicenseAgreed()
        {
            Logger.Instance.LogInformation("Agreed", "License", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.LicenseAgreed = true;
        }

        /// <summary>
        /// This flag is stored on its own. The SQL username and password options are still accepted
        /// and stored whether or not it is set.
        /// </summary>
        [Parameter(SQL_SERVER_USE_WINDOWS_AUTHENTICATION_SMALL, "Enables windows authentication in the sql connector")]
        [Parameter(SQL_SERVER_USE_WINDOWS_AUTHENTICATION, "Enables windows authentication in the sql connector")]
        public static void SQLServerUseWindowsAuthentication()
        {
            Logger.Instance.LogInformation("Windows Authentication", 
                    "SQL Server Authentication", 
                    EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.SQLServerUseWindowsAuthentication = true;
        }

        /// <summary>
        /// Sets only the trial flag. The license file path, product key and request fields below
        /// are stored independently of it.
        /// </summary>
        [Parameter(LICENSE_USE_TRIAL_SMALL, "Requests a trial license")]
        [Parameter(LICENSE_USE_TRIAL, "Requests a trial license")]
        public static void UseTrialLicense()
        {
            Logger.Instance.LogInformation("Yes", "Trial", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.LicenseUseTrial = true;
        }

        /// <summary>
        /// The five remove-conflicting switches, for websites, bindings, pools, directories and
        /// databases, only set flags here. No IIS, file or SQL work happens in this class.
        /// </summary>
        [Parameter(REMOVE_CONFLICTING_WEBSITES_SMALL, "Instructs the installer to automatically remove any conflicting IIS Websites")]
        [Parameter(REMOVE_CONFLICTING_WEBSITES, "Instructs the installer to automatically remove any conflicting IIS Websites")]
        public static void RemoveConflictingWebsites()
        {
            Logger.Instance.LogInformation("Yes", "Remove conflicting websites", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.RemoveConflictingWebsites = true;
        }

        [Parameter(REMOVE_CONFLICTING_BINDINGS_SMALL, "Instructs the installer to automatically remove any conflicting IIS Bindings")]
        [Parameter(REMOVE_CONFLICTING_BINDINGS, "Instructs the installer to automatically remove any conflicting IIS Bindings")]
        public static void RemoveConflictingBindings()
        {
            Logger.Instance.LogInformation("Yes", "Remove conflicting bindings", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.RemoveConflictingBindings = true;
        }

        [Parameter(REMOVE_CONFLICTING_APPLICATION_POOLS_SMALL, "Instructs the installer to automatically remove any conflicting IIS Application Pools")]
        [Parameter(REMOVE_CONFLICTING_APPLICATION_POOLS, "Instructs the installer to automatically remove any conflicting IIS Application Pools")]
        public static void RemoveConflictingApplicationPools()
        {
            Logger.Instance.LogInformation("Yes", "Remove conflicting application pools", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.RemoveConflictingApplicationPools = true;
        }

        [Parameter(REMOVE_CONFLICTING_DIRECTORIES_SMALL, "Instructs the installer to automatically remove any conflicting Windows directories")]
        [Parameter(REMOVE_CONFLICTING_DIRECTORIES, "Instructs the installer to automatically remove any conflicting Windows directories")]
        public static void RemoveConflictingDirectories()
        {
            Logger.Instance.LogInformation("Yes", "Remove conflicting directories", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.RemoveConflictingDirectories = true;
        }

        [Parameter(REMOVE_CONFLICTING_DATABASES_SMALL, "Instructs the installer to automatically remove any conflicting SQL databases")]
        [Parameter(REMOVE_CONFLICTING_DATABASES, "Instructs the installer to automatically remove any conflicting SQL databases")]
        public static void RemoveConflictingDatabases()
        {
            Logger.Instance.LogInformation("Yes", "Remove conflicting databases", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.RemoveConflictingDatabases = true;
        }

        /// <summary>
        /// Like the other switches, it logs "Yes" and raises a flag. It cannot be turned off from
        /// the command line through this class.
        /// </summary>
        [Parameter(DISABLE_SSL_V2_SMALL, "Disable SSL V2 if enabled")]
        [Parameter(DISABLE_SSL_V2, "Disable SSL V2 if enabled")]
        public static void DisableSSL2()
        {
            Logger.Instance.LogInformation("Yes", "Disable SSL 2.0", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.DisableSSLv2 = true;
        }

        /// <summary>
        /// Stores the IgnoreWarnings flag. Acting on it is left to whatever reads
        /// UnattendedInstallerProperties.
        /// </summary>
        [Parameter(IGNORE_WARNINGS_SMALL, "Don't stop on warnings during installation")]
        [Parameter(IGNORE_WARNINGS, "Don't stop on warnings during installation")]
        public static void IgnoreWarnings()
        {
            Logger.Instance.LogInformation("Yes", "Ignore warnings", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.IgnoreWarnings = true;
        }

        /// <summary>
        /// The value is stored and logged exactly as given. There is no format or emptiness check
        /// here.
        /// </summary>
        [Parameter(DNS_NAME_SMALL, "Set the DNS name the service will listen to", new[] { "DNS name" })]
        [Parameter(DNS_NAME, "Set the DNS name the service will listen to", new[] { "DNS name" })]
        public static void DNSName(string dnsName)
        {
            Logger.Instance.LogInformation(dnsName, "DNS Name", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.DNSName = dnsName;
        }

        /// <summary>
        /// The text is not parsed as an IP address here, so any string is accepted and stored.
        /// </summary>
        [Parameter(BIND_TO_IP_SMALL, "Sets the web service to listen only on specified IP address", new[] { "IP Address" })]
        [Parameter(BIND_TO_IP, "Sets the web service to listen only on specified IP address", new[] { "IP Address" })]
        public static void BindToIP(string ipAddress)
        {
            Logger.Instance.LogInformation(ipAddress, "Bind to IP", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.BindToIP = ipAddress;
        }

        /// <summary>
        /// Only the path is stored; the certificate file is not opened or checked for existence in
        /// this method.
        /// </summary>
        [Parameter(CERTIFICATE_PATH_SMALL, "Sets the path to a certificate that will be installed and used by IIS", new[] { "Certificate Path" })]
        [Parameter(CERTIFICATE_PATH, "Sets the path to a certificate that will be installed and used by IIS", new[] { "Certificate Path" })]
        public static void CertificatePath(string certificatePath)
        {
            Logger.Instance.LogInformation(certificatePath, "Certificate path", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.CertificatePath = certificatePath;
        }

        /// <summary>
        /// Logs the word "Set" instead of the password, so the value itself never appears in the
        /// log. The SQL password and license product key handlers follow the same pattern.
        /// </summary>
        [Parameter(CERTIFICATE_PASSWORD_SMALL, "Sets the password that will be used to decrypt the certificate", new[] { "Certificate Password" })]
        [Parameter(CERTIFICATE_PASSWORD, "Sets the password that will be used to decrypt the certificate", new[] { "Certificate Password" })]
        public static void CertificatePassword(string certificatePassword)
        {
            Logger.Instance.LogInformation("Set", "Certificate password", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.CertificatePassword = certificatePassword;
        }

        /// <summary>
        /// The SQL server name, instance, username and password are stored as four separate
        /// properties. None of them is combined into a connection string here.
        /// </summary>
        [Parameter(SQL_SERVER_NAME_SMALL, "Sets the SQL Server Name that will be used by the SQL connector", new[] { "SQL Server Name" })]
        [Parameter(SQL_SERVER_NAME, "Sets the SQL Server Name that will be used by the SQL connector", new[] { "SQL Server Name" })]
        public static void SQLServerName(string sqlServerName)
        {
            Logger.Instance.LogInformation(sqlServerName, "SQL server name", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.SQLServerName = sqlServerName;
        }

        [Parameter(SQL_SERVER_INSTANCE_SMALL, "Sets the SQL Server Instance Name that will be used by the SQL connector", new[] { "SQL Server Instance Name" })]
        [Parameter(SQL_SERVER_INSTANCE, "Sets the SQL Server Instance Name that will be used by the SQL connector", new[] { "SQL Server Instance Name" })]
        public static void SQLServerInstance(string sqlServerInstance)
        {
            Logger.Instance.LogInformation(sqlServerInstance, "SQL server instance", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.SQLServerInstance = sqlServerInstance;
        }

        [Parameter(SQL_SERVER_USERNAME_SMALL, "Sets the SQL Server Username that will be used by the SQL connector", new[] { "SQL Server Username" })]
        [Parameter(SQL_SERVER_USERNAME, "Sets the SQL Server Username that will be used by the SQL connector", new[] { "SQL Server Username" })]
        public static void SQLServerUsername(string sqlServerUsername)
        {
            Logger.Instance.LogInformation(sqlServerUsername, "SQL server username", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.SQLServerUsername = sqlServerUsername;
        }

        /// <summary>
        /// As with the certificate password, only "Set" is logged and the value is stored
        /// unchanged.
        /// </summary>
        [Parameter(SQL_SERVER_PASSWORD_SMALL, "Sets the SQL Server Password that will be used by the SQL connector", new[] { "SQL Server Password" })]
        [Parameter(SQL_SERVER_PASSWORD, "Sets the SQL Server Password that will be used by the SQL connector", new[] { "SQL Server Password" })]
        public static void SQLServerPassword(string sqlServerPassword)
        {
            Logger.Instance.LogInformation("Set", "SQL server password", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.SQLServerPassword = sqlServerPassword;
        }

        /// <summary>
        /// Stores the path without reading the file. Whether a file, a product key or a trial is
        /// used is not decided in this class.
        /// </summary>
        [Parameter(LICENSE_FILE_PATH_SMALL, "Sets the license file path", new[] { "License file path" })]
        [Parameter(LICENSE_FILE_PATH, "Sets the license file path", new[] { "License file path" })]
        public static void LicenseFilePath(string licenseFilePath)
        {
            Logger.Instance.LogInformation(licenseFilePath, "License file path", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.LicenseFilePath = licenseFilePath;
        }

        /// <summary>
        /// The product key is kept out of the log; only "Set" is written.
        /// </summary>
        [Parameter(LICENSE_PRODUCT_KEY_SMALL, "Sets the license product key", new[] { "License Product Key" })]
        [Parameter(LICENSE_PRODUCT_KEY, "Sets the license product key", new[] { "License Product Key" })]
        public static void LicenseProductKey(string licenseProductKey)
        {
            Logger.Instance.LogInformation("Set", "License product key", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.LicenseProductKey = licenseProductKey;
        }

        /// <summary>
        /// The name, company and email handlers each store one field of the license request and log
        /// its value as given.
        /// </summary>
        [Parameter(LICENSE_NAME_SMALL, "Sets the name that will be used in the license request", new[] { "License Name" })]
        [Parameter(LICENSE_NAME, "Sets the name that will be used in the license request", new[] { "License Name" })]
        public static void LicenseName(string licenseName)
        {
            Logger.Instance.LogInformation(licenseName, "License name", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.LicenseName = licenseName;
        }

        [Parameter(LICENSE_COMPANY_SMALL, "Sets the company name that will be used in the license request", new[] { "License Company Name" })]
        [Parameter(LICENSE_COMPANY, "Sets the company name that will be used in the license request", new[] { "License Company Name" })]
        public static void LicenseCompany(string licenseCompany)
        {
            Logger.Instance.LogInformation(licenseCompany, "License company", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.LicenseCompany = licenseCompany;
        }

        /// <summary>
        /// The address is stored without any format check.
        /// </summary>
        [Parameter(LICENSE_EMAIL_ADDRESS_SMALL, "Sets the email address that will be used in the license request", new[] { "License Email Address" })]
        [Parameter(LICENSE_EMAIL_ADDRESS, "Sets the email address that will be used in the license request", new[] { "License Email Address" })]
        public static void LicenseEmailAddress(string licenseEmailAddress)
        {
            Logger.Instance.LogInformation(licenseEmailAddress, "License email address", EventCode.ParameterInformation);
            UnattendedInstallerProperties.Instance.LicenseEmailAddress = licenseEmailAddress;
        }

        [Parameter(PARAMETER_LIST_SMALL, "Lists the command line parameters")]
        [Parameter(PARAMETER_LIST, "Lists the command line parameters")]
        public static void ListParameters()
        {
            // Writes straight to the console instead of going through Logger, and changes no
            // stored setting.
            System.Console.WriteLine(ParameterHelper.GetUsages());
        }

        /// <summary>
        /// The only handler with a single attribute, so it has no short alias and its name has no
        /// dash prefix.
        /// </summary>
        [Parameter(HELP, "Shows how a parameter is used", new[] { "Parameter name" })]
        public static void Help(string parameterName)
        {
            // The name passed in is forwarded to ParameterHelper.GetUsage unchanged, and the usage
            // text is printed to the console.
            System.Console.WriteLine(ParameterHelper.GetUsage(parameterName));
        }

        #endregion Parameters
    }
}
