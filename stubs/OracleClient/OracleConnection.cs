// Stand-in for the Oracle database server and its client, which can't be had here: System.Data.OracleClient's
// OracleConnection, run on SQLite through Mono.Data.Sqlite.
// A data source (a TNS alias or an EZConnect "host:port/service") names one database, the SQLite file
// <folder>/<data source, each character other than a letter, digit, '.', '-' or '_' made '_'>.db; the folder is the
// environment variable ORACLE_STANDIN_HOME, else "oracle-standin" in the user's application data folder.
// A database is made by OracleConnection.CreateDatabase(dataSource, user, password) (the file with the dictionary below
// and its first user); more users by the statement "CREATE USER name IDENTIFIED BY password" run through OracleCommand.
// Open refuses a data source without a file (ORA-12154) and a user name or password not in STANDIN_USERS (ORA-01017).
// The dictionary: STANDIN_USERS (user names upper case, passwords as given, creation time), ALL_USERS, DUAL, PRODUCT_COMPONENT_VERSION
// (one row, version 19.0.0.0.0), V$PARAMETER (NAME, VALUE; a new database's values of four optimizer parameters), ALL_INDEXES and ALL_IND_COLUMNS (the
// file's own indexes; SQLite has one schema, so its tables count as the session user's), and what Workload keeps
// (V$SQLAREA, AWR, DBA_TABLESPACES). Anything else Oracle holds is absent: a query on it fails with an OracleException
// carrying SQLite's message.
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : IDisposable
    {
        private const string C_Dictionary = @"
CREATE TABLE STANDIN_USERS(USERNAME TEXT PRIMARY KEY, PASSWORD TEXT, CREATED DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE VIEW ALL_USERS AS SELECT USERNAME, CREATED FROM STANDIN_USERS;
CREATE VIEW DUAL AS SELECT 'X' AS DUMMY;
CREATE TABLE PRODUCT_COMPONENT_VERSION(PRODUCT TEXT, VERSION TEXT, STATUS TEXT);
INSERT INTO PRODUCT_COMPONENT_VERSION VALUES('Oracle Database 19c Enterprise Edition', '19.0.0.0.0', 'Production');
CREATE TABLE ""V$PARAMETER""(NAME TEXT PRIMARY KEY, VALUE TEXT);
INSERT INTO ""V$PARAMETER"" VALUES('optimizer_mode', 'ALL_ROWS'), ('optimizer_index_cost_adj', '100'), ('optimizer_index_caching', '0'), ('db_file_multiblock_read_count', '128');
CREATE VIEW ALL_INDEXES AS SELECT SYS_CONTEXT('USERENV', 'SESSION_USER') AS OWNER, i.name AS INDEX_NAME, 'NORMAL' AS INDEX_TYPE,
  CASE i.""unique"" WHEN 1 THEN 'UNIQUE' ELSE 'NONUNIQUE' END AS UNIQUENESS, t.name AS TABLE_NAME, SYS_CONTEXT('USERENV', 'SESSION_USER') AS TABLE_OWNER
  FROM sqlite_master t JOIN pragma_index_list(t.name) i
  WHERE t.type = 'table' AND t.name NOT IN ('STANDIN_USERS', 'PRODUCT_COMPONENT_VERSION') AND t.name NOT LIKE 'V$%' AND t.name NOT LIKE 'DBA%';
CREATE VIEW ALL_IND_COLUMNS AS SELECT a.OWNER AS INDEX_OWNER, a.INDEX_NAME, a.TABLE_OWNER, a.TABLE_NAME, c.name AS COLUMN_NAME,
  c.seqno + 1 AS COLUMN_POSITION, CASE c.""desc"" WHEN 1 THEN 'DESC' ELSE 'ASC' END AS DESCEND
  FROM ALL_INDEXES a JOIN pragma_index_xinfo(a.INDEX_NAME) c WHERE c.key = 1 AND c.name IS NOT NULL;";

        static OracleConnection()
        {
            SqliteFunction.RegisterFunction(typeof(SysContextFunction));
        }

        public OracleConnection(string aConnectionString)
        {
            ConnectionString = aConnectionString;
        }

        public string ConnectionString { get; set; }

        internal SqliteConnection Sqlite { get; private set; }

        /// <summary>The session's user (upper case) while open.</summary>
        internal string User { get; private set; }

        /// <summary>The session's module and action (DBMS_APPLICATION_INFO), kept in V$SQLAREA with the statements it parses.</summary>
        internal string Module, Action;

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        /// <summary>The SQLite file that holds the data source's database.</summary>
        public static string DatabaseFile(string aDataSource)
        {
            string folder = Environment.GetEnvironmentVariable("ORACLE_STANDIN_HOME");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "oracle-standin");
            return Path.Combine(folder, Regex.Replace(aDataSource ?? "", "[^A-Za-z0-9._-]", "_") + ".db");
        }

        /// <summary>Makes the data source's database with its dictionary and a first user; fails when it exists.</summary>
        public static void CreateDatabase(string aDataSource, string aUser, string aPassword)
        {
            string file = DatabaseFile(aDataSource);
            if (string.IsNullOrEmpty(aDataSource) || File.Exists(file))
                throw new IOException("The database already exists or has no name: " + file);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (SqliteConnection sqlite = new SqliteConnection("Data Source=" + file))
            {
                sqlite.Open();
                using (SqliteCommand command = new SqliteCommand(C_Dictionary, sqlite))
                    command.ExecuteNonQuery();
                AddUser(sqlite, aUser, aPassword);
            }
        }

        internal static void AddUser(SqliteConnection aSqlite, string aUser, string aPassword)
        {
            using (SqliteCommand command = new SqliteCommand("INSERT INTO STANDIN_USERS(USERNAME, PASSWORD) VALUES(:u, :p)", aSqlite))
            {
                command.Parameters.Add(new SqliteParameter(":u", aUser.ToUpperInvariant()));
                command.Parameters.Add(new SqliteParameter(":p", aPassword));
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw new OracleException("ORA-01920: user name '" + aUser.ToUpperInvariant() + "' conflicts with another user or role name", e);
                }
            }
        }

        public void Open()
        {
            OracleConnectionStringBuilder builder = new OracleConnectionStringBuilder(ConnectionString);
            string file = DatabaseFile(builder.DataSource);
            if (builder.DataSource == "" || !File.Exists(file))
                throw new OracleException("ORA-12154: TNS:could not resolve the connect identifier specified");
            SqliteConnection sqlite = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
            try
            {
                sqlite.Open();
                using (SqliteCommand command = new SqliteCommand("SELECT PASSWORD FROM STANDIN_USERS WHERE USERNAME = :u", sqlite))
                {
                    command.Parameters.Add(new SqliteParameter(":u", builder.UserID.ToUpperInvariant()));
                    if (!Equals(command.ExecuteScalar(), builder.Password))
                        throw new OracleException("ORA-01017: invalid username/password; logon denied");
                }
                using (SqliteCommand command = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE name = 'DBA_TABLESPACES'", sqlite))
                    if (Convert.ToInt64(command.ExecuteScalar()) == 0)
                        using (SqliteCommand objects = new SqliteCommand(Workload.C_Objects, sqlite))
                            objects.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                sqlite.Dispose();
                throw e as OracleException ?? new OracleException(e.Message, e);
            }
            Sqlite = sqlite;
            User = builder.UserID.ToUpperInvariant();
            Module = AppDomain.CurrentDomain.FriendlyName;
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Dispose();
            Sqlite = null;
            User = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
