/*
 * Checks that the configured SQL Server is recent enough, that the login has the required
 * permissions, that the target database does not exist yet, and that the login can create and drop
 * a database. ExecuteCheck puts each failure into the inherited Errors list and then disposes the
 * SQLHelper.
 */
using System;
using System.Collections.Generic;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Requirements.Abstract;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.SQL;

namespace ELLEDEX.Monitor.Installer.Requirements.Checks
{
    /// <summary>
    /// The SQL Server requirement check; its connection settings come from the shared InstallerData
    /// instance.
    /// </summary>
    internal class SQLServerChecks : RequirementCheck
    {
        #region Constructors

        public SQLServerChecks() : base( "SQL Server Checks" )
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Executes the requirement check
        /// and returns all validation errors.
        /// </summary>
        public override List<InstallerValidationError> ExecuteCheck()
        {
            // Created before the try block so that the finally block can always dispose it.
            var sqlHelper = new SQLHelper( InstallerData.Instance );
            try
            {
                this.State = StatusStates.InProgress;
                // Each run starts with no errors, so a second run does not count the first again.
                this.Errors.Clear();

                var version = sqlHelper.GetServerVersion();

                if ( !string.IsNullOrEmpty( version ) )
                {
                    // Version.Parse throws on a badly formed string, which the catch turns into a
                    // CriticalError.
                    if ( Version.Parse( version ) < InstallerData.SQLMinimumVersion )
                    {
                        Errors.Add( new IncompatibleSQLServerError( GetType(), "Incompatible SQL Server." ) );
                    }
                }
                else
                {
                    // A null or empty version string is reported the same way as a version that is
                    // too old.
                    Errors.Add( new IncompatibleSQLServerError( GetType(), "Incompatible SQL Server." ) );
                }

                if ( !sqlHelper.HasPermissions() )
                {
                    Errors.Add( new SQLPermissionsError( GetType(), "SQL User does not have the required permissions on the server." ) );
                }

                if ( sqlHelper.DatabaseExists( InstallerData.SQL_DATABASE_NAME ) )
                {
                    Errors.Add( new DatabaseAlreadyExistsError( GetType(), string.Format( "There already exists a '{0}' database on the server.", InstallerData.SQL_DATABASE_NAME ) ) );
                }

                // Ensure the database can be created, if not the user does not have the correct permissions.
                var guid = Guid.NewGuid();
                // Keeps drawing new GUIDs until the name is not in use, so the probe cannot create
                // or drop an existing database.
                while ( sqlHelper.DatabaseExists( guid.ToString() ) )
                {
                    // Start again
                    guid = Guid.NewGuid();
                }

                // Creating and then dropping a throwaway database proves the login can do both; an
                // exception from either call goes to the catch as a CriticalError.
                sqlHelper.CreateDatabase( guid.ToString() );
                sqlHelper.DeleteDatabase( guid.ToString() );

                // Ensure that the database was successfully removed
                if ( sqlHelper.DatabaseExists( guid.ToString() ) )
                {
                    Errors.Add( new CriticalError(GetType(), string.Format("SQL Server did not remove test database '{0}'. Please check SQL Server user permissions.", guid) ) );
                }
            }
            catch ( Exception e )
            {
                Errors.Add( new CriticalError( GetType(), e.Message ) );
            }
            finally
            {
                // Runs on both success and failure.
                sqlHelper.Dispose();
            }

            // Updates State and the result from the collected Errors after cleanup.
            UpdateResultAndState(); // Update State

            return Errors;
        }

        #endregion
    }
}
