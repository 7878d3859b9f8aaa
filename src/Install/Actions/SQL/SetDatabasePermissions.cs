/*
 * Asks the SQL helper to set system permissions on the installer's database. A false result is
 * recorded as an SQLOperationFailedError and any exception as a CriticalError. Rollback changes
 * nothing; it only clears Errors and reports.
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
    internal class SetDatabasePermissions : InstallAction
    {
        public SetDatabasePermissions()
            : base("Set Database Permissions")
        { }

        public override List<InstallerValidationError> ExecuteAction()
        {
            State = StatusStates.InProgress;
            SQLHelper sql = null;

            try
            {
                // Building the helper inside the try turns a construction failure into a
                // CriticalError. The finally block disposes the helper only when it was created,
                // so a null reference is never disposed.
                sql = new SQLHelper(InstallerData.Instance);

                if (!sql.SetSystemPermissions(InstallerData.SQL_DATABASE_NAME))
                    Errors.Add(new SQLOperationFailedError(GetType(), "Setting system permissions has failed."));
            }
            catch (Exception e)
            {
                Errors.Add(new CriticalError(GetType(), e.Message));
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
