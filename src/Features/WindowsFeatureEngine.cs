/*
 * Checks a Windows Server for the roles and features the installer needs and installs the ones
 * that are missing. The constructor fills in the operating system details in the shared
 * InstallerData singleton if they are not set yet. It then rejects non-server or unsupported
 * systems and loads the required feature names. Initialize must run before the install, detail or
 * data-source calls, because it queries Get-WindowsFeature through PowerShellHelper and stores the
 * missing features in a BindingList. InstallMissingFeatures then works on a separate thread,
 * installing one feature at a time, re-reading every status after each step, and finally raising
 * OnActionsCompleted or OnActionsFailed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Management.Automation;
using System.Threading;
using System.Net.NetworkInformation;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Types.Enums;

namespace ELLEDEX.Monitor.Installer.Features
{
    internal class WindowsFeatureEngine
    {
        /// <summary>
        /// Feature names as Get-WindowsFeature reports them in its Name property; the queries below
        /// compare against them with exact, case-sensitive matching.
        /// </summary>
        private readonly List<string> requiredFeatures = new List<string>();
        /// <summary>
        /// Stays null until Initialize runs; the install loop, GetDetailMessageBox and
        /// GetDataSource all read it.
        /// </summary>
        private BindingList<WindowsFeature> windowsFeatures;
        #region Delegates

        public delegate void InstallFeatures_ActionsCompleted();

        public delegate void InstallFeatures_ActionsFailed();

        #endregion

        #region Constructors

        public WindowsFeatureEngine()
        {
            // Both values are cached on the singleton, so each detection helper runs at most once
            // for all engine instances.
            if (!InstallerData.Instance.OperatingSystem.HasValue)
                InstallerData.Instance.OperatingSystem = NetworkHelper.GetOperatingSystemVersion();

            if (!InstallerData.Instance.ServerOperatingSystem.HasValue)
                InstallerData.Instance.ServerOperatingSystem = NetworkHelper.IsServerOperatingSystem();
            
            // Only an explicit false throws here; a null result passes on to the version switch.
            if (InstallerData.Instance.ServerOperatingSystem == false)
                throw new NotSupportedException("Operating system is not a server.");

            // Calling .Value throws InvalidOperationException if OperatingSystem is still null.
            switch (InstallerData.Instance.OperatingSystem.Value)
            {
                case OperatingSystemVersion.WindowsServer2012OrHigher:
                    this.LoadRequiredFeaturesForServer2012();
                    break;
                case OperatingSystemVersion.UnsupportedOperatingSystem:
                case OperatingSystemVersion.WindowsServer2008:
                    throw new NotSupportedException("Operating system is not supported.");
                // Any other version leaves requiredFeatures empty, so GetMissingWindowsFeatures
                // then returns an empty list and the install loop completes at once.
                default:
                    break;
            }
        }

        #endregion

        public event InstallFeatures_ActionsFailed OnActionsFailed;
        public event InstallFeatures_ActionsCompleted OnActionsCompleted;

        #region Private Methods

        /// <summary>
        /// Loads the required features per operating system.
        /// </summary>
        private void LoadRequiredFeaturesForServer2012()
        {
            this.requiredFeatures.Add("Web-Server");
            this.requiredFeatures.Add("Web-Asp-Net45");
            this.requiredFeatures.Add("Web-Dyn-Compression");
            this.requiredFeatures.Add("Web-IP-Security");
            this.requiredFeatures.Add("Application-Server");
            this.requiredFeatures.Add("AS-NET-Framework");
            this.requiredFeatures.Add("AS-HTTP-Activation");
            this.requiredFeatures.Add("Web-Common-Http");
            this.requiredFeatures.Add("Web-Static-Content");
            this.requiredFeatures.Add("Web-Default-Doc");
            this.requiredFeatures.Add("Web-Http-Errors");
            this.requiredFeatures.Add("Web-ISAPI-Ext");
            this.requiredFeatures.Add("Web-ISAPI-Filter");
            this.requiredFeatures.Add("Web-WebSockets");
            this.requiredFeatures.Add("Web-Filtering");
            this.requiredFeatures.Add("Web-Stat-Compression");
            this.requiredFeatures.Add("Web-Mgmt-Tools");
            this.requiredFeatures.Add("Web-Mgmt-Console");
            this.requiredFeatures.Add("NET-Framework-45-Features");
            this.requiredFeatures.Add("NET-Framework-45-Core");
            this.requiredFeatures.Add("NET-Framework-45-ASPNET");
            this.requiredFeatures.Add("WAS");
            this.requiredFeatures.Add("WAS-Process-Model");
            this.requiredFeatures.Add("WAS-NET-Environment");
            this.requiredFeatures.Add("WAS-Config-APIs");
            this.requiredFeatures.Add("AS-WAS-Support");
            this.requiredFeatures.Add("Web-WebServer");
            this.requiredFeatures.Add("Web-App-Dev");
            this.requiredFeatures.Add("Web-Net-Ext45");
            this.requiredFeatures.Add("Web-Security");
            this.requiredFeatures.Add("Web-Performance");
            this.requiredFeatures.Add("NET-WCF-Services45");
            this.requiredFeatures.Add("NET-WCF-HTTP-Activation45");
        }

        /// <summary>
        /// Opens a new PowerShellHelper for each call and disposes it in finally, whether the query
        /// succeeds or fails.
        /// </summary>
        public List<WindowsFeature> GetMissingWindowsFeatures()
        {
            PowerShellHelper ps = new PowerShellHelper();
            IEnumerable<PSObject> psObjects = null;

            try
            {
                psObjects = ps.RunScriptWithServerModule("Get-WindowsFeature");
                // Keeps the required names, builds a WindowsFeature from Name, DisplayName and
                // Installed, then drops installed ones. For example, if Web-Server reports
                // Installed True and WAS reports False, only WAS is returned. bool.Parse throws on
                // any value other than True or False.
                return psObjects.Where(
                    item => this.requiredFeatures.Contains(item.Properties["Name"].Value.ToString()))
                     .Select(feature => new WindowsFeature(feature.Properties["Name"].Value.ToString(),
                         feature.Properties["DisplayName"].Value.ToString(),
                         bool.Parse(feature.Properties["Installed"].Value.ToString())))
                     .Where(feature => !feature.Installed).ToList();
            }
            catch (Exception ex)
            {
                // If the script returned output, its first object is appended to the error message
                // to show what PowerShell reported.
                if (psObjects != null && psObjects.Count() > 0)
                {
                    throw new Exception(ex.Message + "\r\n" + psObjects.First().ToString());
                }
                else
                {
                    //if there is no output then the whole command likely failed, throw the original exception
                    throw ex;
                }
            }
            finally
            {
                ps.Dispose();
            }
        }

        /// <summary>
        /// Any failure in the query or the parsing is swallowed and reported as an empty list.
        /// </summary>
        public List<WindowsFeature> GetRemovedWindowsFeatures()
        {
            PowerShellHelper ps = new PowerShellHelper();
            try
            {
                IEnumerable<PSObject> psObjects = ps.RunScriptWithServerModule("Get-WindowsFeature");

                // A feature passes only if it is required and its InstallState is exactly
                // "Removed".
                return psObjects.Where(
                    item => this.requiredFeatures.Contains(item.Properties["Name"].Value.ToString()) &&
                    item.Properties["InstallState"].Value.ToString() == "Removed")
                     .Select(feature => new WindowsFeature(feature.Properties["Name"].Value.ToString(),
                         feature.Properties["DisplayName"].Value.ToString(),
                         bool.Parse(feature.Properties["Installed"].Value.ToString())))
                     .Where(feature => !feature.Installed).ToList();
            }
            catch
            {
                //return empty list
                return new List<WindowsFeature>();
            }
            finally
            {
                ps.Dispose();
            }
        }

        /// <summary>
        /// Refreshes the Installed flag of each tracked feature from a fresh Get-WindowsFeature
        /// run, so the install loop's condition follows the server's actual state.
        /// </summary>
        private void UpdateFeaturesStatus()
        {
            PowerShellHelper ps = new PowerShellHelper();
            try
            {
                // Only server entries whose name is already in windowsFeatures are visited; other
                // features are ignored.
                foreach (PSObject item in ps.RunScriptWithServerModule("Get-WindowsFeature")
                    .Where(item => this.windowsFeatures.Any(feature => feature.Name == item.Properties["Name"].Value.ToString())))
                {
                    // Single requires exactly one tracked feature with this name; a duplicate
                    // would throw, and the install loop's catch reports that as a failure.
                    this.windowsFeatures.Single(feature => feature.Name == item.Properties["Name"].Value.ToString()).Installed =
                        Convert.ToBoolean(item.Properties["Installed"].Value.ToString());
                }
            }
            finally
            {
                ps.Dispose();
            }
        }
        #endregion

        #region Public Methods

        #region Initialize

        /// <summary>
        /// Gets all the missing windows features that are needed for the installation to proceed.
        /// </summary>
        public void Initialize()
        {
            // Replaces any earlier list; exceptions from the query propagate to the caller.
            this.windowsFeatures = new BindingList<WindowsFeature>(this.GetMissingWindowsFeatures());
        }
        #endregion

        #region InstallMissingFeatures

        /// <summary>
        /// Runs on the install thread, so UI subscribers must marshal back to their own thread.
        /// </summary>
        private void Completed()
        {
            if (this.OnActionsCompleted != null)
                this.OnActionsCompleted();
        }

        private void Failed()
        {
            if (this.OnActionsFailed != null)
                this.OnActionsFailed();
        }

        /// <summary>
        /// Install the missing features.
        /// </summary>
        public void InstallMissingFeatures()
        {
            //start a thread cause we want to be able to update the progress of the windows features installation.
            Thread t = new Thread(this.InternalInstallMissingFeatures);
            // The method returns at once; the outcome is known only through the two events.
            t.Start();
        }

        private void InternalInstallMissingFeatures()
        {
            //while there are features to install, loop
            try
            {
                // Rechecks the count on every pass, because UpdateFeaturesStatus may mark several
                // features installed after a single install.
                while (this.windowsFeatures.Count(m => !m.Installed) > 0)
                {
                    // Installs the first feature still marked as not installed; a false result
                    // ends the loop without refreshing the statuses.
                    if (!this.windowsFeatures.First(m => !m.Installed).InstallFeature())
                    {
                        //failed to install the feature, abort and stop the installer.
                        this.Failed();
                        return;
                    }

                    // Re-reads every status after each successful install before choosing the next
                    // feature.
                    this.UpdateFeaturesStatus();
                }

                //installation completed, continue with the other steps.
                this.Completed();
            }
            catch
            {
                // Any exception, including one from the status refresh, is reported as a failure
                // rather than escaping the thread.
                this.Failed();
            }
        }


        #endregion


        /// <summary>
        /// The index must be within windowsFeatures, for example a row index from a grid bound to
        /// GetDataSource.
        /// </summary>
        public void GetDetailMessageBox(int index)
        {
            this.windowsFeatures[index].ShowDetail();
        }

        /// <summary>
        /// Gets the datasource as a BindingList object so that the WindowsFeatureEngine is not overly coupled to the UI.
        /// </summary>
        public BindingList<WindowsFeature> GetDataSource()
        {
            // Returns the live list rather than a copy, so Installed changes made during
            // installation reach any bound control; it is null before Initialize.
            return this.windowsFeatures;

        }

        #endregion

    }
}
