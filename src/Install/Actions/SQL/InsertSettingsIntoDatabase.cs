/*
 * Writes settings rows into the new database: the product key, the license file path and, when one
 * was given, the administrator email address. A failed insert adds its own SQLOperationFailedError
 * and the next insert is still tried. An exception stops the remaining inserts and is recorded as
 * an SQLOperationFailedError carrying its message, not as a CriticalError. Rollback changes
 * nothing, because the rows go away when the create step's rollback drops the database.
 */
using System;
using System.Collections.Generic;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Install.Abstract;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.SQL;

namespace ELLEDEX.Monitor.Installer.Install.Actions.SQL
{
    internal class InsertSettingsIntoDatabase : InstallAction
    {
        public InsertSettingsIntoDatabase()
            : base("Insert Settings Into Database")
        { }

        public override List<InstallerValidationError> ExecuteAction()
        {
            State = StatusStates.InProgress;
            SQLHelper sql = null;

            try
            {
                // The helper is built inside the try, so a construction failure is recorded
                // instead of thrown. The finally block disposes the helper only if construction
                // succeeded.
                sql = new SQLHelper(InstallerData.Instance);

                if (!sql.InsertSetting("ProductKey", InstallerData.Instance.ServerLicense.ProductKey, InstallerData.SQL_DATABASE_NAME))
                    Errors.Add(new SQLOperationFailedError(GetType(), "Insert Product Key into database has failed."));

                if (!sql.InsertSetting("LicenseFile", InstallerData.LICENSE_PATH, InstallerData.SQL_DATABASE_NAME))
                    Errors.Add(new SQLOperationFailedError(GetType(), "Insert License File into database has failed."));

                // The && short-circuits, so a null, empty or whitespace address skips the insert
                // and adds no error.
                if (!string.IsNullOrWhiteSpace(InstallerData.Instance.LicenseEmailAddress) && !sql.InsertSetting("AdminEmailAddress", InstallerData.Instance.LicenseEmailAddress, InstallerData.SQL_DATABASE_NAME))
                    Errors.Add(new SQLOperationFailedError(GetType(), "Insert Admin Email Address into database has failed."));
            }
            catch (Exception e)
            {
                Errors.Add(new SQLOperationFailedError(GetType(), e.Message));
            }
            finally
            {
                if (sql != null)
                    sql.Dispose();
            }

            UpdateResultAndState();

            return Errors;
        }
        public override List<InstallerValidationError> RollbackAction()
        {
            State = StatusStates.InProgress;
            Errors.Clear();

            UpdateResultAndState();

            return Errors;
        }
    }
}
