/*
 * Runs SQL Server metadata queries and commands for one connection profile string, and caches what
 * it learns about the server and its databases. The SQL text comes from SQLText, a SQLLib dialect
 * picked from the server version. That version is read lazily through GetLangVersion, which asks
 * TConnectionManager for login info. Most methods call RequestConnection, run their statement
 * through ExecuteReader, ExecuteNonQuery, ExecuteScalar or a DataSet fill, and close the
 * connection in finally unless ConnHandle points at a shared one. A new non-shared session first
 * passes through InitConnection, which issues the ANSI_NULLS and QUOTED_IDENTIFIER settings.
 * Changing ProfileString clears the cached database list, the type list and the other cached
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.SQLSvr.Business.Common
{
    /// <summary>
    /// Database access helper
    /// Do not use members before calling Init
    /// </summary>
    public class TDBAccessHelper : IDisposable
    {
        /// <summary>
        /// Command timeout in seconds, used by most commands built here; StartTran and RollbackTran
        /// use 0 instead, which removes the limit.
        /// </summary>
        public const int COMMAND_TIMEOUT = 60;

        /// <summary>
        /// GetLangVersion keeps DBVersionStr up to the first occurrence of this text, then appends
        /// it again followed by DBVersionNumber.
        /// </summary>
        private const string C_Version_Delimiter = " - ";
        private const string C_Version_Dot = ".";

        /// <summary>
        /// these 4 types of database edition need to check 
        /// and an execption will be thrown if lower than 
        /// </summary>
        private const string DBEDITONEXPRESS = "Express Edition";
        private const string DBEDITONSQLAZURE = "SQL Azure";
        private const string DBEDITONSTANDARD = "Standard Edition";
        private const string DBEDITONENTERPRISE = "Enterprise Edition";

        #region Members
        
        /// <summary>
        /// Unknown means not yet loaded: SQLSvrVersion and SQLSvrMajorVersionforDisplay call
        /// GetLangVersion while it stays Unknown.
        /// </summary>
        private DBVersions FDBVersion = DBVersions.Unknown;
        /// <summary>
        /// Edition read by GetLangVersion; SQLSvrEditions reloads it while it is Unknown.
        /// </summary>
        private DBEditions FDBEditons = DBEditions.Unknown;
        private string FSQLSvrMajorVersionforDisplay = "";
        /// <summary>
        /// An empty string means not loaded yet: the CurrentSchema, CurrentDatabase and CurrentUser
        /// getters call InitCurrentDBSchameUser when their field is empty.
        /// </summary>
        private string FCurrentSchema = "";
        private string FCurrentDatabase = "";
        /// <summary>
        /// The database the login lands on, as read by InitCurrentDBSchameUser; TryToSetUser skips
        /// ChangeDatabase when the target equals it.
        /// </summary>
        private string FDefaultDatabase = "";
        private string FCurrentUser = "";
        /// <summary>
        /// SetUser issues no statement when the requested user equals this value, so while it is
        /// still empty every non-empty user name triggers the statement.
        /// </summary>
        private string FDefaultUser = "";
        private string FLanguage = "";
        /// <summary>
        /// Null means not loaded; GetDatabases fills it and the ProfileString setter empties it
        /// under a lock before InitVariables sets it to null.
        /// </summary>
        protected List<TDatabase> FDatabases = null;
        /// <summary>
        /// Cache for GetTypes; null means not loaded yet.
        /// </summary>
        private List<TDBType> FDatabaseTypes = null;
        private string FConnProfileStr = "";
        /// <summary>
        /// -1 means no shared connection; any other value is looked up with
        /// TConnectionManager.FindConnectionByHandle and is never closed by this class.
        /// </summary>
        private int FConnHandle = -1;
        /// <summary>
        /// Cached dialect object; SQLText replaces it whenever its ServerVersion differs from the
        /// current server version.
        /// </summary>
        private SQLLib FSQLText;
        /// <summary>
        /// Re-entrancy guard for GetLangVersion. While it is true, nested GetLangVersion calls
        /// return at once and InitConnection skips its session setup, because that setup reads
        /// SQLText, which reads SQLSvrVersion, which calls GetLangVersion.
        /// </summary>
        private bool FGettingVersion = false;
        private string FConnectToDatabase = "";
        /// <summary>
        /// Reading this may call GetLangVersion through SQLSvrVersion. Each case builds a new
        /// dialect only when none exists or the cached one was built for another version. For
        /// example, a server reporting SQL2016 gets a SQLLib2k12 created with SQL2016.
        /// </summary>
        public SQLLib SQLText
        {
            get
            {
                switch (SQLSvrVersion)
                {
                    case DBVersions.SQL2000:
                        if (FSQLText == null || FSQLText.ServerVersion != SQLSvrVersion)
                            FSQLText = new SQLLib(SQLSvrVersion);
                        break;

                    case DBVersions.SQL2005:
                        if (FSQLText == null || FSQLText.ServerVersion != SQLSvrVersion)
                            FSQLText = new SQLLib2K5(SQLSvrVersion);
                        break;
                    case DBVersions.SQL2012:
                    // The connection layer also reports the releases after 2012; they take its dialect.
                    case DBVersions.SQL2014:
                    case DBVersions.SQL2016:
                    case DBVersions.SQL2017:
                        if (FSQLText == null || FSQLText.ServerVersion != SQLSvrVersion)
                            FSQLText = new SQLLib2k12(SQLSvrVersion);
                        break;
                    case DBVersions.SQLAzure:
                        if (FSQLText == null || FSQLText.ServerVersion != SQLSvrVersion)
                            FSQLText = new SQLLibAzure(SQLSvrVersion);
                        break;

                    // SQL2008 and SQL2008R2 share the SQLLib2K8 dialect.
                    case DBVersions.SQL2008:
                    case DBVersions.SQL2008R2:
                        if (FSQLText == null || FSQLText.ServerVersion != SQLSvrVersion)
                            FSQLText = new SQLLib2K8(SQLSvrVersion);
                        break;
                }

                // A version with no case, such as Unknown, returns whatever was cached before,
                // which is null if no dialect was ever built.
                return FSQLText;
            }

        }

        /// <summary>
        /// Setting any value other than -1 makes SharedConnection true, so every later
        /// RequestConnection returns that connection and the finally blocks stop closing it.
        /// </summary>
        public int ConnHandle
        {
            get { return FConnHandle; }
            set { FConnHandle = value; }
        }

        /// <summary>
        /// Setting a different profile clears the cached lists and resets all cached values,
        /// including ConnHandle and ConnectToDatabase, before storing the new string. Setting the
        /// same string does nothing.
        /// </summary>
        public string ProfileString
        {
            get
            {
                return FConnProfileStr;
            }
            set
            {
                if (FConnProfileStr != value)
                {
                    // The list is emptied in place, so any caller still holding the list returned
                    // by Databases sees it empty. InitVariables then drops the reference.
                    if (FDatabases != null)
                    {
                        lock (FDatabases)
                            FDatabases.Clear();
                    }
                    if (FDatabaseTypes != null)
                    {
                        lock (FDatabaseTypes)
                            FDatabaseTypes.Clear();
                    }
                    // InitVariables blanks FConnProfileStr, so the new value must be stored after
                    // it.
                    InitVariables();
                    FConnProfileStr = value;
                }
            }
        }

        /// <summary>
        /// read the connect to Database part from OriginalConnString
        /// then crop this part to generate ConnectToDatatbase in ConnectString
        /// </summary>
        public string ConnectToDatabase
        {
            // Set by the constructor from ExtractTheConnectToDatabase and copied by CopyData. A
            // later ProfileString change resets it to empty through InitVariables and does not
            // extract it again.
            get
            {
                return FConnectToDatabase;
            }
        }

        /// <summary>
        /// While GetLangVersion is already running, this returns Unknown, because the nested call
        /// does nothing.
        /// </summary>
        public DBVersions SQLSvrVersion
        {
            get
            {
                if (FDBVersion == DBVersions.Unknown)
                {
                    GetLangVersion();
                }
                return FDBVersion;
            }
        }
        /// <summary>
        /// Loaded together with the version by GetLangVersion; a call made while that load is in
        /// progress returns Unknown.
        /// </summary>
        public DBEditions SQLSvrEditions
        {
            get
            {
                if (FDBEditons == DBEditions.Unknown)
                {
                    GetLangVersion();
                }
                return FDBEditons;
            }
        }
        /// <summary>
        /// The guard checks FDBVersion, not this string, so an empty display string with a known
        /// version is returned as it is.
        /// </summary>
        public string SQLSvrMajorVersionforDisplay
        {
            get
            {
                if (FDBVersion == DBVersions.Unknown)
                {
                    GetLangVersion();
                }
                return FSQLSvrMajorVersionforDisplay;
            }
        }
        /// <summary>
        /// InitCurrentDBSchameUser also overwrites the current database and user, so reading any
        /// one of these three properties can refresh the other two.
        /// </summary>
        public string CurrentSchema
        {
            get
            {
                if (FCurrentSchema == "")
                {
                    InitCurrentDBSchameUser();
                }
                return FCurrentSchema;
            }
        }
        /// <summary>
        /// The setter only stores the name; no SET USER statement is sent to the server. An empty
        /// value makes the next read query the server again.
        /// </summary>
        public string CurrentUser
        {
            get
            {
                if (FCurrentUser == "")
                {
                    InitCurrentDBSchameUser();
                }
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
        /// The name is stored before InitCurrentSchameUser runs, because that method opens its
        /// connection with FCurrentDatabase as the catalog and then reloads the schema and user for
        /// it.
        /// </summary>
        public string CurrentDatabase
        {
            get
            {
                if (FCurrentDatabase == "")
                {
                    InitCurrentDBSchameUser();
                }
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
        /// Filled by GetLangVersion from the login's default language.
        /// </summary>
        public string Language
        {
            get
            {
                if (FLanguage == "")
                {
                    GetLangVersion();
                }
                return FLanguage;
            }
        }

        /// <summary>
        /// In the application, the Conn session is shared or isolated.
        /// </summary>
        public bool SharedConnection
        {
            // True exactly when ConnHandle is not -1.
            get
            {
                return FConnHandle != -1;
            }
        }
       
        #endregion

        #region Constructors

        /// <summary>
        /// The delegated constructor resets state and stores the source's profile string; CopyData
        /// then overwrites the cached values, including ConnHandle, so the copy shares the source's
        /// connection if it had one.
        /// </summary>
        public TDBAccessHelper(TDBAccessHelper aDBAccessHelper)
            :this(aDBAccessHelper.ProfileString)
        {
            CopyData(aDBAccessHelper);
        }

        /// <summary>
        /// InitVariables leaves FConnProfileStr empty, so the ProfileString setter runs its reset
        /// path for any non-empty profile. FConnectToDatabase is assigned last because that reset
        /// would blank it.
        /// </summary>
        public TDBAccessHelper(string aProfileString)
        {
            InitVariables();
            ProfileString = aProfileString;
            FConnectToDatabase = ExtractTheConnectToDatabase(aProfileString);
        }
        #endregion

        #region Privates

        /// <summary>
        /// Resets cached values to their not-loaded markers. FDBEditons, FSQLText and
        /// FGettingVersion are left as they are; SQLText rebuilds its dialect once the reported
        /// version changes.
        /// </summary>
        private void InitVariables()
        {
            FDBVersion = DBVersions.Unknown;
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
        /// Fills language, version, edition and display string in one call to
        /// TConnectionManager.RequestLoginInfo, using a profile that carries ProfileString. The
        /// flag is reset in finally, so a failed request does not block later attempts. Fields
        /// assigned before the failure keep their new values.
        /// </summary>
        private void GetLangVersion()
        {
            if (!FGettingVersion)
            {
                FGettingVersion = true;
                try
                {
                    ConnectionProfile tConnectionProfile = new ConnectionProfile();
                    tConnectionProfile.ProfileString = ProfileString;
                    TConnectionManager.RequestLoginInfo(ref tConnectionProfile);
                    FLanguage = tConnectionProfile.DefLanguage;
                    FDBVersion = tConnectionProfile.DBVersion;
                    FDBEditons = tConnectionProfile.DBEdition;
                    if (!string.IsNullOrEmpty(tConnectionProfile.DBVersionStr))
                    {
                        // DBVersionStr must contain " - ", otherwise IndexOf returns -1 and
                        // Substring throws. For "Microsoft SQL Server 2008 R2 (RTM) - 10.50.1600.1
                        // (X64) ..." the result is "Microsoft SQL Server 2008 R2 (RTM) - "
                        // followed by DBVersionNumber.
                        FSQLSvrMajorVersionforDisplay = tConnectionProfile.DBVersionStr.Substring(0, tConnectionProfile.DBVersionStr.IndexOf(C_Version_Delimiter))
                                    + C_Version_Delimiter
                                    + tConnectionProfile.DBVersionNumber;
                    }
                }
                finally
                { FGettingVersion = false; }
            }
        }

        /// <summary>
        /// servers other than these 4 categories do not need to be specially treated and will return value of as the default type DBEditions.unkown
        /// </summary>
        /// <param name="aEditionStr"></param>
        /// <returns></returns>
        private DBEditions DecodeVersionCategory(string aEditionStr)
        {
            //since Enterprise and Standard both contain the string "Enterprise" as shown
            //example:
            //Microsoft SQL Server 2008 R2 (RTM) - 10.50.1600.1 (X64)   Apr  2 2010 15:48:46   Copyright (c) Microsoft Corporation  Enterprise Edition (64-bit) on Windows NT 6.1 <X64> (Build 7600: )
            //Microsoft SQL Server 2008 R2 (RTM) - 10.50.1600.1 (X64)   Apr  2 2010 15:53:02   Copyright (c) Microsoft Corporation  Standard Edition (64-bit) on Windows NT 6.1 <X64> (Build 7600: )
            //so Enterprise should be detected first
            if (aEditionStr.IndexOf(DBEDITONENTERPRISE)>=0)
            { 
                return DBEditions.Enterprise;
            }
            else if (aEditionStr.IndexOf(DBEDITONEXPRESS)>=0)
            {
                return DBEditions.Express;
            }
            else if (aEditionStr.IndexOf(DBEDITONSQLAZURE)>=0)
            {
                return DBEditions.SQLAzure;
            }
            else if (aEditionStr.IndexOf(DBEDITONSTANDARD)>=0)
            {
                return DBEditions.Standard;
            }
            else
            {
                return DBEditions.Unknown;
            }
        }
         
        /// <summary>
        /// Runs CurrentDBSchameUserSQL on a connection to the login's default catalog and reads
        /// only the first row: column 0 is the database, column 1 the schema and column 2 the user.
        /// The database and user are stored as both current and default values. With no row the
        /// fields stay empty, so the next getter access queries again.
        /// </summary>
        private void InitCurrentDBSchameUser()
        {
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                using (SqlDataReader tReader = ExecuteReader(tSqlConn, SQLText.CurrentDBSchameUserSQL, null))
                {
                    if (tReader.Read())
                    {
                        FCurrentDatabase = tReader.GetString(0);
                        FDefaultDatabase = tReader.GetString(0);
                        // A NULL schema is stored as "guest".
                        FCurrentSchema = (tReader.IsDBNull(1)) ? "guest" : tReader.GetString(1);
                        FDefaultUser = tReader.GetString(2);
                        FCurrentUser = tReader.GetString(2);
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }

        /// <summary>
        /// Same query as InitCurrentDBSchameUser, but on a connection opened with FCurrentDatabase
        /// as its catalog, and it leaves FCurrentDatabase and FDefaultDatabase unchanged. On a
        /// shared connection the catalog argument is ignored, so the query runs in whatever
        /// database that connection is using.
        /// </summary>
        private void InitCurrentSchameUser()
        {
            SqlConnection tSqlConn = RequestConnection(FCurrentDatabase);
            try
            {
                using (SqlDataReader tReader = ExecuteReader(tSqlConn, SQLText.CurrentDBSchameUserSQL, null))
                {
                    if (tReader.Read())
                    {
                        FCurrentSchema = (tReader.IsDBNull(1)) ? "guest" : tReader.GetString(1);
                        FDefaultUser = tReader.GetString(2);
                        FCurrentUser = tReader.GetString(2);
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                {
                    tSqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Linear search with case-sensitive string equality; returns the first match, or null when
        /// the list is not loaded or holds no such name.
        /// </summary>
        private TDatabase GetDatabaseByName(string aName)
        {
            TDatabase tDatabase = null;
            if (FDatabases != null)
            {
                foreach (TDatabase vDatabase in FDatabases)
                {
                    if (vDatabase.Name == aName)
                    {
                        tDatabase = vDatabase;
                        break;
                    }
                }
            }
            return tDatabase;
        }

        private bool IsAnsiNulls(SqlConnection aConnection)
        {
            string tSQL = SQLText.GetAnsiNulls(QuotationString(aConnection.Database));
            SqlParameter para = CreateSqlParameter("@a", QuotationString(aConnection.Database), SqlDbType.NVarChar);
            
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.IsAnsiNulls, the SQL: \r\n" + tSQL);
            using (SqlCommand tmpSC = new SqlCommand(tSQL, aConnection))
            {
                tmpSC.CommandTimeout = COMMAND_TIMEOUT;
                tmpSC.Parameters.Add(para);
                string tValue = tmpSC.ExecuteScalar().ToString();
                if (tValue.ToUpper() == "TRUE")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same check as the private overload, but on its own connection to the login's default
        /// catalog, and for the named database rather than the connection's.
        /// </summary>
        public bool IsAnsiNulls(string aDatabaseName)
        {
            string tSQL = SQLText.GetAnsiNulls(QuotationString(aDatabaseName));
            SqlParameter para = CreateSqlParameter("@a", QuotationString(aDatabaseName), SqlDbType.NVarChar);
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.IsAnsiNulls, the SQL: \r\n" + tSQL);
            // This connection is closed here unless it is shared.
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                using (SqlCommand tmpSC = new SqlCommand(tSQL, tSqlConn))
                {
                    tmpSC.CommandTimeout = COMMAND_TIMEOUT;
                    tmpSC.Parameters.Add(para);
                    string tValue = tmpSC.ExecuteScalar().ToString();
                    if (tValue.ToUpper() == "TRUE")
                    {
                        return true;
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return false;
        }

        /// <summary>
        /// Same pattern as IsAnsiNulls, using the ANSI_PADDING query from the dialect.
        /// </summary>
        public bool IsAnsiPandding(string aDatabaseName)
        {
            string tSQL = SQLText.GetAnsiPadding(QuotationString(aDatabaseName));
            SqlParameter para = CreateSqlParameter("@a", QuotationString(aDatabaseName), SqlDbType.NVarChar);
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.IsAnsiPandding, the SQL: \r\n" + tSQL);
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                using (SqlCommand tmpSC = new SqlCommand(tSQL, tSqlConn))
                {
                    tmpSC.CommandTimeout = COMMAND_TIMEOUT;
                    tmpSC.Parameters.Add(para);
                    string tValue = tmpSC.ExecuteScalar().ToString();
                    if (tValue.ToUpper() == "TRUE")
                    {
                        return true;
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return false;

        }
        /// <summary>
        /// Drop plan guide function only support SQL Server 2005 and above.
        /// </summary>
        /// <param name="aPlanGuideName"></param>
        /// <param name="aErrorMessage"></param>
        /// <returns></returns>
        public bool DropPlanGuide(string aPlanGuideName, out string aErrorMessage)
        {
            bool isSucess = false;
            aErrorMessage = string.Empty;
            try
            {
                string tSQL = SQLText.GetDropPlanGuide(QuotationAndBracketString(aPlanGuideName));
                SqlParameter para = CreateSqlParameter("@a", QuotationAndBracketString(aPlanGuideName), SqlDbType.NVarChar);
                TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.DropPlanGuide, the SQL: \r\n" + tSQL);
                SqlConnection tSqlConn = RequestConnection();
                try
                {
                    using (SqlCommand tmpSC = new SqlCommand(tSQL, tSqlConn))
                    {
                        tmpSC.CommandTimeout = COMMAND_TIMEOUT;
                        tmpSC.Parameters.Add(para);
                        tmpSC.ExecuteNonQuery();
                    }
                }
                finally
                {
                    if (!SharedConnection)
                        tSqlConn.Close();
                }

                isSucess = true;
            }
            catch (Exception ex)
            {
                aErrorMessage = ex.Message;
                isSucess = false;
            }
            return isSucess;

        }

        /// <summary>
        /// Get SQL plan guide name.
        /// </summary>
        /// <param name="aQueryText"></param>
        /// <param name="isEnable"></param>
        /// <returns></returns>
        public string GetSinglePlanGuideName(string aQueryText, out bool isEnable)
        {
            string tSQL = SQLText.GetSingleSQLPlanGuideName(aQueryText);
            List<SqlParameter> paras = new List<SqlParameter>();
            SqlParameter para = CreateSqlParameter("@a", aQueryText, SqlDbType.NVarChar);
            paras.Add(para);
            
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.GetSinglePlanGuideName, the SQL: \r\n" + tSQL);
            SqlConnection tSqlConn = RequestConnection();
            string result = null;
            bool isEna = false;
            try
            {
                using (SqlDataReader reader = ExecuteReader(tSqlConn, tSQL, paras))
                {
                    if (reader.Read())
                    {
                        result = reader.GetString(0);
                        isEna = (!reader.GetBoolean(1));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            isEnable = isEna;
            return result;

        }

        /// <summary>
        /// Get batch plan guide name.
        /// </summary>
        /// <param name="aQueryText"></param>
        /// <param name="aScopeBatch"></param>
        /// <param name="isEnalbe"></param>
        /// <returns></returns>
        public string GetBatchPlanGuideName(string aQueryText, string aScopeBatch, out bool isEnalbe)
        {
            string tSQL = SQLText.GetBatchPlanGuideName(aQueryText,aScopeBatch);
            List<SqlParameter> paras = new List<SqlParameter>();
            SqlParameter para1 = CreateSqlParameter("@a", aQueryText, SqlDbType.NVarChar);
            paras.Add(para1);
            SqlParameter para2 = CreateSqlParameter("@b", aScopeBatch, SqlDbType.NVarChar);
            paras.Add(para2);
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.GetBatchPlanGuideName, the SQL: \r\n" + tSQL);
            SqlConnection tSqlConn = RequestConnection();
            string result = null;
            bool isEna = false;
            try
            {
                using (SqlDataReader reader = ExecuteReader(tSqlConn, tSQL, paras))
                {
                    if (reader.Read())
                    {
                        result = reader.GetString(0);
                        isEna = (!reader.GetBoolean(1));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            isEnalbe = isEna;
            return result;

        }

        /// <summary>
        /// Get object plan guide name.
        /// </summary>
        /// <param name="aObjectName"></param>
        /// <param name="aQueryText"></param>
        /// <param name="isEnable"></param>
        /// <returns></returns>
        public string GetObjectPlanGuideName(string aObjectName, string aQueryText, out bool isEnable)
        {
            string tSQL = SQLText.GetObjectPlanGuideName(aObjectName, aQueryText);
            List<SqlParameter> paras = new List<SqlParameter>();
            SqlParameter para1 = CreateSqlParameter("@a", aObjectName, SqlDbType.NVarChar);
            paras.Add(para1);
            SqlParameter para2 = CreateSqlParameter("@b", aQueryText, SqlDbType.NVarChar);
            paras.Add(para2);
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.GetBatchPlanGuideName, the SQL: \r\n" + tSQL);
            SqlConnection tSqlConn = RequestConnection();
            string result = null;
            bool isEna = false;
            try
            {
                using (SqlDataReader reader = ExecuteReader(tSqlConn, tSQL, paras))
                {
                    if (reader.Read())
                    {
                        result = reader.GetString(0);
                        isEna = (!reader.GetBoolean(1));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            isEnable = isEna;
            return result;

        }

        /// <summary>
        /// Mirrors the private IsAnsiNulls for QUOTED_IDENTIFIER on the caller's connection, which
        /// it leaves open.
        /// </summary>
        private bool IsQuotedIdentifier(SqlConnection aConnection)
        {
            string tSQL = SQLText.GetQuotedIdentifier(QuotationString(aConnection.Database));
            SqlParameter para = CreateSqlParameter("@a", QuotationString(aConnection.Database), SqlDbType.NVarChar);
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.IsQuotedIdentifier, the SQL: \r\n" + tSQL);
            using (SqlCommand tmpSC = new SqlCommand(tSQL, aConnection))
            {
                tmpSC.CommandTimeout = COMMAND_TIMEOUT;
                tmpSC.Parameters.Add(para);
                string tValue = tmpSC.ExecuteScalar().ToString();
                if (tValue.ToUpper() == "TRUE")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends nothing for an empty name or for a name equal to FDefaultUser, compared
        /// case-sensitively; otherwise runs the dialect's SET USER text on the given connection.
        /// </summary>
        private void SetUser(SqlConnection aConnection, string aUser)
        {
            if (aUser != "")
            {
                if (aUser != FDefaultUser)
                {
                    string tSQL = SQLText.SetUser(aUser);
                    SqlParameter para = CreateSqlParameter("@a", aUser, SqlDbType.NVarChar);
                    TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.SetUser, the SQL: \r\n" + tSQL);
                    using (SqlCommand tmpSC = new SqlCommand(tSQL, aConnection))
                    {
                        tmpSC.CommandTimeout = COMMAND_TIMEOUT;
                        tmpSC.Parameters.Add(para);
                        tmpSC.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Called for each new non-shared session. For each of the two options, the setting object
        /// can force it on or off; any other value copies the database's own setting, read on this
        /// same connection. Any failure is rethrown as a new Exception with the original as its
        /// inner exception.
        /// </summary>
        private void InitConnection(SqlConnection aConnection)
        {
            if (FGettingVersion)
                return;
            try
            {
                bool tAnsiNulls;
                if (TParaComm.TParaDBSetting.Instance.AnsiNullOption.Value == rcCommon.Para_Value_SetAnsiNullOn)
                    tAnsiNulls = true;
                else if (TParaComm.TParaDBSetting.Instance.AnsiNullOption.Value == rcCommon.Para_Value_SetAnsiNullOff)
                    tAnsiNulls = false;
                else
                    tAnsiNulls = IsAnsiNulls(aConnection);

                bool tQuotedIdentifier;
                if (TParaComm.TParaDBSetting.Instance.QuotedIdOption.Value == rcCommon.Para_Value_SetQuotedIdentifierOn)
                    tQuotedIdentifier = true;
                else if (TParaComm.TParaDBSetting.Instance.QuotedIdOption.Value == rcCommon.Para_Value_SetQuotedIdentifierOff)
                    tQuotedIdentifier = false;
                else
                    tQuotedIdentifier = IsQuotedIdentifier(aConnection);

                // Both values are determined before either SET statement runs, so both
                // database-setting queries see the session as it was opened.
                ExecuteNonQuery(aConnection, SQLText.SetAnsiNulls(tAnsiNulls), null);
                ExecuteNonQuery(aConnection, SQLText.SetQuotedIdentifier(tQuotedIdentifier), null);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurs during Init Connection from database.", ex);
            }
        }

        /// <summary>
        /// GetDatabases assigns FDatabases as a side effect. An empty result leaves an empty list
        /// rather than null, so the query is not repeated.
        /// </summary>
        protected List<TDatabase> Databases
        {
            get
            {
                if (FDatabases == null)
                {
                    GetDatabases();
                }
                return FDatabases;
            }
        }

        #endregion

        #region Internals

        /// <summary>
        /// Returns null for a null connection and for a SqlException with number 229 or 2557. Any
        /// other failure is wrapped in a new Exception. SqlDataAdapter.Fill opens a closed
        /// connection itself and closes it again. Only the first result table is returned, and the
        /// caller's SqlParameter objects stay attached to the disposed command.
        /// </summary>
        protected DataTable ExecuteSQLStatement_Select(SqlConnection aSqlConn, string aSQLStatement, List<SqlParameter> aCommandParameters)
        {
            if (aSqlConn != null)
            {
                try
                {
                    TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.ExecuteSQLStatement_Select, the SQL: \r\n" + aSQLStatement);
                    using (SqlDataAdapter SDA = new SqlDataAdapter())
                    {
                        DataSet tDS = new DataSet();
                        SqlCommand tSqlCommand = new SqlCommand(aSQLStatement, aSqlConn);
                        tSqlCommand.CommandTimeout = COMMAND_TIMEOUT;
                        if (aCommandParameters != null && aCommandParameters.Count > 0)
                        {
                            tSqlCommand.Parameters.AddRange(aCommandParameters.ToArray());
                        }
                        SDA.SelectCommand = tSqlCommand;
                        SDA.Fill(tDS);
                        SDA.SelectCommand.Dispose();
                        if (tDS.Tables.Count > 0 && tDS.Tables[0] != null)
                        {
                            return tDS.Tables[0];
                        }
                    }
                }
                catch (SqlException ex)
                {
                    //user must have permission to Create,Update or Retrieve this table. So it is right for this error passing.
                    if (ex.Number != 229 && ex.Number != 2557)
                    {
                        throw new Exception("Error occurs during browsing data from database.", ex);
                    }
                }
                    
                catch (Exception ex)
                {
                    throw new Exception("Error occurs during browsing data from database.", ex);
                }
            }
            return null;

        }

        /// <summary>
        /// Special method for SQLAzure Temp Table
        /// </summary>
        /// <param name="aSqlConn"></param>
        /// <param name="aSQLStatement"></param>
        /// <returns></returns>
        protected DataTable ExecuteSQLStatement_Select_SQLAzureTempTable(SqlConnection aSqlConn, string aSQLStatement)
        {
            if (aSqlConn != null)
            {
                try
                {
                    TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.ExecuteSQLStatement_Select, the SQL: \r\n" + aSQLStatement);

                    SqlCommand tSqlCommand = new SqlCommand(aSQLStatement, aSqlConn);
                    SqlDataReader tSqlDataReader = tSqlCommand.ExecuteReader();
                    DataTable tDataTable;
                    using (tSqlDataReader)
                    {
                        tDataTable = new DataTable();
                        DataColumn tColumn;
                        tColumn = new DataColumn();
                        tColumn.ColumnName = "COLUMN_NAME";
                        tColumn.DataType = System.Type.GetType("System.String");
                        tDataTable.Columns.Add(tColumn);
                        tColumn = new DataColumn();
                        tColumn.ColumnName = "TYPE_NAME";
                        tColumn.DataType = System.Type.GetType("System.String");
                        tDataTable.Columns.Add(tColumn);

                        DataRow tDataRow;
                        for (int i = 0; i < tSqlDataReader.FieldCount; i++)
                        {
                            tDataRow = tDataTable.NewRow();
                            tDataRow["COLUMN_NAME"] = tSqlDataReader.GetName(i);
                            tDataRow["TYPE_NAME"] = tSqlDataReader.GetDataTypeName(i);
                            tDataTable.Rows.Add(tDataRow);
                        }
                    }
                    return tDataTable;
                }
                catch (SqlException ex)
                {
                    //user must have permission to Create,Update or Retrieve this table. So it is right for this error passing.
                    if (ex.Number != 229 && ex.Number != 2557)
                    {
                        throw new Exception("Error occurs during browsing data from database.", ex);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error occurs during browsing data from database.", ex);
                }
            }
            return null;

        }

        /// <summary>
        /// SQLAzure doesn't support SqlDataAdapter SqlDataReader.IsClosed 
        /// </summary>
        /// <param name="aSqlConn"></param>
        /// <param name="aSQLStatement"></param>
        /// <returns></returns>
        protected DataSet ExecuteSQLStatement_SelectResultDataSet(SqlConnection aSqlConn, string aSQLStatement, List<SqlParameter> aCommandParameters)
        {
            if (aSqlConn != null)
            {
                try
                {
                    TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.ExecuteSQLStatement_SelectResultDataSet, the SQL: \r\n" + aSQLStatement);
                    using (SqlDataAdapter SDA = new SqlDataAdapter())
                    {
                        DataSet tDS = new DataSet();
                        SDA.SelectCommand = new SqlCommand(aSQLStatement, aSqlConn);
                        SDA.SelectCommand.CommandTimeout = COMMAND_TIMEOUT;
                        if (aCommandParameters != null && aCommandParameters.Count > 0)
                        {
                            SDA.SelectCommand.Parameters.AddRange(aCommandParameters.ToArray());
                        }
                        SDA.Fill(tDS);

                        SDA.SelectCommand.Dispose();
                        if (tDS.Tables.Count > 0)
                        {
                            return tDS.Copy();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
            return null;

        }

        /// <summary>
        /// The SQL must return columns named schemaname, name and type; GetOrdinal throws if any is
        /// missing. The connection is opened with aDBName as its catalog, and each row becomes a
        /// TDBObject whose type code is mapped by StrToObjectType.
        /// </summary>
        protected List<TDBObject> GetObjectList(string aDBName, string aSQL, List<SqlParameter> aCommandParameters)
        {
            List<TDBObject> list = new List<TDBObject>();
            
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.GetObjectList0, the SQL: \r\n" + aSQL);
            SqlConnection tSqlConn = RequestConnection(aDBName);
            try
            {
                using (SqlDataReader tSqlDataReader = ExecuteReader(tSqlConn, aSQL, aCommandParameters))
                {
                    int schemaOrd = tSqlDataReader.GetOrdinal("schemaname");
                    int nameOrd = tSqlDataReader.GetOrdinal("name");
                    int typeOrd = tSqlDataReader.GetOrdinal("type");
                    while (tSqlDataReader.Read())
                    {
                        list.Add(new TDBObject(aDBName, tSqlDataReader.GetString(schemaOrd), tSqlDataReader.GetString(nameOrd), StrToObjectType(tSqlDataReader.GetString(typeOrd))));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return list;
        }

        /// <summary>
        /// Same as the overload above, except the schema comes from aSchema, so the SQL needs only
        /// the name and type columns.
        /// </summary>
        protected List<TDBObject> GetObjectList(string aDBName, string aSchema, string aSQL, List<SqlParameter> aCommandParameters)
        {
            List<TDBObject> list = new List<TDBObject>();
            
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.GetObjectList1, the SQL: \r\n" + aSQL);
            SqlConnection tSqlConn = RequestConnection(aDBName);
            try
            {
                using (SqlDataReader tSqlDataReader = ExecuteReader(tSqlConn, aSQL, aCommandParameters))
                {
                    int nameOrd = tSqlDataReader.GetOrdinal("name");
                    int typeOrd = tSqlDataReader.GetOrdinal("type");
                    while (tSqlDataReader.Read())
                    {
                        list.Add(new TDBObject(aDBName, aSchema, tSqlDataReader.GetString(nameOrd), StrToObjectType(tSqlDataReader.GetString(typeOrd))));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return list;
        }

        /// <summary>
        /// Column 0 must be a non-NULL string in every row, since GetString throws on NULL. Runs on
        /// a connection to the login's default catalog.
        /// </summary>
        protected List<string> GetFirstColAsStringList(string aSQLText, List<SqlParameter> aCommandParameters)
        {
            List<string> list = new List<string>();
            
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.GetFirstColAsStringList, the SQL: \r\n" + aSQLText);
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                using (SqlDataReader tSqlDataReader = ExecuteReader(tSqlConn, aSQLText, aCommandParameters))
                {
                    while (tSqlDataReader.Read())
                    {
                        list.Add(tSqlDataReader.GetString(0));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return list;
        }

        /// <summary>
        /// Static functions
        /// </summary>
        /// <param name="aType"></param>
        /// <returns></returns>

        public static TObjectType StrToObjectType(string aType)
        {
            TObjectType toType = TObjectType.Unknow;
            switch (aType.Trim())
            {
                case "AF":
                    toType = TObjectType.CLRAggregateFunction;
                    break;
                case "C":
                    toType = TObjectType.CheckConstraint;
                    break;
                case "D":
                    toType = TObjectType.Default;
                    break;
                case "F":
                    toType = TObjectType.ForeignKeyConstraint;
                    break;
                case "PK":
                    toType = TObjectType.PrimaryKeyConstraint;
                    break;
                case "P":
                    toType = TObjectType.StoredProcedure;
                    break;
                case "PC":
                    toType = TObjectType.CLRStoredProcedure;
                    break;
                case "FN":
                    toType = TObjectType.ScalarFunction;
                    break;
                case "FS":
                    toType = TObjectType.CLRScalarFunction;
                    break;
                case "FT":
                    toType = TObjectType.CLRTableFunction;
                    break;
                case "R":
                    toType = TObjectType.Rule;
                    break;
                case "IF":
                    toType = TObjectType.InLinedTableFunction;
                    break;
                case "RF":
                    toType = TObjectType.ReplicationFilterStoredProcedure;
                    break;
                case "S":
                case "IT":
                    toType = TObjectType.SystemTable;
                    break;
                case "SN":
                    toType = TObjectType.Synonym;
                    break;
                case "SQ":
                    toType = TObjectType.ServiceQueue;
                    break;
                case "TA":
                    toType = TObjectType.CLRTrigger;
                    break;
                case "TR":
                    toType = TObjectType.Trigger;
                    break;
                case "TF":
                    toType = TObjectType.TableFunction;
                    break;
                case "U":
                    toType = TObjectType.UserTable;
                    break;
                case "UQ":
                    toType = TObjectType.UniqueConstraint;
                    break;
                case "V":
                    toType = TObjectType.View;
                    break;
                case "X":
                    toType = TObjectType.ExtendedStoredProcedure;
                    break;
            }
            return toType;
        }


        /// <summary>
        /// Quotes are doubled before bracketing, so the result can sit inside a single-quoted
        /// literal: "it's" becomes "[it''s]".
        /// </summary>
        public static string QuotationAndBracketString(string aOriginalStr)
        {
            string tQuotationString = QuotationString(aOriginalStr);
            return BracketString(tQuotationString);
        }

        /// <summary>
        /// Generate Quotation string handing ' character itself
        /// </summary>
        /// <param name="aOriginalStr"></param>
        /// <returns></returns>
        public static string QuotationString(string aOriginalStr)
        {
            string tNewVarValueStr = "";
            char tTempChar;
            for (int i = 0; i < aOriginalStr.Length; i++)
            {
                tTempChar = aOriginalStr[i];
                switch ((char)tTempChar)
                {
                    case '\'':
                        tNewVarValueStr += "''";
                        break;
                    default:
                        tNewVarValueStr += tTempChar;
                        break;
                }
            }
            return tNewVarValueStr;
        }

        /// <summary>
        /// implement the reverse of QuotationString 
        /// </summary>
        /// <param name="aOriginalStr"></param>
        /// <returns></returns>
        public static string unQuotationString(string aOriginalStr)
        {
            return aOriginalStr.Replace("''", "'");
        }

        /// <summary>
        /// Strips one pair of enclosing quotes, with or without the N prefix: "'abc'" and "N'abc'"
        /// both give "abc". Doubled inner quotes are not undone, so "'it''s'" gives "it''s". Input
        /// without the enclosing quotes is returned unchanged.
        /// </summary>
        public static string RemoveVarValueQuotaion(string aOriginalStr)
        {
            string tVarValueStr = aOriginalStr;
            if (tVarValueStr.StartsWith("'") && tVarValueStr.EndsWith("'"))
            {
                tVarValueStr = tVarValueStr.Remove(0, 1);
                tVarValueStr = tVarValueStr.Remove(tVarValueStr.LastIndexOf("'"), 1);
            }
            else if (tVarValueStr.StartsWith("N'") && tVarValueStr.EndsWith("'"))
            {
                tVarValueStr = tVarValueStr.Remove(0, 2);
                tVarValueStr = tVarValueStr.Remove(tVarValueStr.LastIndexOf("'"), 1);
            }
            return tVarValueStr;
        }

        /// <summary>
        /// Doubles each closing bracket, then wraps: "a]b" becomes "[a]]b]".
        /// </summary>
        public static string BracketString(string theOriginalString)
        {
            string tString = theOriginalString.Replace("]", "]]");
            return "[" + tString + "]";
        }

        /// <summary>
        /// Collapses doubled closing brackets first, then drops a leading "[" and a trailing "]".
        /// Trace for "[a]]b]": collapsing gives "[a]b]", stripping the front gives "a]b]", and
        /// stripping the end gives "a]b", the original name.
        /// </summary>
        public static string UnBracketString(string theQuotedString)
        {
            string tString = theQuotedString.Replace("]]", "]");
            if (tString.IndexOf("[") == 0)
            {
                tString = tString.Remove(0, 1);
            }
            if (tString.LastIndexOf("]") == tString.Length - 1)
            {
                tString = tString.Remove(tString.Length - 1);
            }
            return tString;
        }

        /// <summary>
        /// Takes the text between the first '_' and the first '@', and returns whatever follows the
        /// first comma in it. For "p_srv,db1@h" the slice is "srv,db1" and the result is "db1".
        /// Null or empty input, or a slice with no comma after its first character, gives "".
        /// </summary>
        public static string ExtractTheConnectToDatabase(string aConnProfile)
        {
            string tConnectToDatabase = "";

            if (!string.IsNullOrEmpty(aConnProfile))
            {
                //TKUTL4110 fix: conn profile should be checked on blank string
                int tust = aConnProfile.IndexOf('_');
                int tend = aConnProfile.IndexOf('@');

                // With no '_' the index is -1, so the slice starts at 0. A missing '@', or one
                // placed before the '_', makes the length negative and Substring throws.
                string tOriginalConnString = aConnProfile.Substring(tust + 1, tend - tust - 1);
                int tdbEdit = tOriginalConnString.IndexOf(',');
                if (tdbEdit > 0)
                {
                    tConnectToDatabase = tOriginalConnString.Substring(tdbEdit + 1, tOriginalConnString.Length - tdbEdit - 1);
                }
            }
            return tConnectToDatabase;
        }
        #endregion

        #region VirtualMethods

        /// <summary>
        /// Opens the connection if needed and returns a live reader. The caller must dispose the
        /// reader before the connection is closed or used for another command. Every exception is
        /// rethrown as a plain Exception carrying only the message, so the SqlException type, its
        /// number and its stack trace are lost to callers.
        /// </summary>
        public virtual SqlDataReader ExecuteReader(SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
                try
                {
                    TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.ExecuteReader, the SQL: \r\n" + aCmdText
                        + "\r\n the parameters: \r\n" + (aCommandParameters == null ? "" : aCommandParameters.ToString()));
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.CommandTimeout = COMMAND_TIMEOUT;
                        if (aConnection.State != ConnectionState.Open)
                        {
                            aConnection.Open();
                        }
                        cmd.Connection = aConnection;
                        cmd.CommandText = aCmdText;
                        cmd.CommandType = CommandType.Text;
                        if (aCommandParameters != null && aCommandParameters.Count > 0)
                        {
                            cmd.Parameters.AddRange(aCommandParameters.ToArray());
                        }
                        SqlDataReader FDr = cmd.ExecuteReader();
                        // Clearing detaches the caller's SqlParameter objects from this command,
                        // so the same list can later be added to another command.
                        cmd.Parameters.Clear();
                        return FDr;
                    }
                }
                catch (Exception exp)
                {
                    throw new Exception(exp.Message);
                }

        }

        /// <summary>
        /// Unlike ExecuteReader, exceptions pass through unwrapped. The result is the affected-row
        /// count from SqlCommand, which is -1 for statements such as SET.
        /// </summary>
        public int ExecuteNonQuery(SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
            int res = -1;
                TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.ExecuteNonQuery, the SQL: \r\n" + aCmdText
                        + "\r\n  the parameters: \r\n" + (aCommandParameters == null ? "" : aCommandParameters.ToString()));
                using (SqlCommand cmd = new SqlCommand())
                {
                    InitCommand(cmd, aConnection, aCmdText, aCommandParameters);
                
                    res = cmd.ExecuteNonQuery();
                
                    cmd.Parameters.Clear();
                }
                return res;
            
        }

        /// <summary>
        /// Returns the first column of the first row: null when there are no rows and DBNull.Value
        /// when that value is SQL NULL.
        /// </summary>
        public object ExecuteScalar(SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
            object val = null;
                TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.ExecuteScalar, the SQL: \r\n" + aCmdText
                       + "\r\n  the parameters: \r\n" + (aCommandParameters == null ? "" : aCommandParameters.ToString()));
                using (SqlCommand cmd = new SqlCommand())
                {
                    InitCommand(cmd, aConnection, aCmdText, aCommandParameters);
                    
                    val = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                }
       
            return val;
        }

        /// <summary>
        /// Shared setup for ExecuteNonQuery and ExecuteScalar: opens a closed connection, then sets
        /// the timeout, text, command type and parameters.
        /// </summary>
        private void InitCommand(SqlCommand aCommand, SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
            if (aConnection.State != ConnectionState.Open)
            {
                aConnection.Open();
            }
            aCommand.CommandTimeout = COMMAND_TIMEOUT;
            aCommand.Connection = aConnection;
            aCommand.CommandText = aCmdText;
            aCommand.CommandType = CommandType.Text;
            if (aCommandParameters != null && aCommandParameters.Count > 0)
            {
                aCommand.Parameters.AddRange(aCommandParameters.ToArray());
            }
        }

        #endregion

        #region Publics
        /// <summary>
        /// Copies ConnHandle, so the copy uses the same shared connection. Databases are cloned one
        /// by one with TDatabase.Clone. FDefaultUser, FDefaultDatabase, FDBEditons,
        /// FSQLSvrMajorVersionforDisplay and FDatabaseTypes are not copied and stay as the
        /// constructor left them.
        /// </summary>
        public void CopyData(TDBAccessHelper aSource)
        {
            FDBVersion = aSource.FDBVersion;
            FCurrentSchema = aSource.FCurrentSchema;
            FCurrentDatabase = aSource.FCurrentDatabase;
            FCurrentUser = aSource.FCurrentUser;
            FLanguage = aSource.FLanguage;
            FConnHandle = aSource.FConnHandle;
            FConnectToDatabase = aSource.FConnectToDatabase;

            if (aSource.FDatabases != null)
            {
                FDatabases = new List<TDatabase>();
                TDatabase db;
                foreach (TDatabase tDatabase in aSource.FDatabases)
                {
                    db = tDatabase.Clone();
                    FDatabases.Add(db);
                }
            }
        }

        public bool CheckConnection()
        {
            return CheckConnection(FConnProfileStr);
        }

        /// <summary>
        /// Delegates entirely to TConnectionManager.CheckConnProfile.
        /// </summary>
        public static bool CheckConnection(string aConnProfile)
        {
            return TConnectionManager.CheckConnProfile(aConnProfile);
        }

        /// <summary>
        /// When the cache is loaded, returns a fresh list of its names without querying. Otherwise
        /// it runs DatabasesSQL, and each row's column 0 becomes both a cached TDatabase and a
        /// returned name. Overrides should keep filling FDatabases, since Databases, GetUsers and
        /// GetSchemas rely on this call to do so.
        /// </summary>
        public virtual List<string> GetDatabases()
        {
            List<string> tList = new List<string>();
            if (FDatabases != null)
            {
                foreach (TDatabase tDatabase in FDatabases)
                {
                    tList.Add(tDatabase.Name);
                }
                return tList;
            }
            
            SqlConnection tSqlConn = RequestConnection();

            try
            {     
                    using (SqlDataReader tReader = ExecuteReader(tSqlConn, SQLText.DatabasesSQL, null))
                    {
                        FDatabases = new List<TDatabase>();
                        while (tReader.Read())
                        {
                            lock (FDatabases)
                                FDatabases.Add(new TDatabase( this, SQLSvrVersion, tReader.GetString(0)));
                            tList.Add(tReader.GetString(0));
                        }
                    }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
         
            return tList;
        }

        /// <summary>
        /// Loads the database list if needed, then looks up the name case-sensitively; an unknown
        /// name yields a new empty list.
        /// </summary>
        public List<string> GetUsers(string aDBName)
        {
            if (FDatabases == null)
            {
                GetDatabases();
            }
            TDatabase tDatabase = GetDatabaseByName(aDBName);
            if (tDatabase != null)
            {
                return tDatabase.Users;
            }
            return new List<string>();

        }

        public DataTable GetColumnsInfoByTableName(DataCondition aSelectDataCondition)
        {
            return GetColumnsInfo(aSelectDataCondition.DBName, aSelectDataCondition.SchemaName, aSelectDataCondition.TableName);
        }

        /// <summary>
        /// Only return common standard Database types
        /// </summary>
        /// <returns></returns>
        public List<TDBType> GetTypes()
        {
            List<TDBType> tList = new List<TDBType>();
            if (FDatabaseTypes != null)
            {
                foreach (TDBType tDBType in FDatabaseTypes)
                {
                    tList.Add(TDBType.Clone(tDBType));
                }
                return tList;
            }
            
            SqlConnection tSqlConn = RequestConnection();
            try
            {
            using (SqlDataReader tReader = ExecuteReader(tSqlConn, SQLText.GetSQLTypes, null))
                {
                    FDatabaseTypes = new List<TDBType>();
                    while (tReader.Read())
                    {
                        string name = string.Concat(tReader.GetValue(0));
                        string dbType = string.Concat(tReader.GetValue(1));
                        string Category = string.Concat(tReader.GetValue(2));

                        lock(FDatabaseTypes)
                            FDatabaseTypes.Add(new TDBType(name, Category, dbType));
                        tList.Add(new TDBType(name, Category, dbType));
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        
            
            return tList;
        }

        /// <summary>
        /// Same lookup pattern as GetUsers, returning the database's schema list.
        /// </summary>
        public List<string> GetSchemas(string aDBName)
        {
            if (FDatabases == null)
            {
                GetDatabases();
            }
            TDatabase tDatabase = GetDatabaseByName(aDBName);
            if (tDatabase != null)
            {
                return tDatabase.Schames;
            }
            return new List<string>();
        }

        public List<TDBObject> GetObjectsByType(string aDBName, TObjectType aType)
        {
            string tSQL = string.Empty;

            ObjectTypeStringInfo tTypeStrInfo = SQLText.ObjectTypeToString(aType);
            List<SqlParameter> tSqlPara = new List<SqlParameter>();

            if (!tTypeStrInfo.IsMultipleString)
            {
                tSQL = SQLText.GetObjectsByTypeSQL(BracketString(aDBName), tTypeStrInfo.TypeString);
                SqlParameter para = CreateSqlParameter("@a", tTypeStrInfo.TypeString, SqlDbType.Char);
                tSqlPara.Add(para);
            }
            else
            {
                tSqlPara.AddRange(CreateSqlParametersByTObjectTypeString(tTypeStrInfo.TypeString));
                string objtypePara = ConstructTObjectTypeStringPara(tTypeStrInfo.TypeString);
                tSQL = SQLText.GetObjectsInTypeSQL(BracketString(aDBName), objtypePara);
            }

            return GetObjectList(aDBName, tSQL, tSqlPara);
        }

        public List<TDBObject> GetObjectsByType(string aDBName, string aSchema, TObjectType aType)
        {
            List<SqlParameter> tSqlPara = new List<SqlParameter>();
            string tSQL = string.Empty;
            ObjectTypeStringInfo tTypeStrInfo = SQLText.ObjectTypeToString(aType);
            
            if (!tTypeStrInfo.IsMultipleString)
            {
                SqlParameter para = CreateSqlParameter("@a", tTypeStrInfo.TypeString, SqlDbType.Char);
                tSqlPara.Add(para);
                para = CreateSqlParameter("@b", QuotationString(aSchema), SqlDbType.NVarChar);
                tSqlPara.Add(para);
                tSQL = SQLText.GetObjectsByTypeSQL(BracketString(aDBName), tTypeStrInfo.TypeString, QuotationString(aSchema));
            }
            else
            {
                tSqlPara.AddRange(CreateSqlParametersByTObjectTypeString(tTypeStrInfo.TypeString));
                SqlParameter para = CreateSqlParameter("@a", QuotationString(aSchema), SqlDbType.NVarChar);
                tSqlPara.Add(para);
                string objtypePara = ConstructTObjectTypeStringPara(tTypeStrInfo.TypeString);
                tSQL = SQLText.GetObjectsInTypeSQL(BracketString(aDBName), objtypePara, QuotationString(aSchema));
            }
            return GetObjectList(aDBName, tSQL, tSqlPara);
        }

        public List<TDBObject> GetObjectsByType(string aDBName, string aSchema, TObjectType aType, string aNameFilterStr, bool IsExclude)
        {
            string tExcludeSQL = string.Empty;
            string tSQL = string.Empty;
            List<SqlParameter> tSqlPara = new List<SqlParameter>();
            if (IsExclude)
                tExcludeSQL = "not";
            ObjectTypeStringInfo tTypeStrInfo = SQLText.ObjectTypeToString(aType);
            if (!tTypeStrInfo.IsMultipleString)
            {
                SqlParameter para = CreateSqlParameter("@a", tTypeStrInfo.TypeString, SqlDbType.Char);
                tSqlPara.Add(para);
                para = CreateSqlParameter("@b", QuotationString(aSchema), SqlDbType.NVarChar);
                tSqlPara.Add(para);
                para = CreateSqlParameter("@c", aNameFilterStr, SqlDbType.NVarChar);
                tSqlPara.Add(para);
                tSQL = SQLText.GetObjectsByTypeSQL(BracketString(aDBName), tTypeStrInfo.TypeString, QuotationString(aSchema), tExcludeSQL, aNameFilterStr);
            }
            else
            {
                tSqlPara.AddRange(CreateSqlParametersByTObjectTypeString(tTypeStrInfo.TypeString));
                SqlParameter para = CreateSqlParameter("@a", QuotationString(aSchema), SqlDbType.NVarChar);
                tSqlPara.Add(para);
                para = CreateSqlParameter("@b", aNameFilterStr, SqlDbType.NVarChar);
                tSqlPara.Add(para);
                string objtypePara = ConstructTObjectTypeStringPara(tTypeStrInfo.TypeString);
                tSQL = SQLText.GetObjectsInTypeSQL(BracketString(aDBName), objtypePara, QuotationString(aSchema), tExcludeSQL, aNameFilterStr);
            }
            return GetObjectList(aDBName, tSQL, tSqlPara);

        }

        /// <summary>
        /// Throws unless ConnHandle is set. That makes SharedConnection true, so both branches
        /// below return the connection found by handle, and the finally block does not close it.
        /// Any query failure puts its message into aErrorMsg and returns null.
        /// </summary>
        public DataSet GetTableHelpInfo(string aDBName, string aSchemaName, string aTableName, ref string aErrorMsg)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetTableHelpInfo Function: Connection Handle has not Init.");
            }
            SqlConnection tSqlConn;
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion,DBVersionCategories.Azure))
            {
                tSqlConn = RequestConnection();           
            }
            else
            {
                tSqlConn = RequestConnection(aDBName);    
            }
            try
            {
                List<SqlParameter> tSqlPara = new List<SqlParameter>();
                // Builds "[db].[schema].[table]" with quotes doubled in schema and table only: for
                // "Sales", "dbo" and "it's" the value is "[Sales].[dbo].[it''s]".
                object tTableName = BracketString(aDBName) + "." + QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                tSqlPara.Add(CreateSqlParameter("@a", tTableName, SqlDbType.NVarChar));
                DataSet tDS = ExecuteSQLStatement_SelectResultDataSet(tSqlConn, SQLText.GetTableAndColumnAndIndexBaseInfoSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName)), tSqlPara);
                return tDS;
            }
            catch (Exception ex)
            {
                aErrorMsg = ex.Message;
                return null;
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }

        /// <summary>
        /// Get Columns info by using sql:
        /// 
        /// SELECT  syscolumns.colid AS COLUMN_ID,
        ///         syscolumns.name AS COLUMN_NAME,
        ///         systypes.name AS TYPE_NAME,
        ///         syscolumns.prec AS PRECISION,
        ///         syscolumns.scale AS SCALE,
        ///         syscolumns.cdefault DEFAULT_CONSTRAINT
        /// FROM    sysobjects
        ///         INNER JOIN syscolumns ON sysobjects.id = syscolumns.id
        ///         INNER JOIN systypes ON syscolumns.xtype = systypes.xtype
        /// WHERE   sysobjects.name = @a
        /// ORDER BY syscolumns.colid;
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public DataTable GetColumnsInfo(string DBName, string SchemaName, string tableName)
        {
           
            SqlConnection tSqlConn = RequestConnection(DBName);
            try
            {
                if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure) && DBName.ToLower().Equals("tempdb"))
                {
                    return ExecuteSQLStatement_Select_SQLAzureTempTable(tSqlConn, SQLText.GetColumnsInfoSQL(DBName, QuotationString(SchemaName), QuotationAndBracketString(tableName)));
                }
                List<SqlParameter> tSqlPara = new List<SqlParameter>();
                object tTableName = QuotationAndBracketString(DBName) + "." + QuotationString(SchemaName) + "." + QuotationAndBracketString(tableName);
                tSqlPara.Add(CreateSqlParameter("@a", tTableName, SqlDbType.NVarChar));
                string tSQL = SQLText.GetColumnsInfoSQL(QuotationAndBracketString(DBName), QuotationString(SchemaName), QuotationAndBracketString(tableName));
                return ExecuteSQLStatement_Select(tSqlConn, tSQL, tSqlPara);
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }

        }

        public DataTable GetLinkedObjectColumnInfo(string aServer, string aDatabase, string aSchema, string aName, ref string aErrorMsg)
        {
            DataTable tDataTable = null;
            
            DataSet tDataSet = null;
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                
                    bool tIsSchemaNullOrEmpty = string.IsNullOrEmpty(aSchema);
                    bool tIsDatabaseNullOrEmpty = string.IsNullOrEmpty(aDatabase);
                    List<SqlParameter> tSqlPara = new List<SqlParameter>();
                    object tServerName = aServer;
                    tSqlPara.Add(CreateSqlParameter("@sv", tServerName, SqlDbType.NVarChar));
                    object tName = aName;
                    tSqlPara.Add(CreateSqlParameter("@nm", tName, SqlDbType.NVarChar));
                    if (!tIsSchemaNullOrEmpty)
                    {
                        object tSchema = aSchema;
                        tSqlPara.Add(CreateSqlParameter("@sc", tSchema, SqlDbType.NVarChar));
                    }
                    if (!tIsDatabaseNullOrEmpty)
                    {
                        object tDatabase = aDatabase;
                        tSqlPara.Add(CreateSqlParameter("@db", tDatabase, SqlDbType.NVarChar));
                    }
                    tDataSet = ExecuteSQLStatement_SelectResultDataSet(tSqlConn, SQLText.GetLinkedServerObjectColumnInfoSQL(tIsSchemaNullOrEmpty, tIsDatabaseNullOrEmpty), tSqlPara);
                    tDataTable = tDataSet.Tables[0];
                    // For the mapping of data types, such as smallmoney to money, tinyint to small int, the two values are same , so all the result are returned,
                    // so truncate the result use the column name.
                    if (tDataTable.Rows.Count > 1)
                    {
                        // Walks upward from the last row. When a row has the same COLUMN_NAME as
                        // the row below it, the lower row is removed, so each run of adjacent
                        // equal names keeps only its first row. For names a, b, b, c the result is
                        // a, b, c. Equal names that are not adjacent are both kept.
                        string aColName = tDataTable.Rows[tDataTable.Rows.Count - 1]["COLUMN_NAME"].ToString();
                        for (int i = tDataTable.Rows.Count - 2; i >= 0; i--)
                        {
                            if (aColName == tDataTable.Rows[i]["COLUMN_NAME"].ToString())
                            {
                                tDataTable.Rows.RemoveAt(i + 1);
                            }
                            else
                            {
                                aColName = tDataTable.Rows[i]["COLUMN_NAME"].ToString();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    aErrorMsg = ex.Message;
                }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return tDataTable;
        }


        public DataTable GetSynonymObjectColumnInfo(string aDatabase, string aSchema, string aName, ref string aErrorMsg)
        {
            DataTable tDataTable = null;

            DataSet tDataSet = null;
            SqlConnection tSqlConn = RequestConnection();
            try
            {

                // No parameters are used here: the database and object name are escaped and
                // bracketed, and the schema only quote-escaped, directly into the SQL text.
                tDataSet = ExecuteSQLStatement_SelectResultDataSet(tSqlConn, SQLText.GetSynonymObjectColumnInfoSQL(QuotationAndBracketString(aDatabase), QuotationString(aSchema) , QuotationAndBracketString(aName)), null);
                tDataTable = tDataSet.Tables[0];
            }
            catch (Exception ex)
            {
                aErrorMsg = ex.Message;
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return tDataTable;
        }

        /// <summary>
        /// 
        /// SELECT  sysindexes.name AS IndexName,
        ///         CASE sysindexes.indid
        ///           WHEN 1 THEN 'CLUSTERED'
        ///           ELSE 'NONCLUSTERED'
        ///         END AS ClusteredNonClustered,
        ///         CASE (sysindexes.status & 16)
        ///           WHEN 0 THEN 'NO'
        ///           ELSE 'YES'
        ///         END AS IgnoreDuplicateValues
        /// FROM    sysindexes
        ///         INNER JOIN ( SELECT syscolumns.colid AS COLUMN_ID,
        ///                         syscolumns.name AS COLUMN_NAME,
        ///                         systypes.name AS TYPE_NAME,
        ///                         syscolumns.prec AS PRECISION,
        ///                         syscolumns.scale AS SCALE,
        ///                         syscolumns.cdefault DEFAULT_CONSTRAINT
        ///                      FROM   sysobjects
        ///                         INNER JOIN syscolumns ON sysobjects.id = syscolumns.id
        ///                         INNER JOIN systypes ON syscolumns.xtype = systypes.xtype
        ///                      WHERE sysobjects.name = @a
        ///                    ) tablecolumns ON sysindexes.id = tablecolumns.COLUMN_ID
        /// WHERE   sysindexes.name != ''
        ///         and sysindexes.indid != 0
        /// ORDER BY sysindexes.name;
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="SchemaName"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable GetIndexList(string DBName, string SchemaName, string tableName)
        {
            SqlConnection tSqlConn = null;
            try
            {
                tSqlConn = RequestConnection(DBName);
                List<SqlParameter> tSqlPara = new List<SqlParameter>();
                object tTableName = QuotationAndBracketString(DBName) + "." + QuotationString(SchemaName) + "." + QuotationAndBracketString(tableName);
                tSqlPara.Add(CreateSqlParameter("@a", tTableName, SqlDbType.NVarChar));
                return ExecuteSQLStatement_Select(tSqlConn, SQLText.GetIndexesSQL(DBName, SchemaName, tableName), tSqlPara);
            }
            finally
            {
                if (!SharedConnection)
                {
                    if (tSqlConn != null)
                    {
                        tSqlConn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// obtain a  SqlConnection from the ConnectionPool
        /// </summary>
        /// <returns></returns>
        public SqlConnection RequestConnection()
        {
            if (SharedConnection)
            {
                return TConnectionManager.FindConnectionByHandle(FConnHandle);
            }
            else
            {
                SqlConnection tConn = TConnectionManager.RequestSQLSvrSession(ProfileString);
                InitConnection(tConn);
                return tConn;
            }
        }

        /// <summary>
        /// obtain a  SqlConnection from the ConnectionPool,meanwhile update the initial database
        /// </summary>
        /// <param name="aInitialCatalog"></param>
        /// <returns></returns>
        public SqlConnection RequestConnection(string aInitialCatalog)
        {
            if (SharedConnection)
            {
                return TConnectionManager.FindConnectionByHandle(FConnHandle);
            }
            else
            {
                SqlConnection tC = TConnectionManager.RequestSQLSvrSession(ProfileString,aInitialCatalog);
                InitConnection(tC);
                return tC;
            }
        }

        /// <summary>
        /// Nothing is held between calls, since each method closes its own non-shared connection,
        /// so there is nothing to release here.
        /// </summary>
        public void Dispose()
        {
        }


        /// <summary>
        /// On success aValue is replaced by the server's converted value and true is returned. Any
        /// failure in building or running the statement returns false. A failure from
        /// RequestConnection is outside the try and propagates.
        /// </summary>
        public bool ValidationDataType(string aType, ref object aValue)
        {
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                string tSQL = SQLText.ValidationDataType(aType, aValue);
                aValue = ExecuteScalar(tSqlConn, tSQL, null);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return true;
        }

        /// <summary>
        /// Runs the same conversion query as ValidationDataType, but returns the value and lets
        /// exceptions propagate.
        /// </summary>
        public object GetTheConvertedDataFromServer(string aType, object aValue)
        {
            object tValue = null;
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                string tSQL = SQLText.ValidationDataType(aType, aValue);
                tValue = ExecuteScalar(tSqlConn, tSQL, null);
                return tValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }


        /// <summary>
        /// Try to use the given database,the method only return a bool value indicating the attempt is succeed or not
        /// Change Database if the current connection is not occupied, otherwise just return false
        /// </summary>
        /// <param name="aDBName"></param>
        /// <returns></returns>
        public bool TryToUseDatabase(string aDBName, ref string ErrMessage)
        {
            if (SharedConnection)
                throw new Exception("Your DBAccessHelper is using shared connection!");
            if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                //SQL Azure use different method 
                try
                {
                    using (SqlConnection tSqlConn = RequestConnection(aDBName))
                    using (SqlCommand tmpSC = new SqlCommand("select 1", tSqlConn))
                    {
                        tmpSC.CommandTimeout = COMMAND_TIMEOUT;
                        tmpSC.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    ErrMessage = ex.Message;
                    return false;
                }
            }
            else
            {
                try
                {
                    using (SqlConnection tSqlConn = RequestConnection())
                    {
                        try
                        {
                            tSqlConn.ChangeDatabase(aDBName);
                        }
                        finally
                        {
                            tSqlConn.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrMessage = ex.Message;
                    return false;
                }
                return true;
            }

            // Reached only after the Azure branch succeeds.
            return true;
        }


        /// <summary>
        /// Refuses shared connections by throwing. Outside Azure it switches database only for a
        /// non-empty name other than FDefaultDatabase, then runs SetUser, which skips empty or
        /// default users. The connection is closed afterwards, so the method reports only whether
        /// the statements succeeded.
        /// </summary>
        public bool TryToSetUser(string aDatabase,string aUser, ref string ErrMessage)
        {
            if (SharedConnection)
                throw new Exception("Your DBAccessHelper is using shared connection!");
            try
            {
                using (SqlConnection tSqlConn = RequestConnection())
                {
                    try
                    {
                        if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure) && !string.IsNullOrEmpty(aDatabase) && aDatabase != FDefaultDatabase)
                        {
                            tSqlConn.ChangeDatabase(aDatabase);
                        }           
                        
                        SetUser(tSqlConn, aUser);
                    }
                    finally
                    {
                        tSqlConn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Unlike ExecuteNonQuery, this does not open the connection, so aConnection must already
        /// be open. The transaction stays open on that connection until it is rolled back or
        /// committed.
        /// </summary>
        public void StartTran(SqlConnection aConnection)
        {
            string tSQL = "begin transaction";
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.StartTran, the SQL: \r\n" + tSQL);
            using (SqlCommand tmpSC = new SqlCommand(tSQL, aConnection))
            {
                tmpSC.CommandTimeout = 0;
                tmpSC.ExecuteNonQuery();
            }
        }
        public void RollbackTran(SqlConnection aConnection)
        {
            // The @@TRANCOUNT test makes the rollback do nothing when no transaction is open.
            string tSQL = "if @@TRANCOUNT > 0 \n\r    rollback";
            TBaseLogMessage.SendLog(LogCategory.DBAccessHelper, "Execute in TDBAccessHelper.RollbackTran, the SQL: \r\n" + tSQL);
            using (SqlCommand tmpSC = new SqlCommand(tSQL, aConnection))
            {
                tmpSC.CommandTimeout = 0;
                tmpSC.ExecuteNonQuery();
            }
        }

        public DataTable GetTableExistIndexes(string aDBName, string aSchemaName, string aTableName)
        {
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                // Names are bracketed into the SQL text and no parameters are bound; the query
                // runs on a default-catalog connection.
                string tSQL = SQLText.GetTableStatisticSQL(BracketString(aDBName), BracketString(aSchemaName), BracketString(aTableName));
                return ExecuteSQLStatement_Select(tSqlConn, tSQL, null);
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }

        public DataTable GetExistVirtualIndexesBySchema(string aDBName, string aSchemaName)
        {
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                List<SqlParameter> tSqlPara = new List<SqlParameter>();
                // The schema is bound to @a without quote escaping, and passed to the dialect the
                // same way.
                tSqlPara.Add(CreateSqlParameter("@a", aSchemaName, SqlDbType.NVarChar));

                return ExecuteSQLStatement_Select(tSqlConn, SQLText.GetExistVirtualIndexSQL(aDBName, aSchemaName), tSqlPara);
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }

        public int DropVirtualIndex(string aDBName, string aSchema, string aTableName, string aIndex)
        {
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                // Returns the affected-row count from ExecuteNonQuery; all four names are
                // bracketed into the SQL text.
                string tSQL = SQLText.DropVirtualIndexSQL(BracketString(aDBName), BracketString(aSchema), BracketString(aTableName), BracketString(aIndex));
                return ExecuteNonQuery(tSqlConn, tSQL, null);
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }

        public object CheckForVirtualIndex(string aDBName, string aSchema, string aTableName, string aIndex)
        {
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                List<SqlParameter> tSqlPara = new List<SqlParameter>();
                tSqlPara.Add(CreateSqlParameter("@a", aIndex, SqlDbType.NVarChar));
                tSqlPara.Add(CreateSqlParameter("@b", aSchema, SqlDbType.NVarChar));
                tSqlPara.Add(CreateSqlParameter("@c", aTableName, SqlDbType.NVarChar));

                // Returns the raw scalar: null when the query yields no row. Index, schema and
                // table are also bound as @a, @b and @c.
                return ExecuteScalar(tSqlConn, SQLText.CheckForVirtualIndex(BracketString(aDBName), aSchema, aTableName, aIndex), tSqlPara);
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }

        public virtual DataTable GeTalbeColumnsOfIndex(string aDBName, string aSchema, string aTableName)
        {
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                List<SqlParameter> tSqlPara = new List<SqlParameter>();
                // The table is bound to @a and the schema to @b, both without escaping.
                tSqlPara.Add(CreateSqlParameter("@a", aTableName, SqlDbType.NVarChar));
                tSqlPara.Add(CreateSqlParameter("@b", aSchema, SqlDbType.NVarChar));

                return ExecuteSQLStatement_Select(tSqlConn, SQLText.GetIndexColumnsInfoOfAnTable(aDBName, aSchema, aTableName), tSqlPara);
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }

        public virtual DataTable GetVirtualIndexColumnsInfo(string aDBName, string aSchema)
        {
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                List<SqlParameter> tSqlPara = new List<SqlParameter>();
                // Unlike GetExistVirtualIndexesBySchema, the schema bound to @a is quote-escaped
                // here.
                tSqlPara.Add(CreateSqlParameter("@a", QuotationString(aSchema), SqlDbType.NVarChar));
                return ExecuteSQLStatement_Select(tSqlConn, SQLText.GetVirtualIndexColumnsInfoBySchema(aDBName, aSchema), tSqlPara);
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
        }

        /// <summary>
        /// Sets the name, value and SqlDbType explicitly; Size is not set, so SqlParameter infers
        /// it from the value.
        /// </summary>
        public SqlParameter CreateSqlParameter(string aParaName, object aParaValue, SqlDbType aSqlDbType)
        {
            SqlParameter para = new SqlParameter();
            para.ParameterName = aParaName;
            para.Value = aParaValue;
            para.SqlDbType = aSqlDbType;
            return para;
        }

        public List<SqlParameter> CreateSqlParametersByTObjectTypeString(string aTypeString)
        {
            List<SqlParameter> tSqlPara = new List<SqlParameter>();
            if (!string.IsNullOrEmpty(aTypeString))
            {
                // A null or empty string yields an empty list.
                string[] tTypeStrArr = aTypeString.Split(new char[] { ',' });
                if (tTypeStrArr != null && tTypeStrArr.Length > 0)
                {
                    for (int j = 0; j < tTypeStrArr.Length; j++)
                    {
                        // Each comma-separated type code becomes a Char parameter @0, @1, and so
                        // on, with quotes and the blank after each comma stripped. ConstructTObjectTypeStringPara
                        // must split the same string so the names line up. For "'U', 'V'" the result is @0='U',
                        // @1='V' and the text "@0, @1".
                        tSqlPara.Add(CreateSqlParameter("@" + j, tTypeStrArr[j].Replace("'", string.Empty).Trim(), SqlDbType.Char));
                    }
                }
            }

            return tSqlPara;
        }

        public string ConstructTObjectTypeStringPara(string aTypeString)
        {
            StringBuilder tTypeStrPara = new StringBuilder();
            if (!string.IsNullOrEmpty(aTypeString))
            {
                string[] tTypeStrArr = aTypeString.Split(new char[] { ',' });
                if (tTypeStrArr != null && tTypeStrArr.Length > 0)
                {
                    for (int j = 0; j < tTypeStrArr.Length; j++)
                    {
                        // Names come from the same comma split as
                        // CreateSqlParametersByTObjectTypeString, so both agree on count and
                        // order. Empty entries are not dropped: "'U',," gives "@0, @1, @2".
                        tTypeStrPara.Append("@" + j);
                        if (j != tTypeStrArr.Length - 1)
                        {
                            tTypeStrPara.Append(", ");
                        }
                    }
                }
            }
            return tTypeStrPara.ToString();
        }

        /// <summary>
        /// 100 in SQL server Service Manager 
        /// Default 80 for newly created databases on SQL Server 2000
        /// Default 90 for databases created on SQL Server 2005
        /// </summary>
        /// <param name="strDatabase"></param>
        /// <returns></returns>
        public int GetDatabaseCompatibilityLevel(string strDatabase)
        {
            // 80 is returned when the select yields null, for example when the SqlException filter
            // in ExecuteSQLStatement_Select swallows an error. A table with no rows makes Rows[0]
            // throw. A value of 100 in compatibility_level returns 100.
            int retCompatibilityLevel = 80;
            SqlConnection tSqlConn = RequestConnection();
            try
            {
                using (DataTable tDataTable = ExecuteSQLStatement_Select(tSqlConn, SQLText.GetDatabaseCompatibilityLevelSQL(strDatabase), null))
                {
                    if (tDataTable != null)
                    {
                        retCompatibilityLevel = Int32.Parse(tDataTable.Rows[0]["compatibility_level"].ToString());
                    }
                }
            }
            finally
            {
                if (!SharedConnection)
                    tSqlConn.Close();
            }
            return retCompatibilityLevel;
        }

        /// <summary>
        /// *** Mapping from xtype to original type.
        /// select id, xtype,name from sys.types  order by xtype, id
        /// 
        /// id	xtype	name
        ///3	34	image
        ///4	35	text
        ///5	36	uniqueidentifier
        ///7	48	tinyint
        ///8	52	smallint
        ///9	56	int
        ///10	58	smalldatetime
        ///11	59	real
        ///12	60	money
        ///13	61	datetime
        ///14	62	float
        ///15	98	sql_variant
        ///16	99	ntext
        ///17	104	bit
        ///18	106	decimal
        ///19	108	numeric
        ///20	122	smallmoney
        ///21	127	bigint
        ///22	128	hierarchyid
        ///23	130	geometry
        ///24	173	binary
        ///25	165	varbinary
        ///26	167	varchar
        ///27	175	char
        ///28	189	timestamp
        ///29	231	nvarchar
        ///27	239	nchar
        ///31	231	sysname
        ///32	241	xml
        ///33	240	geography
        /// </summary>
        /// <param name="aTypeInt"></param>
        /// <returns></returns>
        public static string MappingDatatypeFromLinkedServer(byte aTypeInt)
        {

            // Any code without a case returns "nvarchar": 56 gives "int", and 200 gives
            // "nvarchar".
            switch (aTypeInt)
            {
                case 0: return "cursor";
                case 34: return "image";
                case 35: return "text";
                case 36: return "uniqueidentifier";
                case 48: return "tinyint";
                case 52: return "smallint";
                case 56: return "int";
                case 58: return "smalldatetime";
                case 59: return "real";
                case 60: return "money";
                case 62: return "float";
                case 98: return "sql_variant";
                case 99: return "ntext";
                case 104: return "bit";
                case 106: return "decimal";//CREATE_PRECISION_SYNTAX_SQL
                case 108: return "numeric";//CREATE_PRECISION_SCALE_SYNTAX_SQL
                case 111: return "datetime";
                case 127: return "bigint";
                case 240: return "hierarchyid";
                case 173: return "binary";//CREATE_SCALE_SYNTAX_SQL
                case 165: return "varbinary";
                case 167: return "varchar";
                case 175: return "char";
                case 189: return "timestamp";
                case 231: return "sysname";
                case 239: return "nchar"; //CREATE_PRECISION_SYNTAX_SQL
                case 241: return "xml";
                case 40: return "date";
                case 41: return "time";
                case 42: return "datetime2";
                case 43: return "datetimeoffset";
                default: return "nvarchar";
            }
        }

        #endregion


    }
}
