/*
 * Wraps one Windows server feature as a bindable item that can install itself through PowerShell
 * and record the outcome. InstallFeature marks the item in progress and runs Add-WindowsFeature
 * for Name. It then reads Success from the first result object. A false result or any exception
 * adds a CriticalError before the result and state are refreshed.
 */
namespace ELLEDEX.Monitor.Installer.Features
{
    using Helpers;
    using System;
    using System.Management.Automation;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
    using ELLEDEX.Monitor.Installer.Types.Abstract;

    class WindowsFeature : BindableObject
    {
        private bool installed;

        public WindowsFeature(string name, string displayName, bool installed): base(displayName)
        {
            Name = name;
            DisplayName = displayName;
            Installed = installed;
        }

        public string Name { get; private set; }
        public string DisplayName { get; private set; }

        public bool Installed
        {
            get { return installed; }
            set
            {
                // Only a true value triggers a refresh. Setting false, including from the
                // constructor, leaves result and state untouched until InstallFeature refreshes
                // them.
                installed = value;
                if (installed)
                {
                    UpdateResultAndState();
                }
            }
        }

        public bool InstallFeature()
        {
            var powerShellHelper = new PowerShellHelper();
            try
            {
                State = StatusStates.InProgress;
                var result = powerShellHelper.RunScriptWithServerModule("Add-WindowsFeature", new[] { Name });
                // An empty result throws here and lands in the catch, which reports failure.
                var psObject = result[0];
                Installed = Convert.ToBoolean(psObject.Properties["Success"].Value.ToString());
                if (!Installed)
                {
                    Errors.Add(new CriticalError(GetType(), DisplayName + " installation has failed."));
                }
                UpdateResultAndState();
                return bool.Parse(psObject.Properties["Success"].Value.ToString());
            }
            catch(Exception ex)
            {
                Errors.Add(new CriticalError(GetType(), ex.Message));
                UpdateResultAndState();
                return false;
            }
            finally
            {
                // The helper is disposed on both the success and the failure path.
                powerShellHelper.Dispose();
            }
            
        }

        public override string ToString()
        {
            return string.Format("WindowsFeature: [{0}]:{1} -> {2}", Name, DisplayName, Installed);
        }
    }
}
