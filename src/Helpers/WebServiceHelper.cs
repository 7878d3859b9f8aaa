namespace ELLEDEX.Monitor.Installer.Helpers
{
    using System;
    using System.Threading;
    using ELLEDEX.Monitor.Installer.Types;
    using ELLEDEX.Monitor.Installer.WebService;

    /// <summary>
    /// Calls the licence web service, the master endpoint first and then the slave. Results are
    /// stored on InstallerData.Instance.
    /// </summary>
    internal class WebServiceHelper
    {
        /// <summary>
        /// The environment setting that points both endpoints at another server.
        /// </summary>
        public const string ENDPOINT_SETTING = "LICENSE_SERVICE_URL";

        private const int TIMEOUT = 15000;

        public delegate void LicenseRequestComplete();

        /// <summary>
        /// Raised on a worker thread once ServerLicense holds the answer, or null when no endpoint
        /// answered.
        /// </summary>
        public event LicenseRequestComplete OnLicenseRequestComplete;

        private static string[] Endpoints
        {
            get
            {
                var endpoint = Environment.GetEnvironmentVariable(ENDPOINT_SETTING);
                return string.IsNullOrEmpty(endpoint)
                    ? new[] { InstallerData.MASTER_ENDPOINT, InstallerData.SLAVE_ENDPOINT }
                    : new[] { endpoint };
            }
        }

        /// <summary>
        /// Returns the first answer of the endpoints, or the default value when none answered.
        /// </summary>
        private static T Call<T>(Func<LicenseRequests, T> request) where T : class
        {
            foreach (var endpoint in Endpoints)
            {
                try
                {
                    using (var service = new LicenseRequests(endpoint) { Timeout = TIMEOUT })
                    {
                        return request(service);
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        public void RequestLicense()
        {
            var data = InstallerData.Instance;
            RequestInBackground(service => service.RequestLicense(data.ProductKey, data.NetworkHostname, InstallerData.INSTALLER_VERSION));
        }

        public void RequestTrialLicense()
        {
            var data = InstallerData.Instance;
            RequestInBackground(service => service.RequestTrialLicense(data.LicenseCustomerName, data.LicenseCompanyName,
                data.LicenseEmailAddress, data.LicenseCountry == null ? null : data.LicenseCountry.Code2Letters,
                data.NetworkHostname, InstallerData.INSTALLER_VERSION));
        }

        private void RequestInBackground(Func<LicenseRequests, ServerLicenseContent> request)
        {
            new Thread(() =>
            {
                InstallerData.Instance.ServerLicense = Call(request);
                if (OnLicenseRequestComplete != null)
                {
                    OnLicenseRequestComplete();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stores the latest installer version on InstallerData; null when no endpoint answered.
        /// </summary>
        public void RequestLatestVersion()
        {
            InstallerData.Instance.LatestVersion = Call(service => service.GetLatestInstallerVersion());
        }

        /// <summary>
        /// Sends InstallerData.Instance.ApplicationEvent on a worker thread; failures are dropped.
        /// </summary>
        public void ReportFeedback()
        {
            var applicationEvent = InstallerData.Instance.ApplicationEvent;
            ThreadPool.QueueUserWorkItem(state => Call(service => service.ReportEvent(applicationEvent)));
        }
    }
}
