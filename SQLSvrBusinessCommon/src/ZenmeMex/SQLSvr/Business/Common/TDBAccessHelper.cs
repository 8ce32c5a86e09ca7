/*
 * Gives the rest of the program one object per SQL Server connection profile that reads server
 * facts, lists databases, types, schemas, users and objects, and runs statements built by a
 * version-specific SQL builder. Facts such as version, edition, language and the current database,
 * schema and user are fetched lazily by property getters and kept in fields until ProfileString
 * changes. Most query methods follow one path: RequestConnection gets a session from
 * TConnectionManager and, unless a shared handle is set, InitConnection applies ANSI_NULLS and
 * QUOTED_IDENTIFIER. SQLText then supplies the statement text, one of the Execute helpers runs it,
 * and a finally block closes the session unless it is shared. Static helpers escape quotes and
 * brackets for names placed in SQL text and map object type codes.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.Business.Common
{
    /// <summary>
    /// Wraps one SQL Server profile: caches server version, language, current database/schema/user,
    /// the database list and the type list, and hands out prepared connections. When ConnHandle is
    /// set (not -1) every request returns that one shared connection, and methods here never close
    /// it.
    /// </summary>
    public class TDBAccessHelper : IDisposable
    {
        /// <summary>
        /// Seconds set as CommandTimeout on most commands built here; the transaction statements
        /// use 0 instead, and the Azure temp-table reader sets none.
        /// </summary>
        public const int COMMAND_TIMEOUT = 60;        

        /// <summary>
        /// GetLangVersion keeps the version text up to the first occurrence of this delimiter and
        /// then puts the delimiter back before the numeric version.
        /// </summary>
        private const string C_Version_Delimiter = " - ";
        private const string C_Version_Dot = ".";

        /// <summary>
        /// SQLSvrUnknow serves as the not-loaded marker: SQLSvrVersion and
        /// SQLSvrMajorVersionforDisplay call GetLangVersion while the field still holds it, and
        /// SQLText picks its builder from the loaded value.
        /// </summary>
        private DBVersions FDBVersion;
        /// <summary>
        /// InitVariables does not reset this field, and CopyData does not copy it; SQLSvrEditions
        /// reloads only while it equals DBEditions.Unknown.
        /// </summary>
        private DBEditions FDBEditons;
        /// <summary>
        /// Stays empty until a login request returns a non-empty version string.
        /// </summary>
        private string FSQLSvrMajorVersionforDisplay;
        /// <summary>
        /// For this field and the next five, an empty string means not yet loaded, and the matching
        /// getter queries the server while the value is empty.
        /// </summary>
        private string FCurrentSchema;
        private string FCurrentDatabase;
        /// <summary>
        /// Set only by InitCurrentDBSchameUser; TryToSetUser skips ChangeDatabase when the
        /// requested database equals this value.
        /// </summary>
        private string FDefaultDatabase;
        private string FCurrentUser;
        /// <summary>
        /// Holds the user the session starts as; SetUser runs no switch when asked for this user,
        /// and InitCurrentSchameUser replaces it after a change of database.
        /// </summary>
        private string FDefaultUser;
        private string FLanguage;
        /// <summary>
        /// A null value means not loaded. GetDatabases builds it, and the Databases property,
        /// GetUsers and GetSchemas trigger that load on demand. The list is locked while it is
        /// filled or cleared.
        /// </summary>
        protected List<TDatabase> FDatabases;
        /// <summary>
        /// A null value means not loaded; GetTypes fills it on first call and afterwards hands out
        /// clones of its entries.
        /// </summary>
        private List<TDBType> FDatabaseTypes;
        /// <summary>
        /// The profile text passed to TConnectionManager for every session request and login-info
        /// request.
        /// </summary>
        private string FConnProfileStr;
        /// <summary>
        /// A value of -1 means each request gets its own session; any other value names one
        /// connection that TConnectionManager returns for every request, and that connection is
        /// left open.
        /// </summary>
        private int FConnHandle = -1;
        /// <summary>
        /// Cached SQL builder; the SQLText getter replaces it when the server version it was built
        /// for differs from the current one.
        /// </summary>
        private SQLLib FSQLText;
        /// <summary>
        /// Guards GetLangVersion against reentry and makes InitConnection skip its setup while the
        /// login request is running.
        /// </summary>
        private bool FGettingVersion;

        /// <summary>
        /// Returns every cache to its not-loaded value and drops the shared handle. It does not
        /// touch the edition, the SQL builder or the reentry flag. The lists are set to null here
        /// without being cleared; the ProfileString setter clears them first.
        /// </summary>
        private void InitVariables()            
        {            
            FDBVersion = DBVersions.SQLSvrUnknow;
            FSQLSvrMajorVersionforDisplay = "";
            FCurrentSchema = "";
            FCurrentUser = "";
            FDefaultUser = "";
            FDefaultDatabase = "";
            FCurrentDatabase = "";
            FDatabases = null;
            FDatabaseTypes = null;
            FLanguage = "";
            FConnProfileStr = "";
            FConnHandle = -1;
            FConnectToDatabase = "";
        }

        /// <summary>
        /// Fills language, version, edition and display version from a single login request made
        /// with the current profile string; each lazy getter for these values calls it while its
        /// own field is still unloaded.
        /// </summary>
        private void GetLangVersion()
        {
            // The flag blocks reentry from InitConnection during the login request; the finally
            // clears it even if the request throws, so a later call can retry.
            if (!FGettingVersion)            
            {
                FGettingVersion = true;
                try
                {
                    // A fresh ConnectionProfile carries only the profile string in;
                    // RequestLoginInfo takes it by ref and fills in the login details read below.
                    ConnectionProfile profile = new ConnectionProfile();
                    profile.ProfileString = ProfileString;
                    TConnectionManager.RequestLoginInfo(ref profile);
                    // All three fields are replaced together, so language, version and edition
                    // always come from the same login request.
                    FLanguage = profile.DefLanguage;
                    FDBVersion = profile.DBVersion;
                    FDBEditons = profile.DBEdition;
                    // SQL Azure currently does not support the ActiveVersion functions that return the respective version strings: 
                    // even though SERVERPROPERTY("ProductVersion") does return a valid value
                    if (!String.IsNullOrEmpty(profile.DBVersionStr))
                    {
                        // Keeps the text before the first " - " and appends the numeric version,
                        // e.g. "Microsoft SQL Server 2008 - Express" with number "10.0.1600" gives
                        // "Microsoft SQL Server 2008 - 10.0.1600". If the delimiter is absent
                        // IndexOf returns -1 and Substring throws.
                        FSQLSvrMajorVersionforDisplay = profile.DBVersionStr.Substring(0, profile.DBVersionStr.IndexOf(C_Version_Delimiter)) +
                                C_Version_Delimiter + profile.DBVersionNumber;
                    }
                }
                finally
                {
                    FGettingVersion = false;
                }
            }            
        }

        private DBEditions DecodeVersionCategory(string aEditionStr)
        {
            if (aEditionStr.IndexOf(DBEDITONENTERPRISE) >= 0)
                return DBEditions.Enterprise; 
            if (aEditionStr.IndexOf(DBEDITONEXPRESS) >= 0)
                return DBEditions.Express;
            if (aEditionStr.IndexOf(DBEDITONSQLAZURE) >= 0)
                return DBEditions.SQLAzure;
            if (aEditionStr.IndexOf(DBEDITONSTANDARD) >= 0)
                return DBEditions.Standard;
            return DBEditions.Unknown;
        }

        /// <summary>
        /// Reads the current database, schema and user with one query and stores the database and
        /// user a second time as the defaults. The CurrentSchema, CurrentUser and CurrentDatabase
        /// getters call it whenever their field is empty, so reading any one of them refreshes all
        /// five fields.
        /// </summary>
        private void InitCurrentDBSchameUser()
        {
            // The session is requested without a catalog, so the database read back is whichever
            // one the profile's session starts in.
            SqlConnection vSqlConn = RequestConnection();
            try
            {
                // Column 0 is the database, 1 the schema (NULL falls back to "guest"), 2 the user.
                // If no row comes back the fields stay "" and the lazy getters will query again
                // next time.
                using (SqlDataReader VReader = ExecuteReader(vSqlConn, SQLText.CurrentDBSchameUserSQL, null))
                {
                    if (VReader.Read())
                    {
                        FCurrentDatabase = VReader.GetString(0);
                        FDefaultDatabase = VReader.GetString(0);
                        // A NULL in the schema column makes the schema read as guest.
                        FCurrentSchema = VReader.IsDBNull(1) ? "guest" : VReader.GetString(1);
                        FDefaultUser = VReader.GetString(2);
                        FCurrentUser = VReader.GetString(2);
                    }
                }
            }
            finally
            {
                // A shared connection is left open for its other users; a private one is closed
                // even when the query throws.
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }

        /// <summary>
        /// The CurrentDatabase setter calls this after storing the new name. It also overwrites
        /// FDefaultUser, so later SetUser calls compare against the user of the new database and
        /// not the login's first one.
        /// </summary>
        private void InitCurrentSchameUser()
        {
            // Opens the session on the newly set database so that the schema and user are read for
            // that database; the database field itself is left as the caller set it.
            SqlConnection vSqlConn = RequestConnection(FCurrentDatabase);
            try
            {
                using (SqlDataReader VReader = ExecuteReader(vSqlConn, SQLText.CurrentDBSchameUserSQL, null))
                {
                    if (VReader.Read())
                    {
                        FCurrentSchema = VReader.IsDBNull(1) ? "guest" : VReader.GetString(1);
                        FDefaultUser = VReader.GetString(2);
                        FCurrentUser = VReader.GetString(2);                    
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            } 
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name with ==. Returns null when the list is not
        /// loaded or holds no such name; with duplicate names the first match wins.
        /// </summary>
        private TDatabase GetDatabaseByName(string aName)
        {
            TDatabase VResult = null;
            if (FDatabases != null)
            {                
                foreach (TDatabase d in FDatabases)
                {
                    if (d.Name == aName)
                    {
                        VResult = d;
                        break;
                    }
                }
            }
            return VResult;
        }

        /// <summary>
        /// Reads the ANSI_NULLS setting of the database the given connection is on, using that same
        /// connection. InitConnection calls it while preparing a session, so the connection is not
        /// closed here; the caller owns it.
        /// </summary>
        private bool IsAnsiNulls(SqlConnection aConnection)
        {
            // The quote-escaped name goes both into the SQL text builder and into parameter @a;
            // which of the two the generated statement uses is decided by SQLText.
            string vSQLText = SQLText.GetAnsiNulls(QuotationString(aConnection.Database));
            SqlParameter sqlParameter = CreateSqlParameter("@a", QuotationString(aConnection.Database), SqlDbType.NVarChar) ;
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                    "Execute in TDBAccessHelper.IsAnsiNulls, the SQL: " + Environment.NewLine + vSQLText);
            using (SqlCommand VSqlComm = new SqlCommand(vSQLText, aConnection))
            {
                VSqlComm.CommandTimeout = COMMAND_TIMEOUT;
                VSqlComm.Parameters.Add(sqlParameter);
                // ExecuteScalar returns null when there is no row, and ToString then throws; any
                // value other than the text "TRUE" reads as off.
                if (VSqlComm.ExecuteScalar().ToString().ToUpper() == "TRUE")
                    return true;
            }       
            return false;
        }

        /// <summary>
        /// Same check for a named database on its own session. Getting that session may already run
        /// the private overload inside InitConnection when the local ANSI_NULLS option is neither
        /// forced on nor forced off.
        /// </summary>
        public bool IsAnsiNulls(string aDatabaseName)
        {
            string vSQLText = SQLText.GetAnsiNulls(QuotationString(aDatabaseName));
            SqlParameter sqlParameter = CreateSqlParameter("@a", QuotationString(aDatabaseName), SqlDbType.NVarChar);
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                   "Execute in TDBAccessHelper.IsAnsiNulls, the SQL: " + Environment.NewLine + vSQLText);
            // Unless shared, this connection is closed here, unlike the private overload's
            // caller-owned connection.
            SqlConnection aConnection = RequestConnection();
            try
            {
                using (SqlCommand VSqlComm = new SqlCommand(vSQLText, aConnection))
                {
                    VSqlComm.CommandTimeout = COMMAND_TIMEOUT;
                    VSqlComm.Parameters.Add(sqlParameter);
                    // The setting counts as on only when the scalar's text, upper-cased, is TRUE;
                    // for example "True" and "true" both qualify, while 1 or "ON" read as off.
                    if (VSqlComm.ExecuteScalar().ToString().ToUpper() == "TRUE")
                        return true;
                }
            }
            finally
            {
                if (!SharedConnection)
                    aConnection.Close();
            }
            return false;
        }

        /// <summary>
        /// Same pattern as the public IsAnsiNulls, for the ANSI_PADDING setting of the named
        /// database.
        /// </summary>
        public bool IsAnsiPandding(string aDatabaseName)
        {
            string vSQLText = SQLText.GetAnsiPadding(QuotationString(aDatabaseName));
            SqlParameter sqlParameter = CreateSqlParameter("@a", QuotationString(aDatabaseName), SqlDbType.NVarChar);
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                   "Execute in TDBAccessHelper.IsAnsiPandding, the SQL: " + Environment.NewLine + vSQLText);
            SqlConnection aConnection = RequestConnection();
            try
            {
                using (SqlCommand VSqlComm = new SqlCommand(vSQLText, aConnection))
                {
                    VSqlComm.CommandTimeout = COMMAND_TIMEOUT;
                    VSqlComm.Parameters.Add(sqlParameter);
                    if (VSqlComm.ExecuteScalar().ToString().ToUpper() == "TRUE")
                        return true;
                }
            }
            finally
            {
                if (!SharedConnection)
                    aConnection.Close();
            }
            return false;
        }

        /// <summary>
        /// Any failure, whether building the SQL, getting a connection or executing, comes back as
        /// false with the exception's message in aErrorMessage. True means only that
        /// ExecuteNonQuery finished without an error; the number of affected rows is not checked.
        /// </summary>
        public bool DropPlanGuide(string aPlanGuideName, out string aErrorMessage)
        {
            bool VResult = false;
            aErrorMessage = String.Empty;
            try
            {
                // The name is quote-escaped first and bracketed second, so a]b'c becomes
                // [a]]b''c]; the same text is also bound as @a.
                string vSQLText = SQLText.GetDropPlanGuide(QuotationAndBracketString(aPlanGuideName));
                SqlParameter sqlParameter = CreateSqlParameter("@a", QuotationAndBracketString(aPlanGuideName), SqlDbType.NVarChar);
                TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                    "Execute in TDBAccessHelper.DropPlanGuide, the SQL: " + Environment.NewLine + vSQLText);
                SqlConnection vSqlConn = RequestConnection();
                try
                {
                    using (SqlCommand VSqlComm = new SqlCommand(vSQLText, vSqlConn))
                    {
                        VSqlComm.CommandTimeout = COMMAND_TIMEOUT;
                        VSqlComm.Parameters.Add(sqlParameter);
                        VSqlComm.ExecuteNonQuery();
                    }
                }
                finally
                {
                    if (!SharedConnection)
                        vSqlConn.Close();
                }
                VResult = true;
            }
            catch (Exception e)
            {
                aErrorMessage = e.Message;
                VResult = false;
            }
            return VResult;
        }

        public String GetSinglePlanGuideName(String aQueryText, out bool isEnable)
        {
            String vSQLText = SQLText.GetSingleSQLPlanGuideName(aQueryText);
            List<SqlParameter> paraList = new List<SqlParameter>();
            paraList.Add(CreateSqlParameter("@a", aQueryText, SqlDbType.NVarChar));
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                   "Execute in TDBAccessHelper.GetSinglePlanGuideName, the SQL: " + Environment.NewLine + vSQLText);
            SqlConnection vSqlConn = RequestConnection();
            String vPlanGuideName = null;
            Boolean isEnableTmp = false;
            try
            {
                using (SqlDataReader reader = ExecuteReader(vSqlConn, vSQLText, paraList))
                {
                    if (reader.Read())
                    {
                        // Only the first row is read; further matches are ignored.
                        vPlanGuideName = reader.GetString(0);
                        // Column 1 is a disabled flag, so enabled is its negation. With no matching
                        // row the name is null and enabled is false.
                        isEnableTmp = !reader.GetBoolean(1);
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
            isEnable = isEnableTmp;
            return vPlanGuideName;
        }

        public String GetBatchPlanGuideName(String aQueryText, String aScopeBatch, out bool isEnalbe)
        {
            String vSQLText = SQLText.GetBatchPlanGuideName(aQueryText, aScopeBatch);
            List<SqlParameter> paraList = new List<SqlParameter>();
            paraList.Add(CreateSqlParameter("@a", aQueryText, SqlDbType.NVarChar));
            paraList.Add(CreateSqlParameter("@b", aScopeBatch, SqlDbType.NVarChar));
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                   "Execute in TDBAccessHelper.GetBatchPlanGuideName, the SQL: " + Environment.NewLine + vSQLText);
            SqlConnection vSqlConn = RequestConnection();
            String vPlanGuideName = null;
            Boolean isEnableTmp = false;
            try
            {
                using (SqlDataReader reader = ExecuteReader(vSqlConn, vSQLText, paraList))
                {
                    if (reader.Read())
                    {
                        vPlanGuideName = reader.GetString(0);
                        isEnableTmp = !reader.GetBoolean(1);
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
            isEnalbe = isEnableTmp;
            return vPlanGuideName;
        }

        public String GetObjectPlanGuideName(String aObjectName, String aQueryText, out bool isEnable)
        {
            String vSQLText = SQLText.GetObjectPlanGuideName(aObjectName, aQueryText);
            List<SqlParameter> paraList = new List<SqlParameter>();
            paraList.Add(CreateSqlParameter("@a", aObjectName, SqlDbType.NVarChar));
            paraList.Add(CreateSqlParameter("@b", aQueryText, SqlDbType.NVarChar));
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                   "Execute in TDBAccessHelper.GetBatchPlanGuideName, the SQL: " + Environment.NewLine + vSQLText);
            SqlConnection vSqlConn = RequestConnection();
            String vPlanGuideName = null;
            Boolean isEnableTmp = false;
            try
            {
                using (SqlDataReader reader = ExecuteReader(vSqlConn, vSQLText, paraList))
                {
                    if (reader.Read())
                    {
                        vPlanGuideName = reader.GetString(0);
                        isEnableTmp = !reader.GetBoolean(1);
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
            isEnable = isEnableTmp;
            return vPlanGuideName;
        }

        /// <summary>
        /// Reads QUOTED_IDENTIFIER for the connection's current database on that same open
        /// connection, which stays open because the caller owns it; InitConnection uses the result
        /// when the local option is not forced.
        /// </summary>
        private bool IsQuotedIdentifier(SqlConnection aConnection)
        {
            string vSQLText = SQLText.GetQuotedIdentifier(QuotationString(aConnection.Database));
            SqlParameter sqlParameter = CreateSqlParameter("@a", QuotationString(aConnection.Database), SqlDbType.NVarChar);
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                   "Execute in TDBAccessHelper.IsQuotedIdentifier, the SQL: " + Environment.NewLine + vSQLText);
            using (SqlCommand VSqlComm = new SqlCommand(vSQLText, aConnection))
            {
                VSqlComm.CommandTimeout = COMMAND_TIMEOUT;
                VSqlComm.Parameters.Add(sqlParameter);
                // As in the ANSI checks, only a scalar whose upper-cased text is TRUE counts as
                // on.
                if (VSqlComm.ExecuteScalar().ToString().ToUpper() == "TRUE")
                    return true;
            }
            return false;
        }

        private void SetUser(SqlConnection aConnection, string aUser)
        {
            // An empty user or the login's own default user needs no switch, so nothing runs.
            if ((aUser != "") && (aUser != FDefaultUser))
            {
                string vSQLText = SQLText.SetUser(aUser);
                SqlParameter sqlParameter = CreateSqlParameter("@a", aUser, SqlDbType.NVarChar);
                TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                       "Execute in TDBAccessHelper.SetUser, the SQL: " + Environment.NewLine + vSQLText);
                using (SqlCommand VSqlComm = new SqlCommand(vSQLText, aConnection))
                {
                    VSqlComm.CommandTimeout = COMMAND_TIMEOUT;
                    VSqlComm.Parameters.Add(sqlParameter);
                    VSqlComm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Prepares each newly requested private session; RequestConnection calls it, while a
        /// shared connection comes back without it. When the settings are read from the database,
        /// two extra queries run on this connection before the two SET statements.
        /// </summary>
        private void InitConnection(SqlConnection aConnection)
        {
            // GetLangVersion ... in some cases after SQLPoolManager.RequestSQLSvrDBConn gettings called
            // and therefore call itself to get version -> stackoverflow needed to exit out of loop for this case (S50739)
            if (FGettingVersion)   
                return;

            // The local setting forces ANSI_NULLS and QUOTED_IDENTIFIER on or off; any other value
            // reads the target database's own setting. Both are then applied to the session before
            // it is handed out.
            try
            {
                // verify and if needed set ANSI_NULLS:
                bool isAnsiNull;
                /*
                 * local setting
                 */
                if (TParaComm.TParaDBSetting.Instance.AnsiNullOption.Value == rcCommon.Para_Value_SetAnsiNullOn)
                {
                    // When the option is forced, no database query runs for this setting.
                    isAnsiNull = true;
                }
                else if (TParaComm.TParaDBSetting.Instance.AnsiNullOption.Value == rcCommon.Para_Value_SetAnsiNullOff)
                {
                    isAnsiNull = false;
                }
                else
                {
                    isAnsiNull = IsAnsiNulls(aConnection);
                }
                
                // verify and if needed set QUOTED_IDENTIFIER:
                bool isQuotedId;
                if (TParaComm.TParaDBSetting.Instance.QuotedIdOption.Value == rcCommon.Para_Value_SetQuotedIdentifierOn)
                {
                    isQuotedId = true;
                }
                else if (TParaComm.TParaDBSetting.Instance.QuotedIdOption.Value == rcCommon.Para_Value_SetQuotedIdentifierOff)
                {
                    isQuotedId = false;
                }
                else
                {
                    isQuotedId = IsQuotedIdentifier(aConnection);
                }
                // The SET statements run only after both values are known, so a failure while
                // reading either setting leaves the session unchanged. The statements go through
                // ExecuteNonQuery, which opens the connection if needed.
                ExecuteNonQuery(aConnection, SQLText.SetAnsiNulls(isAnsiNull), null);
                ExecuteNonQuery(aConnection, SQLText.SetQuotedIdentifier(isQuotedId), null);
            }
            catch(Exception aError)
            {
                // Every failure is wrapped in one exception type, with the cause kept as
                // InnerException.
                throw new Exception("Error occurs during Init Connection from database.", aError);
            }
        }
        #region ConstantsAndTypes
        /// <summary>
        /// Substrings searched for in an edition text, matched in the order Enterprise, Express,
        /// Azure, Standard; the first hit decides the edition.
        /// </summary>
        private const string DBEDITONEXPRESS = "Express Edition";
        private const string DBEDITONSQLAZURE = "SQL Azure";
        private const string DBEDITONSTANDARD = "Standard Edition";
        private const string DBEDITONENTERPRISE = "Enterprise Edition";
       
        #endregion
        #region ReadOnlyPropertyDefinitions
        
        /// <summary>
        /// Returns the cached list object itself, so a derived class that changes it changes what
        /// later lookups see.
        /// </summary>
        protected List<TDatabase> Databases
        {
            get
            {
                // Loads the list on first use; GetDatabases fills FDatabases as a side effect.
                if (FDatabases == null)
                    GetDatabases();
                return FDatabases;
            }
        }

        /// <summary>
        /// The first access reads SQLSvrVersion, which may run the login request. Each case
        /// compares the cached builder's ServerVersion with the current one, so versions 110 and
        /// 120 both use SQLLib2K8 but each gets its own instance after a change from one to the
        /// other.
        /// </summary>
        public SQLLib SQLText
        {
            get
            {
                // Picks the SQL dialect class for the server version and rebuilds it only when the
                // version changes. For any version not listed, FSQLText is left as it is, which is
                // null on a fresh helper.
                switch (SQLSvrVersion)
                {                    
                    case DBVersions.SQLSvrVer80:
                    case DBVersions.SQLSvrVer90:
                        if (FSQLText == null || FSQLText.ServerVersion != this.SQLSvrVersion)
                            FSQLText = new SQLLib(SQLSvrVersion);
                        break;
                    case DBVersions.SQLSvrVer100:
                    case DBVersions.SQLSvrVer105:
                        if (FSQLText == null || FSQLText.ServerVersion != this.SQLSvrVersion)
                            FSQLText = new SQLLib2K5(SQLSvrVersion);
                        break;
                    case DBVersions.SQLSvrVerAzure:
                        if (FSQLText == null || FSQLText.ServerVersion != this.SQLSvrVersion)
                            FSQLText = new SQLLibAzure(SQLSvrVersion);
                        break;
                    case DBVersions.SQLSvrVer110:
                    case DBVersions.SQLSvrVer120:
                    case DBVersions.SQLSvrVer130:
                        if (FSQLText == null || FSQLText.ServerVersion != this.SQLSvrVersion)
                            FSQLText = new SQLLib2K8(SQLSvrVersion);
                        break;
                    case DBVersions.SQLSvrVer140:
                        if (FSQLText == null || FSQLText.ServerVersion != this.SQLSvrVersion)
                            FSQLText = new SQLLib2k12(SQLSvrVersion);
                        break;
                }
                return FSQLText;
            }
        }

        /// <summary>
        /// Any value other than -1 makes SharedConnection true: RequestConnection then returns
        /// TConnectionManager's connection for this handle, and the methods here stop closing it.
        /// Assigning a different ProfileString resets the handle to -1.
        /// </summary>
        public int ConnHandle
        {
            get
            {
                return FConnHandle;
            }
            set
            {
                FConnHandle = value;
            }
        }

        /// <summary>
        /// Holds the profile text used for session and login-info requests.
        /// </summary>
        public string ProfileString
        {
            get
            {
                return FConnProfileStr;
            }
            set
            {
                // Changing the profile points at another server, so every cached value is reset;
                // the version and user are then fetched lazily on next access. Setting the same
                // string again keeps the caches.
                if (FConnProfileStr != value)
                {
                    
                    // The lists are cleared in place under their own lock, so a caller still
                    // holding the old list sees it emptied rather than stale.
                    if (FDatabases != null)                    
                        lock (FDatabases)
                            FDatabases.Clear();
                    
                    // The type cache is cleared in place under its own lock, in the same way as
                    // the database list.
                    if (FDatabaseTypes != null)                    
                        lock (FDatabaseTypes)
                            FDatabaseTypes.Clear();

                    // InitVariables resets FConnHandle to -1, so assigning a new profile also
                    // drops any shared connection.
                    InitVariables();
                    // Stored after InitVariables, which would otherwise blank it again.
                    FConnProfileStr = value;
                }
            }
        }

        /// <summary>
        /// Set only from the profile text by the string constructor, and by CopyData. A later
        /// profile change resets it to "" through InitVariables and does not parse the new profile.
        /// </summary>
        public string ConnectToDatabase
        {
            get
            {
                return FConnectToDatabase;
            }
        }

        /// <summary>
        /// If the login request still leaves the version unknown, every access repeats the request.
        /// </summary>
        public DBVersions SQLSvrVersion
        {
            get
            {
                if (FDBVersion == DBVersions.SQLSvrUnknow)
                    GetLangVersion();
                return FDBVersion;
            }
        }

        /// <summary>
        /// Like SQLSvrVersion, this reruns the whole login request whenever the edition is still
        /// Unknown.
        /// </summary>
        public DBEditions SQLSvrEditions
        {
            get
            {
                if (FDBEditons == DBEditions.Unknown)
                    GetLangVersion();
                return FDBEditons;
            }
        }

        /// <summary>
        /// Keyed on the version field, not on the text, so a known version whose login returned no
        /// version string gives "" here with no further request.
        /// </summary>
        public string SQLSvrMajorVersionforDisplay
        {
            get
            {
                if (FDBVersion == DBVersions.SQLSvrUnknow)
                    GetLangVersion();
                return FSQLSvrMajorVersionforDisplay;
            }
        }

        /// <summary>
        /// An empty schema triggers the combined query, which also overwrites the current database
        /// and user with the server's values.
        /// </summary>
        public string CurrentSchema
        {
            get
            {
                if (FCurrentSchema == "")
                    InitCurrentDBSchameUser();
                return FCurrentSchema;
            }
        }

        /// <summary>
        /// The setter only stores the name; it does not switch any session user, which TryToSetUser
        /// does on a connection of its own. Setting "" makes the next read reload all five fields
        /// from the server.
        /// </summary>
        public string CurrentUser
        {
            get
            {
                if (FCurrentUser == "")
                    InitCurrentDBSchameUser();
                return FCurrentUser;
            }
            set
            {
                if (FCurrentUser != value)
                {
                    FCurrentUser = value;
                }
            }
        }

        /// <summary>
        /// Setting a different name re-reads the schema and user on a session opened on that
        /// database. Setting the same name again runs no query.
        /// </summary>
        public string CurrentDatabase
        {
            get
            {
                if (FCurrentDatabase == "")
                    InitCurrentDBSchameUser();
                return FCurrentDatabase;
            }
            set
            {
                if (FCurrentDatabase != value)
                {
                    FCurrentDatabase = value;
                    InitCurrentSchameUser();
                }
            }
        }
        /// <summary>
        /// Reloads through the full login request while the language is empty, so a server that
        /// reports no language is asked on every access.
        /// </summary>
        public string Language
        {
            get
            {                
                if (FLanguage == "")
                    GetLangVersion();
                return FLanguage;
            }
        }

        /// <summary>
        /// True for any handle other than -1.
        /// </summary>
        public bool SharedConnection
        {
            get
            {
                // -1 means no shared connection; any other handle makes every request return that
                // one connection.
                return !(FConnHandle == -1);
            }
        }

        #endregion ReadOnlyPropertyDefinitions
        #region StaticMethodDefinitions
        
        /// <summary>
        /// Maps a catalog object type code to TObjectType. The code is trimmed first, so "U " maps
        /// like "U". Matching is case-sensitive: "u" and any unlisted code give TObjectType.Unknow.
        /// </summary>
        public static TObjectType StrToObjectType(string aType)
        {
            TObjectType VResult = TObjectType.Unknow;
            // Full list see at http://msdn2.microsoft.com/en-us/library/ms179886.aspx
            switch (aType.Trim())
            {
                case "AF":
                    VResult = TObjectType.CLRAggregateFunction;
                    break;
                case "C":
                    VResult = TObjectType.CheckConstraint;
                    break;
                case "D":
                    VResult = TObjectType.Default;
                    break;
                case "F":
                    VResult = TObjectType.ForeignKeyConstraint;
                    break;
                case "PK":
                    VResult = TObjectType.PrimaryKeyConstraint;
                    break;
                case "P":
                    VResult = TObjectType.StoredProcedure;
                    break;
                case "PC":
                    VResult = TObjectType.CLRStoredProcedure;
                    break;
                case "FN":
                    VResult = TObjectType.ScalarFunction;
                    break;
                case "FS":
                    VResult = TObjectType.CLRScalarFunction;
                    break;
                case "FT":
                    VResult = TObjectType.CLRTableFunction;
                    break;
                case "R":
                    VResult = TObjectType.Rule;
                    break;
                case "IF":
                    VResult = TObjectType.InLinedTableFunction;
                    break;
                case "RF":
                    VResult = TObjectType.ReplicationFilterStoredProcedure;
                    break;
                case "SN":
                    VResult = TObjectType.Synonym;
                    break;
                case "SQ":
                    VResult = TObjectType.ServiceQueue;
                    break;
                case "TA":
                    VResult = TObjectType.CLRTrigger;
                    break;
                case "TR":
                    VResult = TObjectType.Trigger;
                    break;
                case "TF":
                    VResult = TObjectType.TableFunction;
                    break;
                case "U":
                    VResult = TObjectType.UserTable;
                    break;
                case "UQ":
                    VResult = TObjectType.UniqueConstraint;
                    break;
                case "V":
                    VResult = TObjectType.View;
                    break;
                case "X":
                    VResult = TObjectType.ExtendedStoredProcedure;
                    break;
                // Both codes map to SystemTable, so they cannot be told apart after conversion.
                case "IT":
                case "S":
                    VResult = TObjectType.SystemTable;
                    break;
                default:
                    break;
            }
            return VResult;
        }

        /// <summary>
        /// Quotes are doubled before bracketing, so the result fits inside a string literal that
        /// itself holds a bracketed name.
        /// </summary>
        public static string QuotationAndBracketString(string aOriginalStr)
        {
            // Worked example: O'x]y becomes O''x]y after quote doubling and then [O''x]]y] after
            // bracketing.
            string quotationStr = QuotationString(aOriginalStr);
            return BracketString(quotationStr);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal: O'Brien
        /// becomes O''Brien. Null input throws in the foreach.
        /// </summary>
        public static string QuotationString(string aOriginalStr)
        {
            // Gives the same result as replacing each ' with ''. Empty input gives "", and text
            // without quotes comes back unchanged.
            string VResult = "";
            char c;
            foreach (char temps in aOriginalStr)
            {
                c = temps;
                if (c == '\'')
                    VResult += "''";
                else
                    VResult += c;
            }
            return VResult;
        }

        /// <summary>
        /// Remove quotaion characters from every 2 - quotation characters, 
        /// it's not matching the method <see cref="QuotationString"> Because it will remove all the unknown quotation character!</see>
        /// </summary>
        /// <param name="aOriginalStr">The string to be converted</param>
        /// <returns></returns>
        public static string unQuotationString(string aOriginalStr)
        {
            // Replace scans from left to right without overlap: three quotes in a row become two
            // ('''→''), and four become two.
            return aOriginalStr.Replace("''", "'");
        }

        /// <summary>
        /// Removing the single quotation character for the real variable value.
        /// </summary>
        /// <param name="aOriginalStr">the original value</param>
        /// <returns></returns>
        public static string RemoveVarValueQuotaion(string aOriginalStr)
        {
            string VResult = aOriginalStr;
            // Only one pair of outer quotes is removed; the inner doubled quotes are left for
            // unQuotationString. "'ab'" gives "ab" and "N'ab'" gives "ab". A single "'" matches
            // both tests, and removing the leading quote leaves "", so LastIndexOf returns -1 and
            // Remove throws.
            if (VResult.StartsWith("'") && VResult.EndsWith("'"))
            {
                VResult = VResult.Remove(0, 1);
                VResult = VResult.Remove(VResult.LastIndexOf("'"), 1);
            }
            else if (VResult.StartsWith("N'") && VResult.EndsWith("'"))
            {
                VResult = VResult.Remove(0, 2);
                VResult = VResult.Remove(VResult.LastIndexOf("'"), 1);
            }
            return VResult;
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket: a]b becomes [a]]b].
        /// </summary>
        public static string BracketString(string theOriginalString)
        {
            string s = theOriginalString.Replace("]", "]]");
            return "[" + s + "]";
        }
        
        /// <summary>
        /// Reverses BracketString: "]]" becomes "]" first, then one leading "[" and one trailing
        /// "]" are removed only if present. On an empty string LastIndexOf returns -1, which
        /// differs from Length - 1, so nothing is removed.
        /// </summary>
        public static string UnBracketString(string theQuotedString)
        {
            // Worked example: [a]]b] becomes [a]b] and then a]b. A text that was never bracketed
            // can still lose characters: x]] becomes x] and then x. A lone ] becomes "", because
            // its index 0 equals Length - 1.
            string s = theQuotedString.Replace("]]", "]");
            if (s.IndexOf("[")==0)                
                s = s.Remove(0, 1);
            if (s.LastIndexOf("]") == s.Length - 1)
                s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// The database name parsed from the profile text when the helper is built; CopyData
        /// carries it over to a copy.
        /// </summary>
        private string FConnectToDatabase = "";

        public static string ExtractTheConnectToDatabase(string aConnProfile)
        {
            string VResult = "";
            if (!String.IsNullOrEmpty(aConnProfile))  
            {              
               // Expects a profile shaped like "x_server,db@y": the text between the first '_' and
               // the first '@' is taken, and what follows its first comma is the database.
               // Example: "u_srv,Sales@p" gives "Sales". Without a comma the result is "". Without
               // '@', IndexEnd is -1 and Substring throws.
               int Index = aConnProfile.IndexOf('_');
               int IndexEnd = aConnProfile.IndexOf('@');
               string temp = aConnProfile.Substring(Index + 1, IndexEnd - Index - 1);
               int serverPort = temp.IndexOf(',');
               // Requiring a position above 0 also ignores a comma right after the '_', so
               // "u_,Sales@p" gives "". When the text has no '_', Index is -1 and the segment
               // starts at the beginning.
               if (serverPort > 0)
               {
                 VResult = temp.Substring(serverPort + 1, temp.Length - serverPort - 1);
               }
            }
            return VResult;
        }

        #endregion StaticMethodDefinitions
        #region CommonMethodDefinitions
        /// <summary>
        /// Opens the connection if it is not already open, runs the text as a plain command and
        /// hands back a live reader. The connection stays open afterwards, so the caller's finally
        /// decides whether it is closed.
        /// </summary>
        public virtual SqlDataReader ExecuteReader(SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
                 
            try
            {
                TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                    "Execute in TDBAccessHelper.ExecuteReader, the SQL: " + Environment.NewLine + aCmdText
                + Environment.NewLine + " the parameters: " + Environment.NewLine
                    + (aCommandParameters == null ? "" : aCommandParameters.ToString()));
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandTimeout = COMMAND_TIMEOUT;
                    if (aConnection.State != ConnectionState.Open)

                        aConnection.Open();

                    cmd.Connection = aConnection;
                    cmd.CommandText = aCmdText;
                    cmd.CommandType = CommandType.Text;

                    if (aCommandParameters != null && aCommandParameters.Count > 0)
                    {
                        // Parameters are added only when the list is non-empty; a null or empty
                        // list runs the text as it is.
                        cmd.Parameters.AddRange(aCommandParameters.ToArray());
                    }

                    // The parameters are detached right after execution so the same SqlParameter
                    // objects can be added to another command; a parameter may belong to only one
                    // collection.
                    SqlDataReader dr = cmd.ExecuteReader();
                    cmd.Parameters.Clear();
                    // The reader is returned open and the caller owns it; disposing the command
                    // here does not close the reader or the connection.
                    return dr;
                }
            }
            catch (Exception e)
            {
                // Rethrows with only the message; the original exception type and stack trace are
                // not kept.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Returns the affected-row count from SqlCommand.ExecuteNonQuery; for statements such as
        /// the SET commands in InitConnection this is -1. Unlike ExecuteReader, exceptions pass
        /// through without being wrapped.
        /// </summary>
        public int ExecuteNonQuery(SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
            int VResult = -1;
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                "Execute in TDBAccessHelper.ExecuteNonQuery, the SQL: " + Environment.NewLine + aCmdText
                    + Environment.NewLine + "  the parameters: " + Environment.NewLine + (aCommandParameters == null ? "" : aCommandParameters.ToString()));
            using (SqlCommand cmd = new SqlCommand())
            {
                InitCommand(cmd, aConnection, aCmdText, aCommandParameters);
                VResult = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's SqlParameter objects so the same list can be
                // passed to another command afterwards.
                cmd.Parameters.Clear();
            }
            return VResult;
        }
        
        /// <summary>
        /// Returns the first column of the first row: null when there are no rows, and DBNull.Value
        /// when that cell is SQL NULL. ValidationDataType and GetTheConvertedDataFromServer return
        /// this value to their callers.
        /// </summary>
        public object ExecuteScalar(SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
            object VResult = null;
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                "Execute in TDBAccessHelper.ExecuteScalar, the SQL: " + Environment.NewLine + aCmdText
                    + Environment.NewLine + "  the parameters: " + Environment.NewLine + (aCommandParameters == null? "" : aCommandParameters.ToString()));
            using (SqlCommand cmd = new SqlCommand())
            {
                InitCommand(cmd, aConnection, aCmdText, aCommandParameters);
                VResult = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
            }
            return VResult;
        }

        /// <summary>
        /// Shared setup for ExecuteNonQuery and ExecuteScalar: opens the connection if needed and
        /// sets the timeout, text, command type and any parameters, the same steps ExecuteReader
        /// performs inline.
        /// </summary>
        private void InitCommand(SqlCommand aCommand, SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
            if (aConnection.State != ConnectionState.Open)
                aConnection.Open();

            aCommand.CommandTimeout = COMMAND_TIMEOUT;
            aCommand.Connection = aConnection;
            aCommand.CommandText = aCmdText;
            aCommand.CommandType = CommandType.Text;

            if (aCommandParameters != null && aCommandParameters.Count>0)
            {
                aCommand.Parameters.AddRange(aCommandParameters.ToArray());
            }
        }

        /// <summary>
        /// Copies the cached state and deep-clones the database list. Editions, default
        /// user/database and the type cache are not copied, so they load lazily again.
        /// </summary>
        public void CopyData(TDBAccessHelper aSource)
        {            
            FDBVersion = aSource.FDBVersion;
            FCurrentSchema = aSource.FCurrentSchema;
            FCurrentDatabase = aSource.FCurrentDatabase;
            FCurrentUser = aSource.FCurrentUser;            
            FLanguage = aSource.FLanguage;
            // Copying the handle makes the copy share the source's connection when the source has
            // one.
            FConnHandle = aSource.FConnHandle;
            FConnectToDatabase = aSource.FConnectToDatabase;

            if (aSource.FDatabases != null)
            {
                FDatabases = new List<TDatabase>();
                foreach (TDatabase d in aSource.FDatabases)                
                {
                    TDatabase temp = d.Clone();
                    FDatabases.Add(temp);
                }
            }
        }

        /// <summary>
        /// Checks the current profile through TConnectionManager; the static overload checks any
        /// profile text without needing a helper.
        /// </summary>
        public bool CheckConnection()
        {
            return CheckConnection(FConnProfileStr);
        }

        public static bool CheckConnection(string aConnProfile)
        {
            return TConnectionManager.CheckConnProfile(aConnProfile);
        }
        #endregion CommonMethodDefinitions
        #region VirtualMethodDefinitions
        /// <summary>
        /// The profile setter runs first and resets everything; CopyData then brings in the
        /// source's state, including its shared handle.
        /// </summary>
        public TDBAccessHelper(TDBAccessHelper aDBAccessHelper) : this(aDBAccessHelper.ProfileString)
        {
            this.CopyData(aDBAccessHelper);
        }

        /// <summary>
        /// InitVariables runs first, so the ProfileString setter compares against "" and takes its
        /// reset branch for any non-empty profile. An empty profile leaves the just-reset state as
        /// it is.
        /// </summary>
        public TDBAccessHelper(string aProfileString)
        {
            InitVariables();
            ProfileString = aProfileString;
            // Parsed after the setter, because the setter's InitVariables would clear it.
            this.FConnectToDatabase = ExtractTheConnectToDatabase(aProfileString);
        }
        #endregion VirtualMethodDefinitions    
        #region VirtualMethods
        /// <summary>
        /// Once loaded, the cached names are returned with no server round trip; only a profile
        /// change clears the cache.
        /// </summary>
        public virtual List<string> GetDatabases()
        {
            List<string> VResult = new List<string>();
            if (FDatabases != null)
            {
                foreach (TDatabase d in FDatabases)
                {
                    VResult.Add(d.Name);
                }
                return VResult;
            }
            else
            {
                SqlConnection vSqlConn = RequestConnection();
                try
                {
                    using (SqlDataReader VReader = ExecuteReader(vSqlConn, SQLText.DatabasesSQL, null))
                    {
                        // The list is assigned before the loop, so a query returning no rows still
                        // marks the cache as loaded. Rows read before an exception stay cached,
                        // and later calls return those names.
                        FDatabases = new List<TDatabase>();
                        while (VReader.Read())
                        {
                            lock (FDatabases)
                                FDatabases.Add(new TDatabase(this, this.SQLSvrVersion, VReader.GetString(0)));
                            VResult.Add(VReader.GetString(0));
                        }
                    }
                }
                finally
                {
                    if (!SharedConnection)
                        vSqlConn.Close();
                }
                return VResult;
            }
        }

        /// <summary>
        /// Loads the database list if needed and returns the matching TDatabase's Users. An unknown
        /// or differently cased name gives a new empty list.
        /// </summary>
        public List<String> GetUsers(string aDBName)
        {
            if (FDatabases == null)
                GetDatabases();
            TDatabase d = GetDatabaseByName(aDBName);
            if (d != null)
                return d.Users;
            else
                return new List<string>();
        }

        /// <summary>
        /// Unpacks the condition's database, schema and table names and passes them to
        /// GetColumnsInfo.
        /// </summary>
        public DataTable GetColumnsInfoByTableName(DataCondition aSelectDataCondition)
        {
            return GetColumnsInfo(aSelectDataCondition.DBName, aSelectDataCondition.SchemaName, aSelectDataCondition.TableName);
        }

        /// <summary>
        /// Cached types are returned as clones so that callers cannot change the cache. The first
        /// load adds separate instances to the cache and to the result for the same reason.
        /// </summary>
        public List<TDBType> GetTypes()
        {
            List<TDBType> VResult = new List<TDBType>();
            if (FDatabaseTypes != null)
            {
                foreach (TDBType d in FDatabaseTypes)
                {
                    VResult.Add(TDBType.Clone(d));
                }
                return VResult;
            }
            else
            {
                SqlConnection vSqlConn = RequestConnection();
                try
                {
                    using (SqlDataReader VReader = ExecuteReader(vSqlConn, SQLText.GetSQLTypes, null))
                    {
                        FDatabaseTypes = new List<TDBType>();
                        while (VReader.Read())
                        {
                            // Columns are read by position: 0 is the type id, 1 the name, 2 the
                            // schema, while the TDBType constructor takes them as id, schema,
                            // name.
                            string DataTypeID, Name, Schema;
                            // Prefixing "" turns DBNull into an empty string instead of failing a
                            // cast.
                            DataTypeID = "" + VReader.GetValue(0);
                            Name = "" + VReader.GetValue(1);
                            Schema = "" + VReader.GetValue(2);
                            lock (FDatabaseTypes)
                                FDatabaseTypes.Add(new TDBType(DataTypeID, Schema, Name));
                            VResult.Add(new TDBType(DataTypeID, Schema, Name));
                        }
                    }
                }
                finally
                {
                    if (!SharedConnection)
                        vSqlConn.Close();
                }
                return VResult;
            }
        }

        /// <summary>
        /// Loads the database list if needed and returns the matching TDatabase's Schames. An
        /// unknown name gives a new empty list.
        /// </summary>
        public List<String> GetSchemas(string aDBName)
        {
            if (FDatabases == null)
                GetDatabases();
            TDatabase d = GetDatabaseByName(aDBName);
            if (d != null)
                return d.Schames;
            else
                return new List<string>();
        }

        /// <summary>
        /// Lists objects of one kind across all schemas of a database. ObjectTypeToString decides
        /// whether the kind is one code or a quoted, comma-separated list of codes.
        /// </summary>
        public List<TDBObject> GetObjectsByType(string aDBName, TObjectType aType)
        {
            string execSQL = string.Empty;
            ObjectTypeStringInfo info = SQLText.ObjectTypeToString(aType);
            List<SqlParameter> theParam = new List<SqlParameter>();
            // A single type code binds as @a; a list such as "'U','V'" becomes @0, @1 placeholders
            // in the IN list, with one parameter for each code.
            if (!info.IsMultipleString)
            {
                // The database name can only be placed in the SQL text in bracketed form, because
                // identifiers cannot be bound as parameters; the type code is also bound as @a.
                execSQL = SQLText.GetObjectsByTypeSQL(BracketString(aDBName), info.TypeString);
                theParam.Add(CreateSqlParameter("@a", info.TypeString, SqlDbType.Char));
            }
            else {
                theParam.AddRange(CreateSqlParametersByTObjectTypeString(info.TypeString));
                string vTypeString = ConstructTObjectTypeStringPara(info.TypeString);
                execSQL = SQLText.GetObjectsInTypeSQL(BracketString(aDBName), vTypeString);
            }
            // GetObjectList opens the session on aDBName and expects the result columns
            // schemaname, name and type.
            return GetObjectList(aDBName, execSQL, theParam);
        }

        /// <summary>
        /// Adds a schema filter. The schema is quote-escaped both in the text and in its parameter.
        /// </summary>
        public List<TDBObject> GetObjectsByType(string aDBName, string aSchema, TObjectType aType)
        {
            List<SqlParameter> theParam = new List<SqlParameter>();
            string execSQL = string.Empty;
            ObjectTypeStringInfo info = SQLText.ObjectTypeToString(aType);
            if (!info.IsMultipleString)
            {
                // Single-code branch: the type binds as @a and the schema as @b.
                theParam.Add(CreateSqlParameter("@a", info.TypeString, SqlDbType.Char));
                theParam.Add(CreateSqlParameter("@b", QuotationString(aSchema), SqlDbType.NVarChar));
                execSQL = SQLText.GetObjectsByTypeSQL(BracketString(aDBName), info.TypeString,QuotationString(aSchema)); 
            }
            else
            {
                theParam.AddRange(CreateSqlParametersByTObjectTypeString(info.TypeString));
                // In the list branch, @a is the schema, since the type codes take @0..@n.
                theParam.Add(CreateSqlParameter("@a", QuotationString(aSchema), SqlDbType.NVarChar));
                string vTypeString = ConstructTObjectTypeStringPara(info.TypeString);
                execSQL = SQLText.GetObjectsInTypeSQL(BracketString(aDBName), vTypeString,QuotationString(aSchema));
            }
            return GetObjectList(aDBName, execSQL, theParam);
        }

        public List<TDBObject> GetObjectsByType(string aDBName, string aSchema, TObjectType aType, string aNameFilterStr, bool IsExclude)
        {
            string execSQL = string.Empty;
            string theExclude = string.Empty;
            List<SqlParameter> theParam = new List<SqlParameter>();
            // The word "not" is passed to the SQL builder to reverse the name filter.
            if (IsExclude)
                theExclude = "not";
            ObjectTypeStringInfo info = SQLText.ObjectTypeToString(aType);
            if (!info.IsMultipleString)
            {
                theParam.Add(CreateSqlParameter("@a", info.TypeString, SqlDbType.Char));
                theParam.Add(CreateSqlParameter("@b", QuotationString(aSchema), SqlDbType.NVarChar));
                theParam.Add(CreateSqlParameter("@c", aNameFilterStr, SqlDbType.NVarChar));
                execSQL = SQLText.GetObjectsByTypeSQL(BracketString(aDBName), info.TypeString, QuotationString(aSchema), theExclude, aNameFilterStr);
            }
            else
            {
                theParam.AddRange(CreateSqlParametersByTObjectTypeString(info.TypeString));
                theParam.Add(CreateSqlParameter("@a", QuotationString(aSchema), SqlDbType.NVarChar));
                theParam.Add(CreateSqlParameter("@b", aNameFilterStr, SqlDbType.NVarChar));
                string vTypeString = ConstructTObjectTypeStringPara(info.TypeString);
                execSQL = SQLText.GetObjectsInTypeSQL(BracketString(aDBName), vTypeString, QuotationString(aSchema),theExclude, aNameFilterStr);
            }
            return GetObjectList(aDBName, execSQL, theParam);
        }

        /// <summary>
        /// Reads every row into a TDBObject tagged with aDBName. Column positions are looked up by
        /// name once, before the first Read, so a query missing any of the three columns fails
        /// before any row is read.
        /// </summary>
        protected List<TDBObject> GetObjectList(string aDBName, string aSQL, List<SqlParameter> aCommandParameters)
        {
            List<TDBObject> VResult = new List<TDBObject>();
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                  "Execute in TDBAccessHelper.GetObjectList0, the SQL: " + Environment.NewLine + aSQL);
            // This connection is closed here unless it is shared.
            SqlConnection vSqlConn = RequestConnection(aDBName);
            try
            {
                using (SqlDataReader VReader = ExecuteReader(vSqlConn, aSQL, aCommandParameters))
                {
                    int iSchemaName = VReader.GetOrdinal("schemaname");
                    int iName = VReader.GetOrdinal("name");
                    int iType = VReader.GetOrdinal("type");
                    while (VReader.Read())
                    {
                        VResult.Add(new TDBObject(aDBName, 
                                                VReader.GetString(iSchemaName), 
                                                VReader.GetString(iName),
                                                VReader.GetString(iType)));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
            return VResult;
        }

        /// <summary>
        /// Variant for queries already limited to one schema: the result carries only the name and
        /// type columns, and every object is tagged with aSchema.
        /// </summary>
        protected List<TDBObject> GetObjectList(string aDBName, string aSchema, string aSQL, List<SqlParameter> aCommandParameters)
        {
            List<TDBObject> VResult = new List<TDBObject>();
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                   "Execute in TDBAccessHelper.GetObjectList1, the SQL: " + Environment.NewLine + aSQL);
            SqlConnection vSqlConn = RequestConnection(aDBName);
            try
            {
                using (SqlDataReader VReader = ExecuteReader(vSqlConn, aSQL, aCommandParameters))
                {
                    int iName = VReader.GetOrdinal("name");
                    int iType = VReader.GetOrdinal("type");
                    while (VReader.Read())
                    {
                        VResult.Add(new TDBObject(aDBName, aSchema, VReader.GetString(iName),
                                                VReader.GetString(iType)));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
            return VResult;
        }

        /// <summary>
        /// Collects column 0 of every row as strings, on a session opened without a catalog. The
        /// caller supplies both the text and its parameters.
        /// </summary>
        protected List<String> GetFirstColAsStringList(
            string aSQLText, 
            List<SqlParameter> aCommandParameters
            )
        {
            List<String> result = new List<string>();
            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                  "Execute in TDBAccessHelper.GetFirstColAsStringList, the SQL: " + Environment.NewLine + aSQLText);
            SqlConnection vSqlConn = RequestConnection();
            try
            {
                using (SqlDataReader VReader = ExecuteReader(vSqlConn, aSQLText, aCommandParameters))
                {
                    while (VReader.Read())
                    {
                        result.Add(VReader.GetString(0));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
            return result;
        }
        /// <summary>
        /// Get the Columns Infomation by the table name
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="SchemaName"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable GetColumnsInfo(string DBName, string SchemaName, string tableName)
        {        
            SqlConnection vSqlConn = RequestConnection(DBName);

            // The DataTable is built before the finally runs, so closing the connection there does
            // not affect the returned table.
            try
            {
                // Azure's tempdb is read through the result set's column metadata instead of the
                // information schema views.
                if (ConnectionProfile.MatchVersionCategory(
                    this.SQLSvrVersion, DBVersionCategories.Azure) && 
                    DBName.ToLower().Equals("tempdb"))
                {
                    // in this special case: tempdb in azure, don't use the InformationSchema views!
                    return ExecuteSQLStatement_Select_SQLAzureTempTable(vSqlConn,
                        SQLText.GetColumnsInfoSQL(DBName, QuotationString(SchemaName),
                                                  QuotationAndBracketString(tableName)));
                }
                else
                {
                    // Recompile Advisor - Error is detected and Unable to complete Operation - passing parameters to avoid possible SQL injection
                    List<SqlParameter> aCommandParameters = new List<SqlParameter>();
                    // Built as [db].schema.[table]; the schema part is only quote-escaped, not
                    // bracketed.
                    String QualifiedTableName = QuotationAndBracketString(DBName) + "."
                                            + QuotationString(SchemaName) + "."
                                            + QuotationAndBracketString(tableName);
                    // Worked example: database Sales, schema dbo and table Order]s give
                    // [Sales].dbo.[Order]]s] in @a.
                    aCommandParameters.Add(CreateSqlParameter("@a", QualifiedTableName, SqlDbType.NVarChar));
                    String columnsInfoSQL = SQLText.GetColumnsInfoSQL(QuotationAndBracketString(DBName), QuotationString(SchemaName), QuotationAndBracketString(tableName));
                    return ExecuteSQLStatement_Select(vSqlConn, columnsInfoSQL, aCommandParameters);
                }
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }

        public DataTable GetIndexList(string DBName, string SchemaName, string tableName)
        {
            // Starting at null lets the finally tell whether RequestConnection returned a
            // connection before something failed.
            SqlConnection vSqlConn = null;
            try
            {
                vSqlConn = RequestConnection(DBName);
                List<SqlParameter> aCommandParameters = new List<SqlParameter>();
                string QualifiedTableName = QuotationAndBracketString(DBName) + "."
                                        + QuotationString(SchemaName) + "."
                                        + QuotationAndBracketString(tableName);
                aCommandParameters.Add(CreateSqlParameter("@a", QualifiedTableName, SqlDbType.NVarChar));
                return ExecuteSQLStatement_Select(vSqlConn, SQLText.GetIndexesSQL(DBName, SchemaName, tableName), aCommandParameters);
            }
            finally
            {
                if (!SharedConnection && vSqlConn != null)
                    vSqlConn.Close();
            }
        }

        public SqlConnection RequestConnection()
        {
            // A shared connection is returned as is, without InitConnection and ignoring any
            // catalog argument.
            if (SharedConnection)
                return TConnectionManager.FindConnectionByHandle(FConnHandle);
            // A fresh session from the pool wrapper goes through InitConnection before it is
            // returned. The caller then owns it, and the methods here close it in their finally
            // blocks.
            SqlConnection VResult = TConnectionManager.RequestSQLSvrSession(ProfileString);
            InitConnection(VResult);
            return VResult;
        }

        /// <summary>
        /// Used where SQL has to run in one database's context, such as GetObjectList,
        /// GetColumnsInfo and the CurrentDatabase setter; the pool is asked for a session on that
        /// catalog.
        /// </summary>
        public SqlConnection RequestConnection(string aInitialCatalog)
        {
            if (SharedConnection)
                return TConnectionManager.FindConnectionByHandle(FConnHandle);
            SqlConnection VResult = TConnectionManager.RequestSQLSvrSession(ProfileString, aInitialCatalog);
            InitConnection(VResult);
            return VResult;
        }

        /// <summary>
        /// Holds no resources of its own; connections are closed by each method or owned by the
        /// pool.
        /// </summary>
        public void Dispose()
        {
            
        }

        /// <summary>
        /// Validate the value by the given type, if failed (not valid) return false else return true
        /// </summary>
        /// <param name="aType"> The name of the given DataType</param>
        /// <param name="aValue"> The value need to be validated and converted, it can be object[] if some validated values of the type are given</param>
        /// <returns></returns>
        public bool ValidationDataType(string aType, ref object aValue)
        {
            // The connection is requested outside the try, so a failure to get one throws instead
            // of returning false.
            SqlConnection vSqlConn = RequestConnection();
            try
            {
                string theSQL = SQLText.ValidationDataType(aType, aValue);
                // On success aValue is replaced by the server's converted value; any failure,
                // including building the SQL, returns false and leaves aValue unchanged.
                aValue = ExecuteScalar(vSqlConn, theSQL, null);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
            return true;
        }

        /// <summary>
        /// Same round trip as ValidationDataType, but every error reaches the caller, and the
        /// converted value is returned instead of a flag.
        /// </summary>
        public object GetTheConvertedDataFromServer(string aType, object aValue)
        {
            object VResult = null;

            SqlConnection vSqlConn = RequestConnection();
            try
            {
                string theSQL = SQLText.ValidationDataType(aType, aValue);
                VResult = ExecuteScalar(vSqlConn, theSQL, null);
                return VResult;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }

        /// <summary>
        /// try to connect to database (change connection)
        /// </summary>
        /// <param name="aDBName"></param>
        /// <param name="ErrMessage"></param>
        /// <returns></returns>
        public bool TryToUseDatabase(string aDBName, ref string ErrMessage)
        {
            // Refused on a shared connection because the checks below close the connection they
            // use.
            if (SharedConnection)
                throw new Exception("Your DBAccessHelper is using shared connection!");

            // On Azure a new session opened directly on the target database takes the place of
            // ChangeDatabase; a bad name only shows up when "select 1" runs.
            if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                // better performing approach for SQL-Azure (ChangeDatabase otherwise drops and reconnects each time)
                // will only discover invalid database when executing the first command though
                try
                {
                    // Requesting a session on the catalog also runs InitConnection there, so
                    // errors from its settings queries are reported through ErrMessage as well.
                    using (SqlConnection newConnection = RequestConnection(aDBName))
                    {
                        using (SqlCommand sqlComm = new SqlCommand("select 1", newConnection))
                        {
                            sqlComm.CommandTimeout = COMMAND_TIMEOUT;
                            sqlComm.ExecuteNonQuery();
                        }
                    }
                }
                catch(Exception e)
                {
                    ErrMessage = e.Message;
                    return false;
                }
            }
            else
            {
                try
                {
                    using (SqlConnection newConnection = RequestConnection())
                    {
                        try
                        {
                            // The check only shows that the database can be entered; no field of
                            // the helper changes, and the connection is closed in both outcomes.
                            newConnection.ChangeDatabase(aDBName);
                        }
                        finally
                        {
                            newConnection.Close();
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrMessage = e.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tests on a throwaway connection whether the session can become aUser, optionally after
        /// moving into aDatabase. No helper state is changed, and the connection is closed before
        /// returning.
        /// </summary>
        public bool TryToSetUser(string aDatabase, string aUser, ref string ErrMessage)
        {
            if (SharedConnection)
                throw new Exception("Your DBAccessHelper is using shared connection!");
            try
            {
                using (SqlConnection newConnection = RequestConnection())
                {
                    try
                    {
                        // ChangeDatabase is skipped on Azure, for an empty name, and when the
                        // target is already the default database.
                        if (!ConnectionProfile.MatchVersionCategory(this.SQLSvrVersion, DBVersionCategories.Azure) &&
                            !string.IsNullOrEmpty(aDatabase) &&
                            aDatabase != FDefaultDatabase)
                            newConnection.ChangeDatabase(aDatabase);
                        // SetUser runs nothing for "" or for the default user, so such a call can
                        // fail only while opening the connection or changing the database.
                        SetUser(newConnection, aUser);
                    }
                    finally
                    {
                        newConnection.Close();
                    }
                }
            }
            catch(Exception e)
            {
                ErrMessage = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Begins a transaction with plain T-SQL on the caller's connection instead of
        /// SqlTransaction, so later commands on that connection run inside it without a Transaction
        /// property. No Open call is made, so the connection has to be open already.
        /// </summary>
        public void StartTran(SqlConnection aConnection)
        {
            string vSQLText = "begin transaction";

            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                   "Execute in TDBAccessHelper.StartTran, the SQL: " + Environment.NewLine + vSQLText);
            using (SqlCommand cmd = new SqlCommand(vSQLText, aConnection))
            {
                // Timeout 0 means no limit for transaction control statements, unlike the
                // 60-second COMMAND_TIMEOUT used elsewhere.
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs on the caller's open connection and leaves it open; a rollback ends every open
        /// level of the transaction.
        /// </summary>
        public void RollbackTran(SqlConnection aConnection)
        {
            // Rolls back only when a transaction is open, so calling this with none open does not
            // raise an error.
            string vSQLText = @"if @@TRANCOUNT > 0 " + "\n\r" +
                              @"    rollback";

            TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                "Execute in TDBAccessHelper.RollbackTran, the SQL: " + Environment.NewLine + vSQLText);
            using (SqlCommand cmd = new SqlCommand(vSQLText, aConnection))
            {
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
        }

        #endregion VirtualMethods
        #region SQLServerSpecificMethods

        /// <summary>
        /// All three names are bracketed into the SQL text and no parameters are bound. The session
        /// is opened without a catalog, so the database is reached only through its name in the
        /// text.
        /// </summary>
        public DataTable GetTableExistIndexes(string aDBName, string aSchemaName, string aTableName)
        {
            SqlConnection vSqlConn = RequestConnection();
            try
            {                
                string execSQL = SQLText.GetTableStatisticSQL
                    (BracketString(aDBName),BracketString(aSchemaName), BracketString(aTableName));
                return ExecuteSQLStatement_Select(vSqlConn, execSQL, null);
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }

        public DataTable GetExistVirtualIndexesBySchema(string aDBName, string aSchemaName)
        {
            SqlConnection vSqlConn = RequestConnection();
            try
            {
                List<SqlParameter> aCommandParameters = new List<SqlParameter>();
                aCommandParameters.Add(CreateSqlParameter("@a", aSchemaName, SqlDbType.NVarChar));
                return ExecuteSQLStatement_Select(vSqlConn, SQLText.GetExistVirtualIndexSQL(aDBName, aSchemaName), aCommandParameters);
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }

        /// <summary>
        /// Returns ExecuteNonQuery's count. All four names are bracketed into the text, and no
        /// parameters are bound.
        /// </summary>
        public int DropVirtualIndex(string aDBName, string aSchema, string aTableName, string aIndex)
        {
            SqlConnection vSqlConn = RequestConnection();
            try
            {
                return ExecuteNonQuery(vSqlConn, SQLText.DropVirtualIndexSQL(BracketString(aDBName), BracketString(aSchema), BracketString(aTableName), BracketString(aIndex)), null);
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }

        public object CheckForVirtualIndex(string aDBName, string aSchema, string aTableName, string aIndex)
        {
            SqlConnection vSqlConn = RequestConnection();
            try
            {
                List<SqlParameter> aCommandParameters = new List<SqlParameter>();
                aCommandParameters.Add(CreateSqlParameter("@a", aIndex, SqlDbType.NVarChar));
                aCommandParameters.Add(CreateSqlParameter("@b", aSchema, SqlDbType.NVarChar));
                aCommandParameters.Add(CreateSqlParameter("@c", aTableName, SqlDbType.NVarChar));
                return ExecuteScalar(vSqlConn, 
                    SQLText.CheckForVirtualIndex(BracketString(aDBName), aSchema, aTableName, aIndex), 
                    aCommandParameters);
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }

        public virtual DataTable GeTalbeColumnsOfIndex(string aDBName, string aSchema, string aTableName)
        {
            SqlConnection vSqlConn = RequestConnection();
            try
            {
                List<SqlParameter> aCommandParameters = new List<SqlParameter>();
                aCommandParameters.Add(CreateSqlParameter("@a", aTableName, SqlDbType.NVarChar));
                aCommandParameters.Add(CreateSqlParameter("@b", aSchema, SqlDbType.NVarChar));
                return ExecuteSQLStatement_Select(vSqlConn, SQLText.GetIndexColumnsInfoOfAnTable(aDBName, aSchema, aTableName), aCommandParameters);
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }

        public virtual DataTable GetVirtualIndexColumnsInfo(string aDBName, string aSchema)
        {
            SqlConnection vSqlConn = RequestConnection();
            try
            {
                List<SqlParameter> aCommandParameters = new List<SqlParameter>();
                aCommandParameters.Add(CreateSqlParameter("@a", QuotationString(aSchema), SqlDbType.NVarChar));
                return ExecuteSQLStatement_Select(vSqlConn, SQLText.GetVirtualIndexColumnsInfoBySchema(aDBName, aSchema), aCommandParameters);
            }
            finally
            {
                if (!SharedConnection)
                    vSqlConn.Close();
            }
        }
        #endregion SQLServerSpecificMethods

        #region DataReaderMethods
        /// <summary>
        /// SqlDataAdapter.Fill opens a closed connection and closes it again afterwards, and leaves
        /// an open one open. The method returns the first result table, or null when the connection
        /// is null or one of the two swallowed server errors occurs.
        /// </summary>
        protected DataTable ExecuteSQLStatement_Select(
            SqlConnection aSqlConn, 
            string aSQLStatement,
            List<SqlParameter> aCommandParameters
            )
        {
            if (aSqlConn != null)
            {
                try
                {
                    TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                        "Execute in TDBAccessHelper.ExecuteSQLStatement_Select, the SQL: " + Environment.NewLine + aSQLStatement);
                    using (SqlDataAdapter VComponent = new SqlDataAdapter())
                    {
                        DataSet VResult = new DataSet();                        
                        SqlCommand cmd = new SqlCommand(aSQLStatement, aSqlConn);
                        // Recompile Advisor - Error is detected and Unable to complete Operation - passing parameters to avoid possible SQL injection
                        cmd.CommandTimeout = COMMAND_TIMEOUT;
                        if (aCommandParameters != null && aCommandParameters.Count > 0)
                        {
                            cmd.Parameters.AddRange(aCommandParameters.ToArray());
                        }
                        VComponent.SelectCommand = cmd;
                        VComponent.Fill(VResult);
                        // Disposing the command does not affect the filled DataSet, whose data no
                        // longer depends on it.
                        VComponent.SelectCommand.Dispose();
                        // Only the first result table is returned; an empty DataSet yields null.
                        if (VResult.Tables.Count > 0 && VResult.Tables[0] != null)
                            return VResult.Tables[0];
                    }
                }
                catch (SqlException e)
                {
                    // Two specific server error numbers are swallowed, and the method returns null
                    // for them. Every other SQL error is wrapped, with the cause kept as
                    // InnerException.
                    if (e.Number != 229 &&
                        e.Number != 2557)
                        throw new Exception("Error occurs during browsing data from database.", e);
                }
                catch (Exception e)
                {
                    throw new Exception("Error occurs during browsing data from database.", e);
                }
            }
            return null;
        }

        // special function for SQL-Azure: get columns from temp table
        protected DataTable ExecuteSQLStatement_Select_SQLAzureTempTable(SqlConnection aSqlConn, string aSQLStatement)
        {
            if (aSqlConn != null)
            {
                try
                {
                    TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                        "Execute in TDBAccessHelper.ExecuteSQLStatement_Select, the SQL: " + Environment.NewLine + aSQLStatement);
                    
                    SqlCommand cmd = new SqlCommand(aSQLStatement, aSqlConn);
                    SqlDataReader myReader = cmd.ExecuteReader();
                    DataTable schemaTable;
                    DataColumn column;
                    DataRow row;
                        try
                        {
                        schemaTable = new DataTable();

                        column = new DataColumn();
                        column.ColumnName = "COLUMN_NAME";
                        column.DataType = System.Type.GetType("System.String");
                        schemaTable.Columns.Add(column);
                        column = new DataColumn();
                        column.ColumnName = "TYPE_NAME";
                        column.DataType = System.Type.GetType("System.String");
                        schemaTable.Columns.Add(column);

                        // FieldCount and the names are available right after ExecuteReader, before
                        // any Read call.
                        for (int i = 0; i < myReader.FieldCount; i++)
                        {
                            row = schemaTable.NewRow();
                            row[0] = myReader.GetName(i);
                            row[1] = myReader.GetDataTypeName(i);
                            schemaTable.Rows.Add(row);
                        }
                    }
                    finally
                    {
                        // The reader is disposed even when building the table fails; the
                        // connection is left for the caller to close.
                        if (myReader!=null)
                            myReader.Dispose();
                    }
                    return schemaTable;
                }
                catch (SqlException e)
                {
                    // Same rule as in ExecuteSQLStatement_Select: error numbers 229 and 2557 are
                    // swallowed and null is returned.
                    if (e.Number != 229 &&
                        e.Number != 2557)
                        throw new Exception("Error occurs during browsing data from database.", e);
                }
                catch (Exception e)
                {
                    throw new Exception("Error occurs during browsing data from database.", e);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a copy of the whole DataSet with every result table. It returns null when the
        /// connection is null or no table came back, and other errors are rethrown unwrapped.
        /// </summary>
        protected DataSet ExecuteSQLStatement_SelectResultDataSet(
            SqlConnection aSqlConn,
            string aSQLStatement,
            List<SqlParameter> aCommandParameters            
            )
        {
            if (aSqlConn != null)
            {
                try
                {
                    TBaseLogMessage.SendLog(LogCategory.C_lcTuningServer,
                        "Execute in TDBAccessHelper.ExecuteSQLStatement_SelectResultDataSet, the SQL: " + Environment.NewLine + aSQLStatement);
                    using (SqlDataAdapter VComponent = new SqlDataAdapter())
                    {
                        DataSet VResult = new DataSet();
                        VComponent.SelectCommand = new SqlCommand(aSQLStatement, aSqlConn);
                        VComponent.SelectCommand.CommandTimeout = COMMAND_TIMEOUT;
                        // Recompile Advisor - Error is detected and Unable to complete Operation - passing parameters to avoid possible SQL injection
                        if (aCommandParameters != null && aCommandParameters.Count > 0)
                        {
                            VComponent.SelectCommand.Parameters.AddRange(aCommandParameters.ToArray());
                        }
                        VComponent.Fill(VResult);
                        VComponent.SelectCommand.Dispose();
                        // The whole DataSet is copied, so later disposal of the adapter does not
                        // touch the returned data.
                        if (VResult.Tables.Count > 0)
                            return VResult.Copy();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return null;
        }
        #endregion DataReaderMethods
        #region ParamMethods
        /// <summary>
        /// Sets a fixed SqlDbType without a Size, so the provider takes the size from the value.
        /// </summary>
        public SqlParameter CreateSqlParameter(string aParaName, object aParaValue, SqlDbType aSqlDbType)
        {
            return new SqlParameter { 
                ParameterName = aParaName,
                Value = aParaValue,
                SqlDbType = aSqlDbType
            };
        }
        
        public List<SqlParameter> CreateSqlParametersByTObjectTypeString(string aTypeString)
        {
            List<SqlParameter> theParam = new List<SqlParameter>();
            if (!string.IsNullOrEmpty(aTypeString))
            {
                // Each code between commas loses its quotes and binds as a Char parameter:
                // "'U','V'" gives @0='U', @1='V'.
                string[] aTypes = aTypeString.Split(',');
                if (aTypes != null && aTypes.Length > 0)
                {
                    for (int i = 0; i < aTypes.Length; i++)
                    {
                        // Names start at @0, matching the placeholders from
                        // ConstructTObjectTypeStringPara position by position. Spaces around a
                        // code are kept, so "'U', 'V'" binds " V" as @1.
                        theParam.Add(CreateSqlParameter("@" + i, aTypes[i].Replace("'",string.Empty), SqlDbType.Char));
                    }
                }
            }
            return theParam;
        }

        public string ConstructTObjectTypeStringPara(string aTypeString)
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(aTypeString))
            {
                string[] aTypes = aTypeString.Split(',');
                if (aTypes != null && aTypes.Length > 0)
                {
                    for (int i = 0; i < aTypes.Length;i++)
                    {
                        sb.Append("@" + i);
                        if (i != aTypes.Length-1)
                            sb.Append(", ");
                    }
                }
            }
            return sb.ToString();
        }
        #endregion ParamMethods    
    }        
}
