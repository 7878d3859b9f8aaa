using System;
using System.Windows.Forms;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.WebService;

namespace ELLEDEX.Monitor.Installer.Types
{
    /// <summary>
    /// Holds the shared installer settings and constants for the whole process. Settings only reach
    /// other steps when written through Instance.
    /// </summary>
    internal class InstallerData
    {

        /// <summary>
        /// Created lazily by Instance without any lock. The first access should therefore happen on
        /// one thread, before other threads read it.
        /// </summary>
        private static InstallerData instance;

        public ApplicationEvent ApplicationEvent;

        public RequestResult LatestVersion;

        public string LicenseCompanyName;

        public Country LicenseCountry;

        public string LicenseCustomerName;

        public string LicenseEmailAddress;

        public string LicenseFile;

        public bool NetworkBindToIP;

        public string NetworkHostname;

        public string NetworkIPAddress;

        /// <summary>
        /// Null means the system has not been detected yet. The WindowsFeatureEngine constructor
        /// fills it and then reads .Value, so it must hold a value from that point on.
        /// </summary>
        public OperatingSystemVersion? OperatingSystem;

        public string ProductKey;

        public string SQLInstanceName;

        public string SQLPassword;

        public string SQLServerName;

        public bool SQLUseInstanceName;

        public bool SQLUseWindowsAuthentication;

        public string SQLUsername;

        public ServerLicenseContent ServerLicense;

        /// <summary>
        /// Null means not yet detected. False makes the WindowsFeatureEngine constructor throw
        /// NotSupportedException.
        /// </summary>
        public bool? ServerOperatingSystem;

        public bool UseTrialLicense;

        /// <summary>
        /// Resolved once, when the instance is created, from the folder of the running executable.
        /// For example, an installer started from D:\Setup logs to D:\Setup\log.txt.
        /// </summary>
        public readonly string ApplicationLogPath = Application.StartupPath + @"\log.txt";

        /// <summary>
        /// This value indictes whether this installer can install the given version of SQL Server. If the downloaded version of SQL Server is higher than this version, it will show an error message.
        /// </summary>
        public static readonly Version SQLMinimumVersion = new Version(11, 0);

        #region Constants

        /// <summary>
        /// The domain on which the license should be locked to.
        /// </summary>
        public const string LOCKDOWN_DOMAIN = "";

        /// <summary>
        /// The required master server url.
        /// </summary>
        public const string MASTER_ENDPOINT = "https://slv.license-host.example/LicenseRequests.asmx";

        /// <summary>
        /// The required slave server url.
        /// </summary>
        public const string SLAVE_ENDPOINT = "https://slv2.license-host.example/LicenseRequests.asmx";

        /// <summary>
        /// The installer version. This is used to verify whether an update is available or not.
        /// </summary>
        public const int INSTALLER_VERSION = 23;		//RELEASE: MAKE SURE THIS IS THE SAME AS WEBSITE VERSION

        /// <summary>
        /// Destination directory in the server (live environment).
        /// </summary>
        public const string INSTALL_DIR = @"C:\Hosting";

        /// <summary>
        /// The install archive file name on the server (live environment).
        /// </summary>
        public const string INSTALL_ARCHIVE_FILENAME = INSTALL_DIR + @"\Server.zip";

        /// <summary>
        /// The IIS website name for the webservice part (only local tests).
        /// </summary>
        public const string IIS_WS_WEBSITE_NAME = "jalnelin";

        /// <summary>
        /// The IIS website path for the webservice part (live environment).
        /// </summary>
        public const string IIS_WS_WEBSITE_PATH = INSTALL_DIR + @"\Service";

        /// <summary>
        /// The IIS application pool name for the webservice part.
        /// </summary>
        public const string IIS_WS_APPLICATION_POOL_NAME = "jalnelin_ws";

        /// <summary>
        /// The IIS web application alias (only local tests).
        /// </summary>
        public const string IIS_WEB_APPLICATION_ALIAS = "web";

        /// <summary>
        /// The IIS web application path (live environment).
        /// </summary>
        public const string IIS_WEB_APPLICATION_PATH = INSTALL_DIR + @"\WebApp";

        /// <summary>
        /// The IIS web application pool name.
        /// </summary>
        public const string IIS_WEB_APPLICATION_POOL_NAME = "jalnelin_web";

        /// <summary>
        /// The IIS api application alias (only local tests).
        /// </summary>
        public const string IIS_API_APPLICATION_ALIAS = "api";

        /// <summary>
        /// The IIS api application path (live environment).
        /// </summary>
        public const string IIS_API_APPLICATION_PATH = INSTALL_DIR + @"\API";

        /// <summary>
        /// The IIS api application pool name.
        /// </summary>
        public const string IIS_API_APPLICATION_POOL_NAME = "jalnelin_api";

        /// <summary>
        /// The IIS remote application alias (only local tests)
        /// </summary>
        public const string IIS_REMOTE_APPLICATION_ALIAS = "remote";

        /// <summary>
        /// The IIS remote application path (live environment).
        /// </summary>
        public const string IIS_REMOTE_APPLICATION_PATH = INSTALL_DIR + @"\Remote";

        /// <summary>
        /// The IIS remote application pool name.
        /// </summary>
        public const string IIS_REMOTE_APPLICATION_POOL_NAME = "jalnelin_remote";

        /// <summary>
        /// The new IIS web application alias (only local tests).
        /// </summary>
        public const string IIS_NEW_WEB_APPLICATION_ALIAS = "app";

        /// <summary>
        /// The new IIS web application path (live environment).
        /// </summary>
        public const string IIS_NEW_WEB_APPLICATION_PATH = INSTALL_DIR + @"\App";

        /// <summary>
        /// The new IIS web application pool name.
        /// </summary>
        public const string IIS_NEW_WEB_APPLICATION_POOL_NAME = "jalnelin_app";

        /// <summary>
        /// The SQL database name.
        /// </summary>
        public const string SQL_DATABASE_NAME = "pcmonitor";

		/// <summary>
		/// The SQL database path in the server (live environment).
		/// </summary>
		public const string SQL_DATABASE_PATH = INSTALL_DIR + @"\SQL\";

		/// <summary>
		/// The SQL script path in the server (live environment).
		/// </summary>
		public const string SQL_SCRIPT_PATH = SQL_DATABASE_PATH + "script.sql";

        /// <summary>
        /// The admin path in the server (live environment).
        /// </summary>
        public const string ADMIN_PATH = INSTALL_DIR + @"\Admin";

        /// <summary>
        /// The admin executable path in the server (live environment).
        /// </summary>
        public const string ADMIN_EXE_PATH = ADMIN_PATH + @"\PCMonitorAdmin.exe";

        /// <summary>
        /// The admin configuration path in the server (live environment).
        /// </summary>
        public const string ADMIN_CONFIG_PATH = ADMIN_EXE_PATH + ".config";

        /// <summary>
        /// The service config path in the machine hosting webservices (live environment).
        /// </summary>
        public const string SERVICE_CONFIG_PATH = IIS_WS_WEBSITE_PATH + @"\Web.config";

        /// <summary>
        /// The service crossdomain path in the machine hosting webservices (live environment).
        /// </summary>
        public const string SERVICE_CROSSDOMAIN_PATH = IIS_WS_WEBSITE_PATH + @"\crossdomain.xml";

        /// <summary>
        /// The web application config path in the machine hosting webservices (live environment).
        /// </summary>
        public const string WEB_APPLICATION_CONFIG_PATH = IIS_WEB_APPLICATION_PATH + @"\configuration\settings.pcm";

        /// <summary>
        /// The new web application config path in the machine hosting webservices (live environment).
        /// </summary>
        public const string NEW_WEB_APPLICATION_CONFIG_PATH = IIS_NEW_WEB_APPLICATION_PATH + @"\Web.config";

        /// <summary>
        /// Directory used to store logs on development.
        /// </summary>
        public const string LOG_PATH = @"C:\Logs";

        /// <summary>
        /// Registry path used to save registry key that holds admin password.
        /// </summary>
        public const string ADMIN_REGISTRY_PATH = "SOFTWARE\\MILAVIA Design\\PC Monitor Admin";

        /// <summary>
        /// The license path in the machine hosting webservices (live environment).
        /// </summary>
        public const string LICENSE_PATH = INSTALL_DIR + @"\license.pcmlx";

        /// <summary>
        /// The product key path in the machine hosting webservices (live environment).
        /// </summary>
        public const string PRODUCT_KEY_PATH = INSTALL_DIR + @"\key.txt";

        /// <summary>
        /// The updater executable path in the machine hosting webservices (live environment).
        /// </summary>
        public const string UPDATER_PATH = INSTALL_DIR + @"\Updater\ServerUpdate_x64.msi";

        /// <summary>
        /// The updater service name.
        /// </summary>
        public const string UPDATER_SERVICE_NAME = "JalnelinServerUpdate";

        /// <summary>
        /// The name for the desktop shortcut for the admin application.
        /// </summary>
        public const string DESKTOP_SHORTCUT_NAME = "Jalnelin Admin";

        /// <summary>
        /// The default IIS site name.
        /// </summary>
        public const string DEFAULT_WEBSITE_NAME = "Default Web Site";

        /// <summary>
        /// Minimum RAM required to run the program.
        /// </summary>
        public const int MINIMUM_RAM = 512;

        /// <summary>
        /// Minimum log level for reporting service errors.
        /// </summary>
        public const LogLevel SERVICE_ERROR_REPORT_LEVEL = LogLevel.Critical;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerData" /> class.
        /// </summary>
        public InstallerData()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance(Singleton).
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static InstallerData Instance
        {
            // The constructor is public, so new InstallerData() creates a separate copy that the
            // rest of the installer never sees. Go through Instance to share settings.
            get { return instance ?? (instance = new InstallerData()); }
        }

        #endregion
    }
}
