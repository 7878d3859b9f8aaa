using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using ELLEDEX.Monitor.Installer.Types;

namespace ELLEDEX.Monitor.Installer.Helpers
{
    /// <summary>
    /// Wrapper class to deal with building connection strings and
    /// executing queries on the connected database.
    /// </summary>
    internal class SQLHelper: IDisposable
    {
        #region Fields

        private readonly SqlConnection connection;
        /// <summary>
        /// Cached for the whole process once resolved.
        /// </summary>
        private static string systemAccountName;

        #endregion

        /// <summary>
        /// Initializes the helper with the server
        /// the database is on and the related connection settings.
        /// </summary>
        /// <param name="data">The installer data to be used in this wrapper</param>
        public SQLHelper(InstallerData data)
        {
            if (string.IsNullOrEmpty(data.SQLServerName))
            {
                throw new InvalidOperationException("Network connection details are not set.");
            }

            // The settings come from the data argument. Every connection starts in master with a
            // 5-second timeout.
            connection = new SqlConnection(GetConnectionString(data, "master", 5));
        }

        /// <summary>
        /// Disposes all used resources by the wrapper instance.
        /// </summary>
        public void Dispose()
        {
            if (connection == null)
            {
                return;
            }

            Disconnect();
            connection.Dispose();
        }

        /// <summary>
        /// Returns the SQL version of the currently connected MSSQL instance.
        /// </summary>
        /// <returns>The version of the connected database server instance.</returns>
        public string GetServerVersion()
        {
            try
            {
                // The version can only be read on an open connection, so it is read before finally
                // closes it.
                return Connect() ? connection.ServerVersion : null;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Tests the connection based on the settings of the current database wrapper instance.
        /// </summary>
        public void TestConnection()
        {
            try
            {
                // This only proves that the server can be reached; the connection is closed again
                // in finally.
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }
            }
            catch (Exception ex)
            {
                // The password is masked before the connection string goes into the message.
                throw new Exception(string.Format("{0}\nConnection string: {1}", ex.Message, GetMaskedConnectionString()));
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Creates an SQL connection string for the given installer settings and database name
        /// using a default timeout of 5 seconds.
        /// </summary>
        /// <param name="data">The installer data containing the required settings</param>
        /// <param name="databaseName">The name of the database to be used</param>
        /// <param name="timeout">The connection timeout in seconds</param>
        /// <returns>The SQL connection string based on the given settings</returns>
        public static string GetConnectionString(InstallerData data, string databaseName, int timeout = 5)
        {
            return GetConnectionString(
                data.SQLServerName,
                data.SQLUseInstanceName ? data.SQLInstanceName : string.Empty,
                databaseName,
                timeout,
                data.SQLUseWindowsAuthentication,
                data.SQLUsername,
                data.SQLPassword);
        }

        /// <summary>
        /// Checks whether the installation process has the default user account of
        /// SQL Server connection has permission to create or alter databases or
        /// not.
        /// </summary>
        /// <returns>Whether the user has the necessary permission or not</returns>
        public bool HasPermissions()
        {
            try
            {
                if (!Connect())
                {
                    return false;
                }

                // Counts the two server rights by name, so full access requires exactly 2 rows.
                var result = ExecuteReader("SELECT COUNT(permission_name) FROM fn_my_permissions(NULL, 'SERVER') WHERE permission_name = 'CREATE ANY DATABASE' OR permission_name = 'ALTER ANY DATABASE';");
                if (result == null)
                {
                    return false;
                }

                if (!result.Read())
                {
                    return false;
                }

                // The reader is closed on success only; on the early returns it stays open until
                // Disconnect closes the connection.
                var count = int.Parse(result[0].ToString());

                result.Close();
                result.Dispose();

                return count == 2;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Checks whether a database with the given name exists or not.
        /// </summary>
        /// <returns>Whether the given database exists or not</returns>
        public bool DatabaseExists(string databaseName)
        {
            try
            {
                if (!Connect())
                {
                    return false;
                }

                var result = ExecuteReader("SELECT COUNT(database_id) FROM sys.databases WHERE NAME= @databaseName;",
                    new SqlParameter("@databaseName", (object)databaseName ?? string.Empty));
                if (result == null)
                {
                    return false;
                }

                if (!result.Read())
                {
                    return false;
                }

                var count = int.Parse(result[0].ToString());

                result.Close();
                result.Dispose();

                return count == 1;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Deletes the database with the given name.
        /// </summary>
        /// <param name="databaseName">The name of the database to be deleted</param>
        public void DeleteDatabase(string databaseName)
        {
            try
            {
                if (!Connect())
                {
                    return;
                }

                // The name is bracket-quoted and any ']' is doubled, so "a]b" becomes [a]]b].
                ExecuteNonQuery(string.Format("DROP DATABASE [{0}];", EscapeIdentifier(databaseName)));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("An error occured while deleting database '{0}'.\nThe error was: '{1}'.\nConnection string is: '{2}'.",
                    databaseName, ex.Message, GetMaskedConnectionString()));
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Creates a database using the given name.
        /// </summary>
        /// <param name="databaseName">The name of the database to be created</param>
        public bool CreateDatabase(string databaseName)
        {
            var escapedName = EscapeIdentifier(databaseName);
            var create = string.Format("CREATE DATABASE [{0}];", escapedName);
            // Sent as one batch, so the first ALTER that fails stops the ones after it.
            var alter = string.Format(
@"ALTER DATABASE [{0}] SET COMPATIBILITY_LEVEL = 100
ALTER DATABASE [{0}] SET ANSI_NULL_DEFAULT OFF
ALTER DATABASE [{0}] SET ANSI_NULLS OFF
ALTER DATABASE [{0}] SET ANSI_PADDING OFF
ALTER DATABASE [{0}] SET ANSI_WARNINGS OFF
ALTER DATABASE [{0}] SET ARITHABORT OFF
ALTER DATABASE [{0}] SET AUTO_CLOSE OFF
ALTER DATABASE [{0}] SET AUTO_CREATE_STATISTICS ON
ALTER DATABASE [{0}] SET AUTO_SHRINK ON
ALTER DATABASE [{0}] SET AUTO_UPDATE_STATISTICS ON
ALTER DATABASE [{0}] SET CURSOR_CLOSE_ON_COMMIT OFF
ALTER DATABASE [{0}] SET CURSOR_DEFAULT GLOBAL
ALTER DATABASE [{0}] SET CONCAT_NULL_YIELDS_NULL OFF
ALTER DATABASE [{0}] SET NUMERIC_ROUNDABORT OFF
ALTER DATABASE [{0}] SET QUOTED_IDENTIFIER OFF
ALTER DATABASE [{0}] SET RECURSIVE_TRIGGERS OFF
ALTER DATABASE [{0}] SET DISABLE_BROKER
ALTER DATABASE [{0}] SET AUTO_UPDATE_STATISTICS_ASYNC OFF
ALTER DATABASE [{0}] SET DATE_CORRELATION_OPTIMIZATION OFF
ALTER DATABASE [{0}] SET PARAMETERIZATION SIMPLE
ALTER DATABASE [{0}] SET READ_WRITE
ALTER DATABASE [{0}] SET RECOVERY SIMPLE
ALTER DATABASE [{0}] SET MULTI_USER
ALTER DATABASE [{0}] SET PAGE_VERIFY CHECKSUM", escapedName);
            // USE switches the open connection to the new database; Disconnect returns it to the
            // pool, and later commands that need another database must begin with their own USE.
            var finalizing = string.Format(
@"USE [{0}]
IF NOT EXISTS (SELECT name FROM sys.filegroups WHERE is_default=1 AND name = N'PRIMARY') ALTER DATABASE [{0}] MODIFY FILEGROUP [PRIMARY] DEFAULT
", escapedName);

            try
            {
                if (!Connect())
                {
                    return false;
                }

                // If a later step fails, the database is left in place; this method does not drop
                // it.
                ExecuteNonQuery(create);
                ExecuteNonQuery(alter);
                ExecuteNonQuery(finalizing);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("An error occured while creating database '{0}'.\nThe error was '{1}'.\nConnection string is: '{2}'",
                    databaseName, ex.Message, GetMaskedConnectionString()));
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Sets the system account as db_owner of the database with the given name.
        /// </summary>
        /// <param name="databaseName">The name of the database to add system account as owner</param>
        /// <returns>Whether the permissions were successfully set or not</returns>
        public bool SetSystemPermissions(string databaseName)
        {
            // The account name goes into the SQL directly and is not escaped.
            var useDatabase = string.Format(
@"USE [{0}]
CREATE USER [" + GetSystemAccountName() + "] FOR LOGIN [" + GetSystemAccountName() + "]", EscapeIdentifier(databaseName));
            var owner = string.Format(
@"USE [{0}]
EXEC sp_addrolemember N'db_owner', N'" + GetSystemAccountName() + "'", EscapeIdentifier(databaseName));

            try
            {
                if (!Connect())
                {
                    return false;
                }

                // Any failure, including a user that already exists, returns false, and then the
                // role step does not run.
                ExecuteNonQuery(useDatabase);
                ExecuteNonQuery(owner);

                return true;
            }
            catch
            {
                // error above doesn't matter
                return false;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Executes the script found at the given path using a file reader stream.
        /// </summary>
        /// <param name="filename">The path to the SQL script file</param>
        /// <returns>Whether the script was succesfully executed or not</returns>
        public bool ExecuteScriptFromFile(string filename)
        {
            var file = new FileInfo(filename);
            StreamReader reader = null;
            try
            {
                // The connection is kept open across batches and is not closed by this method.
                if (!file.Exists || !Connect())
                {
                    return false;
                }

                reader = file.OpenText();

                string queries = reader.ReadToEnd();
                // The script is split on lines that hold only GO, in any case, because GO is not
                // T-SQL and the server would reject it. Empty batches are skipped.
                foreach (var item in Regex.Split(queries, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(command => command.Trim() != ""))
                {
                    // The first failing batch stops the script and returns false; earlier batches
                    // have already been applied.
                    ExecuteNonQuery(item);
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Executes a constructed SQL query to insert a provided setting to the Settings table.
        /// </summary>
        /// <returns>Whether the setting was successfully inserted or not</returns>
        public bool InsertSetting(string key, string value, string databaseName)
        {
            try
            {
                if (!Connect())
                {
                    return false;
                }

                // Every call inserts a new row with version 1, so calling it twice gives duplicate
                // rows for the key.
                ExecuteNonQuery(string.Format(
                    @"USE [{0}]
INSERT INTO [dbo].[Settings] ([settingKey],[settingValue],[version],[active]) VALUES (@settingKey, @settingValue, 1, 1);", EscapeIdentifier(databaseName)),
                    new SqlParameter("@settingKey", (object)key ?? string.Empty),
                    new SqlParameter("@settingValue", (object)value ?? string.Empty));
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Creates a data reader with the given SQL query.
        /// Caller is responsible of closing the reader.
        /// </summary>
        /// <returns>The created SqlDataReader</returns>
        private SqlDataReader ExecuteReader(string query, params SqlParameter[] parameters)
        {
            SqlCommand command = null;

            try
            {
                command = connection.CreateCommand();
                command.CommandText = query;
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                // The command can be disposed while the reader is still open; the reader belongs
                // to the caller.
                return command.ExecuteReader();
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }

        /// <summary>
        /// Executes an operation that doesn't require a return value with the given SQL query.
        /// </summary>
        /// <param name="query">The query</param>
        /// <param name="parameters">The parameters used by the query</param>
        private void ExecuteNonQuery(string query, params SqlParameter[] parameters)
        {
            SqlCommand command = null;
            try
            {
                command = connection.CreateCommand();
                command.CommandText = query;
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }

        /// <summary>
        /// Checks whether the wrapper instance has network connection to the configured
        /// server and database or not and tries to create one if none is found.
        /// </summary>
        /// <returns>Whether a network connection exists or not</returns>
        private bool Connect()
        {
            try
            {
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    return true;
                }

                connection.Open();

                return true;
            }
            catch
            {
                // Closing after a failed Open leaves the connection ready for the next attempt.
                connection.Close();
                return false;
            }
        }

        /// <summary>
        /// Closes the database connection if the connection is established.
        /// </summary>
        private void Disconnect()
        {
            // The connection goes back to the pool, not necessarily to the server.
            if (connection.State != System.Data.ConnectionState.Closed)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Returns the connection string of this instance with the password
        /// hidden.
        /// </summary>
        /// <returns>A connection string with its password masked out</returns>
        private string GetMaskedConnectionString()
        {
            var connectionString = connection.ConnectionString;
            int pfield = connectionString.IndexOf("Password=", StringComparison.Ordinal);

            if (pfield == -1)
            {
                return connectionString;
            }

            // The password is read the way the connection reads it, so a quoted password that
            // holds ';' or '=' is masked whole.
            var password = new SqlConnectionStringBuilder(connectionString).Password;
            if (password.Length == 0)
            {
                return connectionString;
            }
            // Replace masks every occurrence of the password text, including any that appear
            // elsewhere in the string.
            return connectionString.Replace(password, new String('*', password.Length));
        }

        /// <summary>
        /// Escapes the given name for use as a bracketed SQL identifier.
        /// </summary>
        /// <param name="name">The identifier to be escaped</param>
        /// <returns>The escaped identifier</returns>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Returns the user account that will be the owner of the database.
        /// </summary>
        /// <returns>The user account as string.</returns>
        private static string GetSystemAccountName()
        {
            if (systemAccountName != null)
            {
                return systemAccountName;
            }

            try
            {
                // The account name is resolved through the SID so that it matches the name on
                // localized systems.
                systemAccountName = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null).Translate(typeof(NTAccount)).Value;
            }
            catch
            {
                // Fallback used when the SID cannot be translated.
                systemAccountName = @"NT AUTHORITY\SYSTEM";
            }

            return systemAccountName;
        }

        #region SQL Helper

        /// <summary>
        /// Creates a SQL connection string with the given parameters and provided timeout.
        /// This is only for local usage.
        /// </summary>
        /// <param name="serverName">The IP of the remote server</param>
        /// <param name="instanceName">The optional instance name on the remote server</param>
        /// <param name="databaseName">The name of the database to connection</param>
        /// <param name="connectTimeout">Connection timeout in seconds</param>
        /// <param name="windowsAuthentication">Whether to use windows or SQL authentication</param>
        /// <param name="username">The username to use for SQL authentication</param>
        /// <param name="password">The password to use for SQL authentication</param>
        /// <returns>The created connection string</returns>
        private static string GetConnectionString(string serverName, string instanceName, string databaseName, int connectTimeout, bool windowsAuthentication, string username, string password)
        {
            var dataSource = string.IsNullOrEmpty(instanceName) ? serverName : string.Format("{0}\\{1}", serverName, instanceName);
            // A negative timeout leaves out the setting, so the provider default applies.
            var timeout = connectTimeout > -1 ? "Connect Timeout=" + connectTimeout + ";" : "";
            // The builder quotes username and password where needed, so a ';' or '=' in them stays
            // part of the value.
            var authentication = windowsAuthentication ? "Integrated Security=SSPI;" : new SqlConnectionStringBuilder { UserID = username, Password = password, PersistSecurityInfo = true }.ConnectionString + ";";

            return string.Format("Data Source={0};Initial Catalog={1};{2}{3}", dataSource, databaseName, timeout, authentication);
        }

        #endregion
    }
}
