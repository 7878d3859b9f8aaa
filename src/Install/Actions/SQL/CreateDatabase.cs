/*
 * Creates the installer's database on the configured SQL server and drops it again on rollback. A
 * false result from the helper becomes an SQLOperationFailedError and an exception becomes a
 * CriticalError; both are kept in Errors and returned.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Install.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.SQL;

namespace ELLEDEX.Monitor.Installer.Install.Actions.SQL
{
    internal class CreateDatabase : InstallAction
    {
        public CreateDatabase()
            : base("Create Database")
        { }

        public override List<InstallerValidationError> ExecuteAction()
        {
            State = StatusStates.InProgress;

            // The helper is created outside the try. An exception from its constructor is
            // therefore not recorded in Errors and leaves the method. In every other case the
            // using block disposes the helper.
            using (SQLHelper sql = new SQLHelper(InstallerData.Instance))
            {
                try
                {
                    if (!sql.CreateDatabase(InstallerData.SQL_DATABASE_NAME))
                        Errors.Add(new SQLOperationFailedError(GetType(), "CreateDatabase has failed."));
                }
                catch (Exception e)
                {
                    Errors.Add(new CriticalError(GetType(), e.Message));
                }
            }

            UpdateResultAndState();

            return Errors;
        }
        public override List<InstallerValidationError> RollbackAction()
        {
            State = StatusStates.InProgress;
            Errors.Clear();

            using (SQLHelper sql = new SQLHelper(InstallerData.Instance))
            {
                try
                {
                    // Errors are cleared before the drop, so the rollback reports only its own
                    // exception, if any. The drop uses the same database name that the create step
                    // used.
                    sql.DeleteDatabase(InstallerData.SQL_DATABASE_NAME);
                }
                catch (Exception e)
                {
                    Errors.Add(new CriticalError(GetType(), e.Message));
                }
            }

            UpdateResultAndState();

            return Errors;
        }
    }
}
