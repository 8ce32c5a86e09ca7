// Stand-in for Microsoft SQL Server, which can't be had here: the server's own data, kept in SQLite files in the folder
// $SQLSERVER_STANDIN_HOME (default "sqlserver-standin" in the user's application data folder).
// server.db holds the logins (password, default database, the sysadmin role and the VIEW SERVER STATE permission), the
// databases (sys.databases), each database's users with their database roles, and the plan cache: every statement a
// client ran in a user database, with its execution count, times, reads and writes and its plan (sys.dm_exec_query_stats,
// dm_exec_sql_text, dm_exec_query_plan, dm_exec_plan_attributes). Each database is the SQLite file <name>.db beside it
// (master.db too); its tables, views, triggers and indexes are the database's objects, all in schema dbo (an INTEGER
// PRIMARY KEY is its table's clustered index 1).
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace SQLServerStandIn
{
    internal static class TCatalog
    {
        private const string C_Server = @"
CREATE TABLE IF NOT EXISTS logins(name TEXT PRIMARY KEY COLLATE NOCASE, password TEXT NOT NULL, default_db TEXT NOT NULL DEFAULT 'master',
  sysadmin INT NOT NULL DEFAULT 0, view_server_state INT NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS databases(database_id INTEGER PRIMARY KEY, name TEXT UNIQUE COLLATE NOCASE, is_ansi_nulls_on INT DEFAULT 0,
  is_quoted_identifier_on INT DEFAULT 0, is_ansi_padding_on INT DEFAULT 0, create_date TEXT DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS users(db TEXT COLLATE NOCASE, name TEXT COLLATE NOCASE, login TEXT COLLATE NOCASE, roles TEXT NOT NULL DEFAULT '',
  PRIMARY KEY(db, name));
CREATE TABLE IF NOT EXISTS query_stats(plan_handle INTEGER PRIMARY KEY, database_id INT, text TEXT, query_plan TEXT,
  execution_count INT, total_worker_time INT, total_elapsed_time INT, total_logical_reads INT, total_physical_reads INT,
  total_logical_writes INT, creation_time TEXT, last_execution_time TEXT, UNIQUE(database_id, text));
INSERT OR IGNORE INTO databases(database_id, name) VALUES(1, 'master');";

        /// <summary>The catalog views of the database a statement runs in (temporary views on its SQLite connection).</summary>
        private const string C_Views = @"
CREATE TEMP VIEW sys_databases AS SELECT name, database_id, create_date, 150 AS compatibility_level, 'Latin1_General_CI_AS' AS collation_name,
  0 AS state, 'ONLINE' AS state_desc, is_ansi_nulls_on, is_ansi_padding_on, is_quoted_identifier_on FROM srv.databases;
CREATE TEMP VIEW sys_schemas AS SELECT 'dbo' AS name, 1 AS schema_id, 1 AS principal_id UNION ALL SELECT 'guest', 2, 2
  UNION ALL SELECT 'INFORMATION_SCHEMA', 3, 3 UNION ALL SELECT 'sys', 4, 4;
CREATE TEMP VIEW sys_all_objects AS SELECT name, rowid AS object_id, NULL AS principal_id, 1 AS schema_id, 0 AS parent_object_id,
  CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE 'TR' END AS type,
  CASE type WHEN 'table' THEN 'USER_TABLE' WHEN 'view' THEN 'VIEW' ELSE 'SQL_TRIGGER' END AS type_desc,
  0 AS is_ms_shipped FROM main.sqlite_master WHERE type IN ('table', 'view', 'trigger') AND name NOT LIKE 'sqlite%';
CREATE TEMP VIEW sys_filegroups AS SELECT 'PRIMARY' AS name, 1 AS data_space_id, 'FG' AS type, 1 AS is_default;
CREATE TEMP VIEW sys_objects AS SELECT * FROM sys_all_objects;
CREATE TEMP VIEW sys_tables AS SELECT * FROM sys_all_objects WHERE type = 'U';
CREATE TEMP VIEW sys_views AS SELECT * FROM sys_all_objects WHERE type = 'V';
CREATE TEMP VIEW sys_sql_modules AS SELECT rowid AS object_id, sql AS definition FROM main.sqlite_master WHERE type IN ('view', 'trigger');
CREATE TEMP VIEW sys_columns AS SELECT o.object_id, c.name, c.cid + 1 AS column_id, c.type AS type_name, 1 - c.""notnull"" AS is_nullable
  FROM sys_all_objects o JOIN pragma_table_info(o.name) c;
CREATE TEMP VIEW sys_indexes AS SELECT o.object_id, 'PK_' || o.name AS name, 1 AS index_id, 1 AS type, 'CLUSTERED' AS type_desc, 1 AS is_unique,
  1 AS is_primary_key, 0 AS is_hypothetical FROM sys_all_objects o JOIN pragma_table_info(o.name) c WHERE o.type = 'U' AND c.pk = 1 AND upper(c.type) = 'INTEGER'
  AND (SELECT count(*) FROM pragma_table_info(o.name) WHERE pk > 0) = 1 UNION ALL SELECT o.object_id, l.name, l.seq + 2, 2, 'NONCLUSTERED', l.""unique"",
  l.origin = 'pk', 0 FROM sys_all_objects o JOIN pragma_index_list(o.name) l WHERE o.type = 'U';
CREATE TEMP VIEW sys_index_columns AS SELECT o.object_id, 1 AS index_id, 1 AS index_column_id, c.cid + 1 AS column_id, 1 AS key_ordinal, 0 AS is_included_column
  FROM sys_all_objects o JOIN pragma_table_info(o.name) c WHERE o.type = 'U' AND c.pk = 1 AND upper(c.type) = 'INTEGER'
  AND (SELECT count(*) FROM pragma_table_info(o.name) WHERE pk > 0) = 1 UNION ALL SELECT o.object_id, l.seq + 2, i.seqno + 1, i.cid + 1, i.seqno + 1, 0
  FROM sys_all_objects o JOIN pragma_index_list(o.name) l JOIN pragma_index_info(l.name) i WHERE o.type = 'U';
CREATE TEMP VIEW sys_syscolumns AS SELECT object_id AS id, name, column_id AS colid FROM sys_columns;
CREATE TEMP VIEW sys_database_principals AS SELECT name, principal_id, type, type_desc, default_schema_name FROM (
  SELECT 'dbo' AS name, 1 AS principal_id, 'S' AS type, 'SQL_USER' AS type_desc, 'dbo' AS default_schema_name
  UNION ALL SELECT 'guest', 2, 'S', 'SQL_USER', 'guest' UNION ALL SELECT 'INFORMATION_SCHEMA', 3, 'S', 'SQL_USER', NULL
  UNION ALL SELECT 'sys', 4, 'S', 'SQL_USER', NULL UNION ALL SELECT 'public', 0, 'R', 'DATABASE_ROLE', NULL
  UNION ALL SELECT 'db_owner', 16384, 'R', 'DATABASE_ROLE', NULL UNION ALL SELECT 'db_ddladmin', 16387, 'R', 'DATABASE_ROLE', NULL
  UNION ALL SELECT name, 4 + rowid, 'S', 'SQL_USER', 'dbo' FROM srv.users WHERE db = (SELECT name FROM srv.databases WHERE database_id = {0}));
CREATE TEMP VIEW sys_dm_exec_query_stats AS SELECT plan_handle AS sql_handle, plan_handle, 0 AS statement_start_offset,
  -1 AS statement_end_offset, creation_time, last_execution_time, execution_count, total_worker_time, total_elapsed_time,
  total_logical_reads, total_physical_reads, total_logical_writes FROM srv.query_stats;
CREATE TEMP VIEW sys_dm_exec_sql_text AS SELECT plan_handle AS sql_handle, database_id AS dbid, text, 0 AS encrypted FROM srv.query_stats;
CREATE TEMP VIEW sys_dm_exec_query_plan AS SELECT plan_handle, database_id AS dbid, query_plan FROM srv.query_stats;
CREATE TEMP VIEW sys_dm_exec_plan_attributes AS SELECT plan_handle, 'dbid' AS attribute, database_id AS value, 1 AS is_cache_key FROM srv.query_stats;";

        private static string FHome;

        public static string Home
        {
            get
            {
                if (FHome == null)
                {
                    FHome = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_HOME");
                    if (string.IsNullOrEmpty(FHome))
                        FHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "sqlserver-standin");
                }
                return FHome;
            }
        }

        private static string ServerFile { get { return Path.Combine(Home, "server.db"); } }

        public static string DatabaseFile(string aName) { return Path.Combine(Home, aName.ToLowerInvariant() + ".db"); }

        /// <summary>Makes the folder, the server's data and master; a new server gets the login sa (sysadmin) with the password given.</summary>
        public static void Init(string aSaPassword)
        {
            Directory.CreateDirectory(Home);
            bool isNew = !File.Exists(ServerFile);
            if (isNew && string.IsNullOrEmpty(aSaPassword))
                throw new ArgumentException("A new server needs the password of its login sa.");
            using (SqliteConnection server = OpenServer())
            {
                Execute(server, C_Server);
                if (isNew)
                    Execute(server, "INSERT INTO logins(name, password, sysadmin, view_server_state) VALUES('sa', @p, 1, 1)", "@p", aSaPassword);
            }
            using (SqliteConnection master = new SqliteConnection("Data Source=" + DatabaseFile("master")))
                master.Open();
        }

        public static SqliteConnection OpenServer()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + ServerFile + ";Default Timeout=10");
            connection.Open();
            Execute(connection, "PRAGMA busy_timeout = 10000");
            return connection;
        }

        /// <summary>A connection to the database's file with the server's data attached as srv and the catalog views.</summary>
        public static SqliteConnection OpenDatabase(string aName)
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + DatabaseFile(aName) + ";Default Timeout=10");
            connection.Open();
            Execute(connection, "PRAGMA busy_timeout = 10000");
            Execute(connection, "ATTACH DATABASE @f AS srv", "@f", ServerFile);
            Execute(connection, string.Format(C_Views, DatabaseId(aName)));
            return connection;
        }

        public static void Execute(SqliteConnection aConnection, string aSql, params object[] aParameters)
        {
            Scalar(aConnection, aSql, aParameters);
        }

        public static object Scalar(SqliteConnection aConnection, string aSql, params object[] aParameters)
        {
            using (SqliteCommand command = new SqliteCommand(aSql, aConnection))
            {
                for (int i = 0; i + 1 < aParameters.Length; i += 2)
                    command.Parameters.Add(new SqliteParameter((string)aParameters[i], aParameters[i + 1] ?? DBNull.Value));
                object value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        private static object ServerScalar(string aSql, params object[] aParameters)
        {
            using (SqliteConnection server = OpenServer())
                return Scalar(server, aSql, aParameters);
        }

        /// <summary>The database's id, 0 when there is none of that name.</summary>
        public static int DatabaseId(string aName)
        {
            return Convert.ToInt32(ServerScalar("SELECT database_id FROM databases WHERE name = @n", "@n", aName) ?? 0);
        }

        /// <summary>The database's name as created, null when there is none of that name or id.</summary>
        public static string DatabaseName(object aNameOrId)
        {
            return (string)(aNameOrId is string
                ? ServerScalar("SELECT name FROM databases WHERE name = @n", "@n", aNameOrId)
                : ServerScalar("SELECT name FROM databases WHERE database_id = @n", "@n", aNameOrId));
        }

        /// <summary>The login with that name and password: its name as created, default database and rights; null when none.</summary>
        public static TLogin FindLogin(string aName, string aPassword)
        {
            using (SqliteConnection server = OpenServer())
            using (SqliteCommand command = new SqliteCommand("SELECT name, default_db, sysadmin, view_server_state FROM logins WHERE name = @n AND password = @p", server))
            {
                command.Parameters.Add(new SqliteParameter("@n", aName));
                command.Parameters.Add(new SqliteParameter("@p", aPassword));
                using (SqliteDataReader reader = command.ExecuteReader())
                    return reader.Read()
                        ? new TLogin { Name = reader.GetString(0), DefaultDatabase = reader.GetString(1), IsSysAdmin = reader.GetInt64(2) == 1, ViewServerState = reader.GetInt64(3) == 1 }
                        : null;
            }
        }

        /// <summary>The database user a login is in a database: dbo for a sysadmin, its mapped user, else guest in master; null when it has no access.</summary>
        public static string UserOf(TLogin aLogin, string aDatabase, out string aRoles)
        {
            aRoles = "";
            if (aLogin.IsSysAdmin)
            {
                aRoles = "db_owner";
                return "dbo";
            }
            using (SqliteConnection server = OpenServer())
            using (SqliteCommand command = new SqliteCommand("SELECT name, roles FROM users WHERE db = @d AND login = @l", server))
            {
                command.Parameters.Add(new SqliteParameter("@d", aDatabase));
                command.Parameters.Add(new SqliteParameter("@l", aLogin.Name));
                using (SqliteDataReader reader = command.ExecuteReader())
                    if (reader.Read())
                    {
                        aRoles = reader.GetString(1);
                        return reader.GetString(0);
                    }
            }
            return aDatabase.Equals("master", StringComparison.OrdinalIgnoreCase) ? "guest" : null;
        }

        /// <summary>Adds the statement's run to the plan cache of its database (one entry per database and text).</summary>
        public static void Record(int aDatabaseId, string aText, string aPlan, long aMicroseconds, long aReads, long aWrites)
        {
            using (SqliteConnection server = OpenServer())
                Execute(server, @"INSERT INTO query_stats(database_id, text, query_plan, execution_count, total_worker_time, total_elapsed_time,
  total_logical_reads, total_physical_reads, total_logical_writes, creation_time, last_execution_time)
  VALUES(@d, @t, @p, 1, @us, @us, @r, 0, @w, datetime('now'), datetime('now'))
  ON CONFLICT(database_id, text) DO UPDATE SET execution_count = execution_count + 1, total_worker_time = total_worker_time + @us,
  total_elapsed_time = total_elapsed_time + @us, total_logical_reads = total_logical_reads + @r, total_logical_writes = total_logical_writes + @w,
  query_plan = @p, last_execution_time = datetime('now')",
                    "@d", aDatabaseId, "@t", aText, "@p", aPlan, "@us", aMicroseconds, "@r", aReads, "@w", aWrites);
        }
    }

    internal sealed class TLogin
    {
        public string Name, DefaultDatabase;
        public bool IsSysAdmin, ViewServerState;
    }
}
