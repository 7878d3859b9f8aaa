/*
 * Runs the SQL script from the extracted SQL folder against the server, so it depends on the
 * extraction step having run first. A false result becomes an SQLOperationFailedError and an
 * exception becomes a CriticalError. Rollback only clears Errors and reports.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Install.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.SQL;

namespace ELLEDEX.Monitor.Installer.Install.Actions.SQL
{
    internal class RestoreDatabase : InstallAction
    {
        public RestoreDatabase()
            : base("Restore Database")
        { }

        public override List<InstallerValidationError> ExecuteAction()
        {
            State = StatusStates.InProgress;

            // As in the create step, the helper is built outside the try, so exceptions from its
            // constructor leave the method instead of being recorded.
            using (SQLHelper sql = new SQLHelper(InstallerData.Instance))
            {
                try
                {
                    if (!sql.ExecuteScriptFromFile(Path.Combine(InstallerData.INSTALL_DIR, "SQL", "script.sql")))
                        Errors.Add(new SQLOperationFailedError(GetType(), "ExecuteSQLScript has failed."));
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

            UpdateResultAndState();

            return Errors;
        }
    }
}
