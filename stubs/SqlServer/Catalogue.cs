// Stand-in for Microsoft SQL Server: the databases and the statements run in them. The catalogue
// statements (CREATE/DROP/ALTER DATABASE, USE, CREATE USER, sp_addrolemember) are handled here;
// every other statement goes to SQLite, one file per database, with sys.databases and
// fn_my_permissions answered from the catalogue and the login.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Mono.Data.Sqlite;

    internal class Result
    {
        public List<string> Names;
        public List<object[]> Rows;
        public long Affected;
    }

    internal static class Catalogue
    {
        public static string Folder;

        private static readonly string[] SystemDatabases = { "master", "tempdb", "model", "msdb" };
        private static readonly object Lock = new object();
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private const string Name = @"(?:\[(?<{0}>(?:[^\]]|\]\])+)\]|(?<{0}>[\w@#$]+))";

        private static readonly Regex Use = new Regex(@"^USE\s+" + string.Format(Name, "db") + @"\s*;?", Options);
        private static readonly Regex CreateDatabase = new Regex(@"^CREATE\s+DATABASE\s+" + string.Format(Name, "db") + @"\s*;?", Options);
        private static readonly Regex DropDatabase = new Regex(@"^DROP\s+DATABASE\s+" + string.Format(Name, "db") + @"\s*;?", Options);
        private static readonly Regex AlterDatabase = new Regex(@"^ALTER\s+DATABASE\s+" + string.Format(Name, "db") + @"\s+(?<verb>SET|MODIFY)\s+(?<setting>[^\r\n;]*);?", Options);
        private static readonly Regex IfDefaultFilegroupMissing = new Regex(@"^IF\s+NOT\s+EXISTS\s*\(\s*SELECT[^\r\n]*?FROM\s+sys\.filegroups\s+WHERE\s+is_default\s*=\s*1\s+AND\s+name\s*=\s*N?'PRIMARY'\s*\)[^\r\n]*", Options);
        private static readonly Regex CreateUser = new Regex(@"^CREATE\s+USER\s+" + string.Format(Name, "user") + @"\s+FOR\s+LOGIN\s+" + string.Format(Name, "login") + @"\s*;?", Options);
        private static readonly Regex AddRoleMember = new Regex(@"^EXEC(?:UTE)?\s+sp_addrolemember\s+N?'(?<role>[^']*)'\s*,\s*N?'(?<member>[^']*)'\s*;?", Options);
        private static readonly Regex SetOption = new Regex(@"^SET\s+(?!@)[^\r\n;]*;?", Options);

        /// <summary>User databases lie in the data folder, the system ones in its "system" folder.</summary>
        private static string FileOf(string database)
        {
            var folder = IsSystem(database) ? Path.Combine(Folder, "system") : Folder;
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, database + ".sqlite");
        }

        private static bool IsSystem(string database)
        {
            return SystemDatabases.Contains(database, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The user databases by their stored name.</summary>
        private static Dictionary<string, string> UserDatabases()
        {
            return Directory.GetFiles(Folder, "*.sqlite")
                .ToDictionary(file => Path.GetFileNameWithoutExtension(file), file => file, StringComparer.OrdinalIgnoreCase);
        }

        public static bool Exists(string database)
        {
            return IsSystem(database) || UserDatabases().ContainsKey(database);
        }

        private static string Canonical(string database)
        {
            if (IsSystem(database)) return database.ToLowerInvariant();
            var match = UserDatabases().Keys.FirstOrDefault(name => string.Equals(name, database, StringComparison.OrdinalIgnoreCase));
            if (match == null) throw new ServerException(911, 16, "Database '" + database + "' does not exist. Make sure that the name is entered correctly.");
            return match;
        }

        private static void Require(Login login, string permission, ServerException denied)
        {
            if (!login.Permissions.Contains(permission, StringComparer.OrdinalIgnoreCase)) throw denied;
        }

        public static List<Result> Execute(Login login, ref string database, string text, Dictionary<string, object> parameters)
        {
            lock (Lock)
            {
                var results = new List<Result>();
                var rest = text;
                while ((rest = rest.TrimStart(' ', '\t', '\r', '\n', ';')).Length > 0)
                {
                    Match match;
                    if ((match = Use.Match(rest)).Success)
                    {
                        // Unlike SQL Server, which refuses USE when the login has no user or guest
                        // access in the target database, this stub switches to any existing
                        // database without checking the login.
                        database = Canonical(Unquote(match, "db"));
                    }
                    else if ((match = CreateDatabase.Match(rest)).Success)
                    {
                        Require(login, "CREATE ANY DATABASE", new ServerException(262, 14, "CREATE DATABASE permission denied in database 'master'."));
                        Create(Unquote(match, "db"));
                    }
                    else if ((match = DropDatabase.Match(rest)).Success)
                    {
                        var name = Unquote(match, "db");
                        var denied = new ServerException(3701, 11, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
                        Require(login, "ALTER ANY DATABASE", denied);
                        if (IsSystem(name) || !Exists(name)) throw denied;
                        SqliteConnection.ClearAllPools();
                        File.Delete(FileOf(Canonical(name)));
                    }
                    else if ((match = AlterDatabase.Match(rest)).Success)
                    {
                        var name = Unquote(match, "db");
                        var denied = new ServerException(5011, 14, "User does not have permission to alter database '" + name + "', the database does not exist, or the database is not in a state that allows access checks.");
                        Require(login, "ALTER ANY DATABASE", denied);
                        if (IsSystem(name) || !Exists(name)) throw denied;
                        // The setting text is only stored in the database's own settings table,
                        // unlike SQL Server, where ALTER DATABASE SET or MODIFY changes how the
                        // database behaves. Here no option takes effect.
                        var setting = Regex.Match(match.Groups["setting"].Value.Trim(), @"^(?<key>\w+(?:\s+\[?PRIMARY\]?)?)\s*=?\s*(?<value>.*)$");
                        Run(Canonical(name), "INSERT OR REPLACE INTO sys_database_settings (setting, value) VALUES (@setting, @value)", login,
                            new Dictionary<string, object> { { "@setting", setting.Groups["key"].Value.ToUpperInvariant() }, { "@value", setting.Groups["value"].Value.Trim() } });
                    }
                    else if ((match = IfDefaultFilegroupMissing.Match(rest)).Success)
                    {
                        // PRIMARY is always the default filegroup here, so the statement after the
                        // condition never runs.
                    }
                    else if ((match = CreateUser.Match(rest)).Success)
                    {
                        var user = Unquote(match, "user");
                        // This stub rejects CREATE USER in master and the other system databases,
                        // which SQL Server allows. It also never checks that the named login
                        // exists or that the caller may create users, and SQL Server does both.
                        if (IsSystem(database)) throw new ServerException(15247, 16, "User does not have permission to perform this action.");
                        if (Run(database, "SELECT name FROM sys_database_principals WHERE name = @name", login, new Dictionary<string, object> { { "@name", user } })[0].Rows.Count > 0)
                        {
                            throw new ServerException(15023, 16, "User, group, or role '" + user + "' already exists in the current database.");
                        }
                        Run(database, "INSERT INTO sys_database_principals (name, login) VALUES (@name, @login)", login,
                            new Dictionary<string, object> { { "@name", user }, { "@login", Unquote(match, "login") } });
                    }
                    else if ((match = AddRoleMember.Match(rest)).Success)
                    {
                        var member = match.Groups["member"].Value;
                        if (IsSystem(database) || Run(database, "SELECT name FROM sys_database_principals WHERE name = @name", login, new Dictionary<string, object> { { "@name", member } })[0].Rows.Count == 0)
                        {
                            throw new ServerException(15410, 11, "User or role '" + member + "' does not exist in this database.");
                        }
                        // The role name is never checked here, and no permission is required. SQL
                        // Server requires the role to exist in the database.
                        Run(database, "INSERT INTO sys_database_role_members (role, member) VALUES (@role, @member)", login,
                            new Dictionary<string, object> { { "@role", match.Groups["role"].Value }, { "@member", member } });
                    }
                    else if (!(match = SetOption.Match(rest)).Success)
                    {
                        results.AddRange(Run(database, Translate(rest), login, parameters));
                        break;
                    }
                    rest = rest.Substring(match.Length);
                }
                return results;
            }
        }

        private static string Unquote(Match match, string group)
        {
            return match.Groups[group].Value.Replace("]]", "]");
        }

        private static void Create(string name)
        {
            if (Exists(name)) throw new ServerException(1801, 16, "Database '" + name + "' already exists. Choose a different database name.");
            var id = 4 + UserDatabases().Count + 1;
            foreach (var file in UserDatabases().Values)
            {
                using (var connection = Open(file)) id = Math.Max(id, Convert.ToInt32(Scalar(connection, "PRAGMA user_version")) + 1);
            }
            using (var connection = Open(FileOf(name)))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA user_version = " + id + ";" +
                    "CREATE TABLE sys_database_principals (name TEXT COLLATE NOCASE PRIMARY KEY, login TEXT);" +
                    "CREATE TABLE sys_database_role_members (role TEXT, member TEXT);" +
                    "CREATE TABLE sys_database_settings (setting TEXT PRIMARY KEY, value TEXT);";
                command.ExecuteNonQuery();
            }
        }

        private static SqliteConnection Open(string file)
        {
            var connection = new SqliteConnection("Data Source=" + file + ";Version=3;Pooling=False");
            connection.Open();
            return connection;
        }

        private static object Scalar(SqliteConnection connection, string sql)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// T-SQL that SQLite reads differently: N'' literals, the dbo schema, IDENTITY columns,
        /// (MAX) lengths, GETDATE(), clustering and filegroup clauses, and the catalogue views.
        /// </summary>
        private static string Translate(string sql)
        {
            var rules = new[,]
            {
                { @"\bN'", "'" },
                { @"(\[dbo\]|\bdbo)\.", "" },
                { @"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY)?", "INTEGER PRIMARY KEY AUTOINCREMENT" },
                { @"\(\s*MAX\s*\)", "" },
                { @"\bGETDATE\s*\(\s*\)", "CURRENT_TIMESTAMP" },
                { @"\b(NON)?CLUSTERED\b", "" },
                { @"\bON\s+\[PRIMARY\]", "" },
                { @"\bsys\.databases\b", "temp.sys_databases" },
                { @"\bfn_my_permissions\s*\(\s*NULL\s*,\s*'SERVER'\s*\)", "temp.sys_my_permissions" },
                { @"\bsys\.(database_principals|database_role_members|database_settings)\b", "sys_$1" }
            };
            for (var i = 0; i < rules.GetLength(0); i++)
            {
                // The rewrites are plain text replacements over the whole batch, so they also
                // change matching text inside string literals and comments, which SQL Server would
                // leave as written.
                sql = Regex.Replace(sql, rules[i, 0], rules[i, 1], RegexOptions.IgnoreCase);
            }
            return sql;
        }

        /// <summary>Runs SQL in a database.</summary>
        private static List<Result> Run(string database, string sql, Login login, Dictionary<string, object> parameters)
        {
            var results = new List<Result>();
            using (var connection = Open(FileOf(database)))
            {
                PrepareCatalogueViews(connection, login);
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    foreach (var parameter in parameters)
                    {
                        command.Parameters.Add(new SqliteParameter(parameter.Key, parameter.Value ?? DBNull.Value));
                    }
                    try
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            do
                            {
                                if (reader.FieldCount == 0) continue;
                                var result = new Result { Names = new List<string>(), Rows = new List<object[]>() };
                                for (var i = 0; i < reader.FieldCount; i++) result.Names.Add(reader.GetName(i));
                                while (reader.Read())
                                {
                                    var row = new object[reader.FieldCount];
                                    reader.GetValues(row);
                                    result.Rows.Add(row);
                                }
                                results.Add(result);
                            } while (reader.NextResult());
                            results.Add(new Result { Affected = Math.Max(0, reader.RecordsAffected) });
                        }
                    }
                    catch (SqliteException ex)
                    {
                        var missing = Regex.Match(ex.Message, @"no such table: (\S+)");
                        if (missing.Success) throw new ServerException(208, 16, "Invalid object name '" + missing.Groups[1].Value + "'.");
                        // Every SQLite error other than a missing table becomes error 50000, where
                        // SQL Server reports an error number specific to each failure.
                        throw new ServerException(50000, 16, ex.Message.Replace(Environment.NewLine, " "));
                    }
                }
            }
            return results;
        }

        private static void PrepareCatalogueViews(SqliteConnection connection, Login login)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText =
                    "CREATE TEMP TABLE sys_databases (name TEXT COLLATE NOCASE, database_id INTEGER);" +
                    "CREATE TEMP TABLE sys_my_permissions (entity_name TEXT, subentity_name TEXT, permission_name TEXT COLLATE NOCASE);";
                command.ExecuteNonQuery();

                var databases = SystemDatabases.Select((name, index) => new KeyValuePair<string, long>(name, index + 1)).ToList();
                foreach (var database in UserDatabases())
                {
                    using (var file = Open(database.Value)) databases.Add(new KeyValuePair<string, long>(database.Key, Convert.ToInt64(Scalar(file, "PRAGMA user_version"))));
                }
                foreach (var database in databases)
                {
                    command.CommandText = "INSERT INTO temp.sys_databases VALUES (@name, @id)";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqliteParameter("@name", database.Key));
                    command.Parameters.Add(new SqliteParameter("@id", database.Value));
                    command.ExecuteNonQuery();
                }
                foreach (var permission in login.Permissions)
                {
                    command.CommandText = "INSERT INTO temp.sys_my_permissions VALUES ('server', '', @permission)";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqliteParameter("@permission", permission));
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
