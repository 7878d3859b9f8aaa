using System;
using System.Collections.Generic;
using System.IO;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Install.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.OperatingSystem;

namespace ELLEDEX.Monitor.Installer.Install.Actions.OperatingSystem
{
    /// <summary>
    /// Places the licence file and the product key where the server reads them.
    /// </summary>
    internal class ConfigureFileSystem : InstallAction
    {
        public ConfigureFileSystem()
            : base("Configure File System")
        { }

        public override List<InstallerValidationError> ExecuteAction()
        {
            State = StatusStates.InProgress;

            try
            {
                // A trial has no licence file of its own; only a chosen file is copied.
                if (!string.IsNullOrEmpty(InstallerData.Instance.LicenseFile))
                {
                    // Overwrites a licence left by an earlier install; without true, File.Copy
                    // throws when the target exists.
                    File.Copy(InstallerData.Instance.LicenseFile, InstallerData.LICENSE_PATH, true);
                }

                // Runs for trials too, so ServerLicense must already hold the granted key; any
                // failure here or in the copy becomes one FileWriteError.
                IOOperations.Write(InstallerData.PRODUCT_KEY_PATH, InstallerData.Instance.ServerLicense.ProductKey);
            }
            catch (Exception e)
            {
                Errors.Add(new FileWriteError(GetType(), e.Message));
            }

            UpdateResultAndState();
            return Errors;
        }

        public override List<InstallerValidationError> RollbackAction()
        {
            State = StatusStates.InProgress;
            // Clears the install errors so only rollback failures are returned.
            Errors.Clear();

            try
            {
                // If this delete throws, the product key file is left in place.
                IOOperations.Delete(InstallerData.LICENSE_PATH);
                IOOperations.Delete(InstallerData.PRODUCT_KEY_PATH);
            }
            catch (Exception e)
            {
                Errors.Add(new CriticalError(GetType(), e.Message));
            }

            UpdateResultAndState();
            return Errors;
        }
    }
}
