using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using Microsoft.Win32;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>
    /// The program's SQL Server connection layer. A profile string has the form
    /// "ConnectionProfile_user[,database]@server(WindowsAuth|SQLNative)"; saved profiles live in CONNPOOL.INI in the
    /// application data folder (sections headed by the profile string, the password kept with DPAPI when it is saved).
    /// Sessions are SqlConnections opened for a profile; parameters are kept in the registry's Preferences key.
    /// </summary>
    public static class TConnectionManager
    {
        public delegate void void_ConnectionProfile(ConnectionProfile aProfile);

        /// <summary>Raised, on the thread that opened it, the first time a session for a profile opens in this run.</summary>
        public static event void_ConnectionProfile OnConnected;

        /// <summary>Raised when a profile check finds a profile that does not connect, its ErrorMessage the reason: the
        /// callers of CheckConnProfile leave telling the user to the connection manager.</summary>
        public static event void_ConnectionProfile OnConnectFailed;

        public static bool HasBeenMigrated { get; set; }

        private const string C_Prefix = "ConnectionProfile_";
        private const string C_WindowsAuth = "WindowsAuth";
        private const string C_SQLNative = "SQLNative";
        private const string C_IniFile = "CONNPOOL.INI";
        /// <summary>Seconds a login may take (SqlClient's default); the tests shorten it.</summary>
        internal static int ConnectTimeout = 15;
        private const int C_EngineEditionAzure = 5;

        private const string C_VersionSQL = "SELECT CAST(@@VERSION AS nvarchar(4000)), CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128)), " +
            "CAST(SERVERPROPERTY('Edition') AS nvarchar(128)), CAST(SERVERPROPERTY('EngineEdition') AS int), CAST(@@LANGUAGE AS nvarchar(128))";
        private const string C_PrivilegeSQL = "SELECT ISNULL(IS_SRVROLEMEMBER(@ServerRole), 0), ISNULL(HAS_PERMS_BY_NAME(NULL, NULL, @ServerPermission), 0), " +
            "ISNULL(IS_MEMBER(@OwnerRole), 0), ISNULL(IS_MEMBER(@DDLAdminRole), 0), CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128)), " +
            "CAST(SERVERPROPERTY('EngineEdition') AS int)";

        private sealed class Stored
        {
            public bool Saved, SavePin, Connected;
            public string Pin = "", LastConnectionTime = "", Message = "";
        }

        private static readonly object FLock = new object();
        private static Dictionary<string, Stored> FProfiles;
        private static readonly Dictionary<int, SqlConnection> FSessions = new Dictionary<int, SqlConnection>();
        private static int FLastHandle;
        private static readonly Dictionary<string, string> FParameters = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> FModuleVersions = new Dictionary<string, string>();

        #region Profile strings

        /// <summary>Splits a profile string; false when the text is not one.</summary>
        internal static bool TryParse(string aProfile, out string aUser, out string aDatabase, out string aServer, out SQLSvrAuthMode aAuth)
        {
            aUser = aDatabase = aServer = "";
            aAuth = SQLSvrAuthMode.Integrated;
            if (aProfile == null || !aProfile.StartsWith(C_Prefix, StringComparison.OrdinalIgnoreCase) || !aProfile.EndsWith(")"))
                return false;
            // The user may hold '@' itself, so the server starts after the last one.
            int at = aProfile.LastIndexOf('@'), open = aProfile.LastIndexOf('(');
            if (at < C_Prefix.Length || open <= at + 1)
                return false;
            string auth = aProfile.Substring(open + 1, aProfile.Length - open - 2);
            if (auth.Equals(C_SQLNative, StringComparison.OrdinalIgnoreCase))
                aAuth = SQLSvrAuthMode.SQLAuth;
            else if (!auth.Equals(C_WindowsAuth, StringComparison.OrdinalIgnoreCase))
                return false;
            string login = aProfile.Substring(C_Prefix.Length, at - C_Prefix.Length);
            int comma = login.IndexOf(',');
            aUser = comma >= 0 ? login.Substring(0, comma) : login;
            aDatabase = comma >= 0 ? login.Substring(comma + 1) : "";
            aServer = aProfile.Substring(at + 1, open - at - 1);
            return true;
        }

        /// <summary>Builds the profile string; an integrated login without a name is the current Windows account.</summary>
        public static string BuildConnectProfileString(ConnectionProfile aProfile)
        {
            string user = aProfile.LoginName;
            if (string.IsNullOrEmpty(user) && aProfile.AuthMode == SQLSvrAuthMode.Integrated)
                user = WindowsIdentity.GetCurrent().Name;
            return C_Prefix + user + (string.IsNullOrEmpty(aProfile.ConnectToDatabase) ? "" : "," + aProfile.ConnectToDatabase) +
                "@" + aProfile.ServerName + "(" + (aProfile.AuthMode == SQLSvrAuthMode.Integrated ? C_WindowsAuth : C_SQLNative) + ")";
        }

        /// <summary>"user@server" for a profile string; any other text comes back as it is.</summary>
        public static string ReverseConnectionString(string aProfile)
        {
            string user, database, server;
            SQLSvrAuthMode auth;
            return TryParse(aProfile, out user, out database, out server, out auth) ? user + "@" + server : aProfile ?? "";
        }

        /// <summary>The server of a profile string; any other text comes back as it is.</summary>
        public static string ReverseConnectionServerNameString(string aProfile)
        {
            string user, database, server;
            SQLSvrAuthMode auth;
            return TryParse(aProfile, out user, out database, out server, out auth) ? server : aProfile ?? "";
        }

        /// <summary>The SqlClient connection string of a profile; the catalog, when given, replaces the login database.</summary>
        internal static SqlConnectionStringBuilder BuildConnectionString(string aProfile, string aCatalog, string aPassword)
        {
            string user, database, server;
            SQLSvrAuthMode auth;
            if (!TryParse(aProfile, out user, out database, out server, out auth))
                throw new ConnException("Not a connection profile: " + aProfile);
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.ConnectTimeout = ConnectTimeout;
            builder.IntegratedSecurity = auth == SQLSvrAuthMode.Integrated;
            if (auth == SQLSvrAuthMode.SQLAuth)
            {
                builder.UserID = user;
                builder.Password = aPassword ?? "";
            }
            string catalog = string.IsNullOrEmpty(aCatalog) ? database : aCatalog;
            if (!string.IsNullOrEmpty(catalog))
                builder.InitialCatalog = catalog;
            return builder;
        }

        #endregion

        #region Profile store

        private static string IniPath
        {
            get { return TBaseCommon.GetApplicationData() + C_IniFile; }
        }

        /// <summary>The profiles, read from CONNPOOL.INI on first use. Callers hold FLock.</summary>
        private static Dictionary<string, Stored> Profiles
        {
            get
            {
                if (FProfiles == null)
                {
                    FProfiles = new Dictionary<string, Stored>(StringComparer.OrdinalIgnoreCase);
                    if (File.Exists(IniPath))
                    {
                        Stored current = null;
                        foreach (string raw in File.ReadAllLines(IniPath))
                        {
                            string line = raw.Trim();
                            int eq = line.IndexOf('=');
                            if (line.StartsWith("[") && line.EndsWith("]"))
                                FProfiles[line.Substring(1, line.Length - 2)] = current = new Stored { Saved = true };
                            else if (current != null && eq > 0)
                                ReadIniValue(current, line.Substring(0, eq), line.Substring(eq + 1));
                        }
                    }
                }
                return FProfiles;
            }
        }

        private static void ReadIniValue(Stored aProfile, string aName, string aValue)
        {
            if (aName == "Password")
                aProfile.Pin = Unprotect(aValue);
            else if (aName == "Save Password")
                aProfile.SavePin = aValue.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
            else if (aName == "Last Connect")
                aProfile.LastConnectionTime = aValue;
        }

        private static void SaveProfiles()
        {
            StringBuilder ini = new StringBuilder();
            foreach (KeyValuePair<string, Stored> entry in Profiles.Where(p => p.Value.Saved))
            {
                string user, database, server;
                SQLSvrAuthMode auth;
                // What is no profile string can't be listed or removed, so it is not written.
                if (!TryParse(entry.Key, out user, out database, out server, out auth))
                    continue;
                ini.AppendLine("[" + entry.Key + "]")
                   .AppendLine("Password=" + (entry.Value.SavePin ? Protect(entry.Value.Pin) : ""))
                   .AppendLine("Save Password=" + (entry.Value.SavePin ? "TRUE" : "FALSE"))
                   .AppendLine("User Name=" + user)
                   .AppendLine("Database Server=" + server)
                   .AppendLine("Authentication=" + (auth == SQLSvrAuthMode.Integrated ? C_WindowsAuth : C_SQLNative))
                   .AppendLine("Last Connect=" + entry.Value.LastConnectionTime)
                   .AppendLine();
            }
            File.WriteAllText(IniPath, ini.ToString(), Encoding.Unicode);
        }

        private static string Protect(string aText)
        {
            return string.IsNullOrEmpty(aText) ? "" :
                Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(aText), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>A password this user's DPAPI cannot read (another user's or another machine's) counts as none.</summary>
        private static string Unprotect(string aText)
        {
            try
            {
                return string.IsNullOrEmpty(aText) ? "" :
                    Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(aText), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.ConnectionManager, ex);
                return "";
            }
        }

        /// <summary>The entry of a profile, made (unsaved) when there is none. Callers hold FLock.</summary>
        private static Stored Entry(string aProfile)
        {
            Stored stored;
            if (!Profiles.TryGetValue(aProfile, out stored))
                Profiles[aProfile] = stored = new Stored();
            return stored;
        }

        private static DataTable ProfileTable()
        {
            DataTable table = new DataTable("Profiles");
            foreach (string column in new[] { "Server", "User", "Authentication", "ConnectToDatabase", "LookupDisplay", "ProfileString", "LastConnectionTime", "Message" })
                table.Columns.Add(column, typeof(string));
            table.Columns.Add("SavePassword", typeof(bool));
            lock (FLock)
            {
                foreach (KeyValuePair<string, Stored> entry in Profiles.Where(p => p.Value.Saved))
                {
                    string user, database, server;
                    SQLSvrAuthMode auth;
                    if (TryParse(entry.Key, out user, out database, out server, out auth))
                        table.Rows.Add(server, user, auth.ToString(), database, user + "@" + server, entry.Key,
                            entry.Value.LastConnectionTime, entry.Value.Message, entry.Value.SavePin);
                }
            }
            return table;
        }

        /// <summary>The saved profiles, one row each.</summary>
        public static void RetrieveConnectionProfile(ref DataTable aTable)
        {
            aTable = ProfileTable();
        }

        /// <summary>
        /// Saves the profile with its password (written to CONNPOOL.INI only when SavePin) and returns the saved profiles;
        /// a profile string that names no server is refused with a ConnException.
        /// </summary>
        public static void ModifyConnection(ref ConnectionProfile aProfile, ref DataTable aTable)
        {
            string user, database, server;
            SQLSvrAuthMode auth;
            if (!TryParse(aProfile.ProfileString, out user, out database, out server, out auth))
                throw new ConnException("The profile names no server, so it is not saved.");
            lock (FLock)
            {
                Stored stored = Entry(aProfile.ProfileString);
                stored.Saved = true;
                stored.Pin = aProfile.Pin ?? "";
                stored.SavePin = aProfile.SavePin;
                SaveProfiles();
            }
            aTable = ProfileTable();
        }

        /// <summary>Drops a saved profile.</summary>
        public static void RemoveConnection(string aProfile)
        {
            lock (FLock)
            {
                Profiles.Remove(aProfile);
                SaveProfiles();
            }
        }

        /// <summary>Drops what was read from CONNPOOL.INI, so the file is read again (after a migration copied it).</summary>
        public static void ReloadConnectionProfile()
        {
            lock (FLock)
                FProfiles = null;
        }

        /// <summary>The password in force for the profile: the saved one or the one given in this run; "" when none.</summary>
        public static string GetPassword(string aProfile)
        {
            lock (FLock)
            {
                Stored stored;
                return aProfile != null && Profiles.TryGetValue(aProfile, out stored) ? stored.Pin : "";
            }
        }

        /// <summary>Records the version string a module saw on its connection.</summary>
        public static void AddModuleVersionPairToList(string aModule, string aVersion)
        {
            lock (FLock)
                FModuleVersions[aModule] = aVersion;
        }

        #endregion

        #region Sessions

        private static SqlConnection Open(string aProfile, string aCatalog, string aPassword)
        {
            SqlConnection connection = new SqlConnection(BuildConnectionString(aProfile, aCatalog, aPassword).ConnectionString);
            bool firstConnect;
            try
            {
                connection.Open();
            }
            catch (Exception ex)
            {
                connection.Dispose();
                string reason = Reason(ex);
                lock (FLock)
                {
                    Stored failed = Entry(aProfile);
                    failed.Connected = false;
                    failed.Message = reason;
                }
                TBaseLogMessage.SendException(LogCategory.ConnectionManager, ex);
                throw new ConnException(reason, ex);
            }
            lock (FLock)
            {
                Stored stored = Entry(aProfile);
                firstConnect = !stored.Connected;
                stored.Connected = true;
                stored.Message = "";
                stored.LastConnectionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (firstConnect && stored.Saved)
                    SaveProfiles();
                int handle = ++FLastHandle;
                FSessions[handle] = connection;
                connection.StateChange += (s, e) => { if (e.CurrentState == ConnectionState.Closed) lock (FLock) FSessions.Remove(handle); };
            }
            if (firstConnect && OnConnected != null)
            {
                ConnectionProfile profile = new ConnectionProfile { ProfileString = aProfile };
                TryParse(aProfile, out profile.LoginName, out profile.ConnectToDatabase, out profile.ServerName, out profile.AuthMode);
                OnConnected(profile);
            }
            return connection;
        }

        /// <summary>The server's messages of a failure, each once: Mono's SqlException.Message repeats them after its own text.</summary>
        private static string Reason(Exception aError)
        {
            SqlException sql = aError as SqlException;
            return sql == null || sql.Errors.Count == 0 ? aError.Message : string.Join(Environment.NewLine, sql.Errors.Cast<SqlError>().Select(e => e.Message));
        }

        /// <summary>An open session for the profile; throws ConnException when it cannot be opened.</summary>
        public static SqlConnection RequestSQLSvrSession(string aProfile)
        {
            return Open(aProfile, null, GetPassword(aProfile));
        }

        /// <summary>An open session for the profile in the given database; throws ConnException when it cannot be opened.</summary>
        public static SqlConnection RequestSQLSvrSession(string aProfile, string aInitialCatalog)
        {
            return Open(aProfile, aInitialCatalog, GetPassword(aProfile));
        }

        /// <summary>The open session with that handle; throws ConnException when there is none.</summary>
        public static SqlConnection FindConnectionByHandle(int aHandle)
        {
            SqlConnection connection;
            lock (FLock)
                if (FSessions.TryGetValue(aHandle, out connection))
                    return connection;
            throw new ConnException("No open session has the handle " + aHandle + ".");
        }

        /// <summary>True when a session opened for every profile given and none failed since.</summary>
        public static bool IsConnected(params string[] aProfiles)
        {
            lock (FLock)
            {
                Stored stored;
                return aProfiles.Length > 0 && aProfiles.All(p => p != null && Profiles.TryGetValue(p, out stored) && stored.Connected);
            }
        }

        /// <summary>True when every profile is connected or a session opens for it; a failure is logged.</summary>
        public static bool CheckConnProfile(params string[] aProfiles)
        {
            foreach (string profile in aProfiles)
            {
                if (IsConnected(profile))
                    continue;
                try
                {
                    RequestSQLSvrSession(profile).Dispose();
                }
                catch (ConnException ex)
                {
                    if (OnConnectFailed != null)
                        OnConnectFailed(new ConnectionProfile { ProfileString = profile, ErrorMessage = ex.Message });
                    return false;
                }
            }
            return true;
        }

        public static bool CheckConnProfile(string aProfile, string[] aOtherProfiles)
        {
            return CheckConnProfile(new[] { aProfile }.Concat(aOtherProfiles).ToArray());
        }

        /// <summary>0 when every profile connects, 1 when one does not (2, a cancelled check, needs a user to ask).</summary>
        public static int CheckConnProfileWithStatus(List<string> aProfiles)
        {
            return CheckConnProfile(aProfiles.ToArray()) ? 0 : 1;
        }

        /// <summary>
        /// Logs in with the password given on each profile; on success the password is kept for this run and the
        /// saved profiles come back as rows, else the profile's ErrorMessage says why and the result is -1.
        /// </summary>
        public static int CheckAndGetProfile(ref ConnectionProfile[] aProfiles, ref DataTable aTable)
        {
            foreach (ConnectionProfile profile in aProfiles)
            {
                try
                {
                    Open(profile.ProfileString, null, profile.Pin).Dispose();
                }
                catch (ConnException ex)
                {
                    profile.ErrorMessage = ex.Message;
                    return -1;
                }
                lock (FLock)
                    Entry(profile.ProfileString).Pin = profile.Pin ?? "";
            }
            aTable = ProfileTable();
            return 0;
        }

        /// <summary>
        /// Fills the login (from the profile string and the store) and what the server reports. 0 on success; -1 when
        /// the profile string is not one or the server cannot be read, with ErrorMessage telling why.
        /// </summary>
        public static int RequestLoginInfo(ref ConnectionProfile aProfile)
        {
            string profileString = aProfile.ProfileString;
            if (!TryParse(profileString, out aProfile.LoginName, out aProfile.ConnectToDatabase, out aProfile.ServerName, out aProfile.AuthMode))
            {
                aProfile.ErrorMessage = "Not a connection profile: " + profileString;
                return -1;
            }
            aProfile.LookupDisplay = ReverseConnectionString(profileString);
            aProfile.Pin = GetPassword(profileString);
            lock (FLock)
                aProfile.SavePin = Entry(profileString).SavePin;
            try
            {
                using (SqlConnection connection = RequestSQLSvrSession(profileString))
                using (SqlCommand command = new SqlCommand(C_VersionSQL, connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    aProfile.DBVersionStr = reader.GetString(0);
                    aProfile.DBVersionNumber = reader.GetString(1);
                    aProfile.DBEdition = DecodeEdition(reader.GetString(2));
                    aProfile.DBVersion = DecodeVersion(aProfile.DBVersionNumber, reader.GetInt32(3));
                    aProfile.DefLanguage = reader.GetString(4);
                }
            }
            catch (Exception ex)
            {
                aProfile.ErrorMessage = ex.Message;
                return -1;
            }
            aProfile.ErrorMessage = "";
            return 0;
        }

        /// <summary>
        /// The version from SERVERPROPERTY('ProductVersion') ("major.minor.build...") and the engine edition (5 is SQL
        /// Azure). Service-pack levels are not told apart: the callers' dialect switches know the release versions only.
        /// </summary>
        internal static DBVersions DecodeVersion(string aProductVersion, int aEngineEdition)
        {
            if (aEngineEdition == C_EngineEditionAzure)
                return DBVersions.SQLAzure;
            int[] part = (aProductVersion ?? "").Split('.').Select(s => { int n; return int.TryParse(s, out n) ? n : -1; }).Concat(new[] { 0 }).ToArray();
            switch (part[0])
            {
                case -1: return DBVersions.Unknown;
                case 8: return DBVersions.SQL2000;
                case 9: return DBVersions.SQL2005;
                case 10: return part[1] < 50 ? DBVersions.SQL2008 : DBVersions.SQL2008R2;
                case 11: return DBVersions.SQL2012;
                case 12: return DBVersions.SQL2014;
                case 13: return DBVersions.SQL2016;
                // Versions after 14 (2017) are served as the newest the program knows.
                default: return part[0] < 8 ? DBVersions.SQL7 : DBVersions.SQL2017;
            }
        }

        private static DBEditions DecodeEdition(string aEdition)
        {
            if (aEdition.IndexOf("Enterprise Edition") >= 0) return DBEditions.Enterprise;
            if (aEdition.IndexOf("Express Edition") >= 0) return DBEditions.Express;
            if (aEdition.IndexOf("SQL Azure") >= 0) return DBEditions.SQLAzure;
            if (aEdition.IndexOf("Standard Edition") >= 0) return DBEditions.Standard;
            return DBEditions.Unknown;
        }

        #endregion

        #region Privileges

        /// <summary>Reads the login's roles and permissions; false with the reason, and a null privilege, when it cannot.</summary>
        public static bool GetPrivilege(string aProfile, out string aErrorMessage, out ConnectionPrivilege? aPrivilege)
        {
            aErrorMessage = "";
            aPrivilege = null;
            try
            {
                using (SqlConnection connection = RequestSQLSvrSession(aProfile))
                using (SqlCommand command = new SqlCommand(C_PrivilegeSQL, connection))
                {
                    command.Parameters.AddWithValue("@ServerRole", "sysadmin");
                    command.Parameters.AddWithValue("@ServerPermission", "VIEW SERVER STATE");
                    command.Parameters.AddWithValue("@OwnerRole", "db_owner");
                    command.Parameters.AddWithValue("@DDLAdminRole", "db_ddladmin");
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        reader.Read();
                        ConnectionPrivilege privilege = new ConnectionPrivilege();
                        privilege.ServerRolePriv.IsSysAdmin = reader.GetInt32(0) == 1;
                        privilege.ServerRolePriv.HasPriv_ViewServerState = reader.GetInt32(1) == 1;
                        privilege.DatabaseRolePriv.IsDBOwner = reader.GetInt32(2) == 1;
                        privilege.DatabaseRolePriv.IsDBDDLAdmin = reader.GetInt32(3) == 1;
                        privilege.PrivAllModule.Version = DecodeVersion(reader.GetString(4), reader.GetInt32(5));
                        privilege.PrivRunResult.IsSQLAzure = reader.GetInt32(5) == C_EngineEditionAzure;
                        aPrivilege = privilege;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                aErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>The connection state a privilege stands for, as shown beside a profile.</summary>
        public static string CheckPrivilege(ConnectionPrivilege? aPrivilege)
        {
            if (!aPrivilege.HasValue)
                return "Not connected";
            if (aPrivilege.Value.PrivRunResult.IsSQLAzure)
                return "SQL Azure user";
            return aPrivilege.Value.ServerRolePriv.IsSysAdmin ? "Power user" : "Limited user";
        }

        #endregion

        #region Parameters

        /// <summary>The Preferences key of this product version, the one the preferences dialog keeps its settings in.</summary>
        private static RegistryKey FParameterKey;
        private static string FParameterKeyPath;

        /// <summary>
        /// The parameter key, kept open: under Mono, closing one handle of a key breaks every other open handle of
        /// it, and the preferences (TParaBase) keep this key open for the whole run.
        /// </summary>
        private static RegistryKey ParameterKey()
        {
            string path = ParameterKeyPath;
            if (FParameterKey == null || FParameterKeyPath != path)
            {
                FParameterKey = Registry.CurrentUser.CreateSubKey(path);
                FParameterKeyPath = path;
            }
            return FParameterKey;
        }

        private static string ParameterKeyPath
        {
            get
            {
                string version = TBaseCommon.GetTinyProductVersion();
                return @"Software\Quest Software\" + TBaseCommon.SQLOPTIMIZER + (version == "" ? "" : @"\" + version) + @"\Preferences";
            }
        }

        /// <summary>Stores a parameter under its key's name; booleans are kept as "T"/"F".</summary>
        public static void SetParameterValue(Enum aKey, string aValue)
        {
            lock (FParameters)
            {
                ParameterKey().SetValue(aKey.ToString(), aValue ?? "");
                FParameters[aKey.ToString()] = aValue ?? "";
            }
        }

        /// <summary>
        /// The values a first run starts from, for the parameters the program cannot start without (the fonts of the
        /// SQL text and the grids, which it builds from their name and size; the data directories, below; the workload
        /// charts' bar colours, 004's own starting ones: a colour never stored would read as 0, clear, hiding the bars;
        /// the database settings, as the Database Settings page's Reset To Default chooses them among its items).
        /// </summary>
        private static readonly Dictionary<string, string> FDefaults = new Dictionary<string, string>
        {
            { "SSCommonSQLTextFontName", "Courier New" }, { "SSCommonSQLTextFontSize", "10" },
            { "SSCommonAnsiNullOption", "SET ANSI_NULLS ON" }, { "SSCommonQuotedIdOption", "SET QUOTED_IDENTIFIER ON" },
            { "SSCommonAnsiPaddingOption", "SET ANSI_PADDING ON" }, { "SSCommonAnsiWarningsOption", "SET ANSI_WARNINGS ON" },
            { "SSCommonAnsiNullDfltOnOption", "SET ANSI_NULL_DFLT_ON ON" }, { "SSCommonCursorCloseOnCommitOption", "Use database default" },
            { "SSCommonDataGridFontName", "Tahoma" }, { "SSCommonDataGridFontSize", "8.25" },
            { "SSCommonChartSeriesColorStatisticsScope", System.Drawing.Color.FromArgb(128, 160, 216).ToArgb().ToString() },
            { "SSCommonChartSeriesColorStatisticsTotal", System.Drawing.Color.Silver.ToArgb().ToString() },
            { "SSCommonChartSeriesColorSQLSummaryScope", System.Drawing.Color.FromArgb(139, 216, 129).ToArgb().ToString() },
            { "SSCommonChartSeriesColorSQLSummaryTotal", System.Drawing.Color.Silver.ToArgb().ToString() },
        };

        private static readonly Dictionary<string, string> FDataFolders = new Dictionary<string, string>
        {
            { "SSCommonScanDataDirectory", "Scan SQL Data" }, { "SSCommonLabDataDirectory", "Optimize SQL Data" },
            { "SSCommonPGMgmtDataDirectory", "Manage Plan Guides Data" }, { "SSCommonUIADataDirectory", "Optimize Indexes Data" },
            { "SSCommonFindSQLDataDirectory", "Find SQL Data" },
        };

        /// <summary>The stored value, else its first-run value, else ""; read once and then kept until ReinitParam.</summary>
        public static string GetStrParameterValue(Enum aKey)
        {
            lock (FParameters)
            {
                string value;
                if (!FParameters.TryGetValue(aKey.ToString(), out value))
                {
                    string lDefault;
                    // The data directory starts as the product's application data folder, the place the program falls
                    // back to when none is set.
                    if (aKey.ToString() == "SSCommonApplicationDataDirectory")
                        lDefault = TBaseCommon.GetApplicationData();
                    // Each module's data directory starts as its folder in the application data folder, the folders
                    // that the preferences' data directory page gives them (TCommon's c_*_dir) and checks on OK; the
                    // first run makes them.
                    else if (FDataFolders.TryGetValue(aKey.ToString(), out lDefault))
                    {
                        lDefault = TBaseCommon.GetApplicationData() + lDefault + System.IO.Path.DirectorySeparatorChar;
                        if (ParameterKey().GetValue(aKey.ToString()) == null)
                            Directory.CreateDirectory(lDefault);
                    }
                    else if (!FDefaults.TryGetValue(aKey.ToString(), out lDefault))
                        lDefault = "";
                    value = Convert.ToString(ParameterKey().GetValue(aKey.ToString(), lDefault));
                    FParameters[aKey.ToString()] = value;
                }
                return value;
            }
        }

        /// <summary>The stored value as a number, 0 when there is none or it is not one.</summary>
        public static int GetIntParameterValue(Enum aKey)
        {
            int value;
            return int.TryParse(GetStrParameterValue(aKey), out value) ? value : 0;
        }

        public static bool GetBolParameterValue(Enum aKey)
        {
            return GetStrParameterValue(aKey) == "T";
        }

        /// <summary>Forgets the values read, so later reads see the registry as it is now (after a migration).</summary>
        public static void ReinitParam()
        {
            lock (FParameters)
                FParameters.Clear();
        }

        #endregion

        #region Licence

        /// <summary>
        /// Nothing in the program shows what a valid licence key is, so every key is refused and the licence state
        /// stays as it was.
        /// </summary>
        public static bool SetLicense(string aLicenseKey, string aSiteMessage, string aKeyType)
        {
            TBaseLogMessage.SendWarning(LogCategory.ConnectionManager, "Licence key refused (key type \"" + aKeyType + "\").");
            return false;
        }

        /// <summary>No licence has been accepted, so none is in force.</summary>
        public static void GetLicenseInfo(out LicenseInfo aLicenseInfo)
        {
            aLicenseInfo = new LicenseInfo { Version = ProductVersion.NoLicenseFile, Expired = true, DaysLeft = 0, BetaMessage = "" };
        }

        #endregion
    }
}
