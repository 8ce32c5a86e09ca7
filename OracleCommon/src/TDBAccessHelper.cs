using System;
using System.Data;
using System.Data.OracleClient;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Reads an Oracle database for the Oracle modules (written from Analyze Impact's callers, on the model of the SQL
    /// Server TDBAccessHelper): a session of one connection profile, opened on first use.
    /// </summary>
    public class TDBAccessHelper : IDisposable
    {
        protected readonly string FProfile;
        private OracleConnection FConnection;

        public TDBAccessHelper(string aConnProfile)
        {
            FProfile = aConnProfile;
        }

        public string ConnProfileStr
        {
            get { return FProfile ?? ""; }
        }

        protected OracleConnection Connection
        {
            get { return FConnection ?? (FConnection = TConnectionManager.RequestOracleSession(FProfile)); }
        }

        /// <summary>An object name as SQL writes it: upper-case plain names as they are, any other name in double quotes.</summary>
        public static string DBObjConvert(string aName)
        {
            return aName != null && System.Text.RegularExpressions.Regex.IsMatch(aName, "^[A-Z][A-Z0-9_$#]*$") ? aName : "\"" + (aName ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>The session's current schema; "" when no session opens.</summary>
        public string CurrentSchema
        {
            get { return CheckConnection() ? Convert.ToString(Query("SELECT SYS_CONTEXT('USERENV', 'CURRENT_SCHEMA') FROM DUAL").Rows[0][0]) : ""; }
        }

        /// <summary>True when a session opens for the profile.</summary>
        public bool CheckConnection()
        {
            try
            {
                return Connection.State == ConnectionState.Open;
            }
            catch (ConnException)
            {
                return false;
            }
        }

        /// <summary>The rows of a query; the parameters are given as name, value pairs.</summary>
        protected DataTable Query(string aSQL, params object[] aParameters)
        {
            using (OracleCommand command = new OracleCommand(aSQL, Connection))
            {
                for (int i = 0; i + 1 < aParameters.Length; i += 2)
                    command.Parameters.Add(new OracleParameter((string)aParameters[i], aParameters[i + 1] ?? DBNull.Value));
                DataTable table = new DataTable();
                using (OracleDataAdapter adapter = new OracleDataAdapter(command))
                    adapter.Fill(table);
                return table;
            }
        }

        /// <summary>The database's users, one row each in the column ParsingUser.</summary>
        public DataTable Schemas
        {
            get { return Query("SELECT USERNAME AS \"ParsingUser\" FROM ALL_USERS ORDER BY USERNAME"); }
        }

        /// <summary>True when the login can read the view (a row count query on it succeeds).</summary>
        private bool CanRead(string aView, out string aError)
        {
            aError = null;
            try
            {
                Query("SELECT COUNT(*) FROM " + aView + " WHERE ROWNUM < 2");
                return true;
            }
            catch (OracleException e)
            {
                aError = e.Message;
                return false;
            }
        }

        private PrivAccess Access(string aView, string aShort)
        {
            string error;
            bool ok = CanRead(aView, out error);
            return new PrivAccess { bHaveAccess = ok, ErrorReason = ok ? "" : error, ErrorReasonShort = ok ? "" : aShort };
        }

        /// <summary>
        /// The database version and which workload sources the login may read (the SGA through V$SQLAREA, AWR through
        /// DBA_HIST_SQLSTAT, the Foglight PA repository through its QUEST_PA_* views); null when no session opens.
        /// </summary>
        public object GetDatabasePrivilege(string aConnProfile)
        {
            if (!CheckConnection())
                return null;
            ConnectionPrivilege priv = new ConnectionPrivilege();
            string version = Convert.ToString(Query("SELECT VERSION FROM PRODUCT_COMPONENT_VERSION WHERE PRODUCT LIKE 'Oracle%'").Rows[0][0]);
            int major;
            int.TryParse(version.Split('.')[0], out major);
            priv.PrivAllModules.Version = major;
            priv.PrivUIA.SGA = Access("V$SQLAREA", "No access to V$SQLAREA");
            priv.PrivUIA.AWR = Access("DBA_HIST_SQLSTAT", "No access to AWR");
            priv.PrivUIA.FoglightPA = Access("QUEST_PA_SQL", "No Foglight PA repository");
            string error;
            priv.PrivUIA.AWRDBAHistSQLSummary = CanRead("DBA_HIST_SQL_SUMMARY", out error);
            return priv;
        }

        public void Dispose()
        {
            if (FConnection != null)
                FConnection.Dispose();
            FConnection = null;
        }
    }

    /// <summary>The dictionary reads of the scanner and the index pages (written from their callers).</summary>
    public class TScanDBAccessHelper : TDBAccessHelper
    {
        public TScanDBAccessHelper(string aConnProfile) : base(aConnProfile)
        {
        }

        /// <summary>True when the Foglight PA repository can be read.</summary>
        public bool PA_HasValidQuestPA
        {
            get { return CheckConnection() && ((ConnectionPrivilege)GetDatabasePrivilege(FProfile)).PrivUIA.FoglightPA.bHaveAccess; }
        }

        public System.Collections.Generic.List<string> GetSchemas()
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            foreach (DataRow row in Schemas.Rows)
                list.Add((string)row[0]);
            return list;
        }

        public DataTable GetTableAllIndexes(string aTable, string aSchema, string aIndex)
        {
            return Query("SELECT OWNER, INDEX_NAME, INDEX_TYPE, UNIQUENESS, TABLE_NAME FROM ALL_INDEXES WHERE TABLE_NAME = :t AND TABLE_OWNER = :o AND (:i IS NULL OR INDEX_NAME = :i)",
                "t", aTable, "o", aSchema, "i", aIndex);
        }

        public DataTable GetTableColumnsOfIndex(string aTable, string aSchema, string aIndex)
        {
            return Query("SELECT INDEX_OWNER, INDEX_NAME, COLUMN_NAME, COLUMN_POSITION, DESCEND FROM ALL_IND_COLUMNS WHERE TABLE_NAME = :t AND TABLE_OWNER = :o AND (:i IS NULL OR INDEX_NAME = :i) ORDER BY INDEX_NAME, COLUMN_POSITION",
                "t", aTable, "o", aSchema, "i", aIndex);
        }

        public DataTable GetFunctionalIndexExpression(string aOwner, string aIndex, int aPosition)
        {
            return Query("SELECT COLUMN_EXPRESSION FROM ALL_IND_EXPRESSIONS WHERE INDEX_OWNER = :o AND INDEX_NAME = :i AND COLUMN_POSITION = :p",
                "o", aOwner, "i", aIndex, "p", aPosition);
        }
    }
}
