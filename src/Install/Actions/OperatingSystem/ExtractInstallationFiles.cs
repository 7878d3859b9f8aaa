/*
 * Unpacks the installation archive into the install folder and then deletes the archive; on
 * rollback it deletes that folder and everything in it. Errors go into the inherited Errors list
 * and are returned to the engine, which counts any non-warning entry as a failed step. Exceptions
 * become a CriticalError. The rollback removes the whole folder, so files that later steps wrote
 * into it, such as the configuration files, are removed too.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Ionic.Zip;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Install.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.OperatingSystem;

namespace ELLEDEX.Monitor.Installer.Install.Actions.OperatingSystem
{
    internal class ExtractInstallationFiles : InstallAction
    {
        public ExtractInstallationFiles()
            : base("Extract Installation Files")
        { }

        public override List<InstallerValidationError> ExecuteAction()
        {
            State = StatusStates.InProgress;

            try
            {
                // Check if the installation archive exists.
                if (File.Exists(InstallerData.INSTALL_ARCHIVE_FILENAME))
                {
                    // Create Hosting folder
                    IOOperations.CreateFolder(InstallerData.INSTALL_DIR);

                    // Existing files in the folder are overwritten without a prompt, so extracting
                    // over an earlier extraction replaces them instead of failing.
                    using (ZipFile zipFile = new ZipFile(InstallerData.INSTALL_ARCHIVE_FILENAME))
                        zipFile.ExtractAll(InstallerData.INSTALL_DIR, ExtractExistingFileAction.OverwriteSilently);

                    // The archive is deleted only after every entry has been extracted. If
                    // extraction throws, this line is skipped and the archive stays on disk.
                    File.Delete(InstallerData.INSTALL_ARCHIVE_FILENAME);
                }
                else
                    // Archive file is missing
                    Errors.Add(new ArchiveFileIsMissingError(GetType(), "Archive file is missing."));

                // The missing-archive error goes back to the engine, so installation stops.
                UpdateResultAndState();

                return Errors;
            }
            catch (Exception e)
            {
                // An exception is returned to the engine as a CriticalError, and the step shows
                // as failed.
                Errors.Add(new CriticalError(GetType(), e.Message));
                UpdateResultAndState();
                return Errors;
            }
        }
        public override List<InstallerValidationError> RollbackAction()
        {
            State = StatusStates.InProgress;
            Errors.Clear();

            try
            {
                // Remove the installation folder if it exists.
                if (Directory.Exists(InstallerData.INSTALL_DIR))
                    Directory.Delete(InstallerData.INSTALL_DIR, true);

                UpdateResultAndState();

                // On success the rollback returns a new empty list, so the engine sees no errors
                // from it.
                return new List<InstallerValidationError>();
            }
            catch (Exception e)
            {
                return new List<InstallerValidationError>() { new CriticalError(GetType(), e.Message) };
            }
        }
    }
}
