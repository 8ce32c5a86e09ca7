/*
 * Reads SQL Server metadata (linked-server details, statistics, index information, view
 * dependencies, object IDs, view text and column lists) and shapes the results into DataTables or
 * strings for the TuningLab screens. Nearly every method follows one sequence: check the
 * connection handle, take a connection from the base class, build a SqlParameter list, fetch
 * statement text from SQLText, run it through a base execute helper, and close the connection in
 * finally unless SharedConnection is set. When the server version matches
 * DBVersionCategories.Azure, most methods request a connection for the named database and send
 * shorter schema-qualified names. The linked-server methods report failures through a ref string.
 * GetIndexDetailsStatistic shows a message box and returns null instead. The remaining methods let
 * exceptions propagate. The statistics methods merge two query results into one table by matching
 * column names, then append extra display columns that start out blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// TuningLab-specific extension of the TDBAccessHelper class.
    /// </summary>
    public class TuningLabDBAccessHelper : TDBAccessHelper
    {
        /// <summary>
        /// Written by cnn_InfoMessage with the text of each SqlInfoMessageEventArgs it receives; a
        /// later message overwrites an earlier one.
        /// </summary>
        private string ConnInfoMessage;

        /// <summary>
        /// Constructor for TuningLabDBAccessHelper class using a specific connection.
        /// </summary>
        /// <param name="aProfileString">ConnectionProfile</param>
        public TuningLabDBAccessHelper(string aProfileString)
            : base(aProfileString)
        { }

        /// <summary>
        /// Checks to see if a given server is a linked server of the current connection
        /// </summary>
        /// <param name="aServerName">Name of the server to check</param>
        /// <param name="aErrorMsg">Error message if there is an exception</param>
        /// <returns>true if the given server is a linked server; otherwise false</returns>
        public bool IsLinkedServer(string aServerName, ref string aErrorMsg)
        {
            // Stays false when the query throws or returns no DataSet, so a false result alone
            // does not tell the caller the server is local; aErrorMsg must be checked too.
            bool isLinked = false;

            // Comes from the base class. It is closed in finally only when SharedConnection is
            // false, so a shared connection stays open for the next caller.
            SqlConnection conn = RequestConnection();
            try
            {
                // @@servername returns the name of the instance this connection is on. That name
                // is the reference the argument is compared against.
                DataSet aDataSet = ExecuteSQLStatement_SelectResultDataSet(conn, "select @@servername", null);
                if (aDataSet != null)
                {
                    // Takes the first column of the first row. The direct cast to string expects a
                    // non-null value; a failure here is caught below and lands in aErrorMsg.
                    string serverName = (string)aDataSet.Tables[0].Rows[0].ItemArray[0];
                    // Example: the connection is on "SRV1". An argument of "SRV2" gives true and
                    // "SRV1" gives false. The C# != operator on strings is ordinal and
                    // case-sensitive, so "srv1" also gives true.
                    isLinked = (serverName != aServerName);
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown. Because aErrorMsg is ref and only assigned here,
                // callers should pass in an empty string and test it afterwards to detect failure.
                aErrorMsg = e.Message;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }

            // Returned after the finally block has run, so the connection is already closed for
            // non-shared use.
            return isLinked;
        }

        /// <summary>
        /// Gets detailed server info formatted for use in a linked server dialog
        /// </summary>
        /// <param name="aServer">Name of the server to get info on</param>
        /// <param name="aErrorMsg">Error message if there is an exception</param>
        /// <returns>DataTable containing server info</returns>
        public DataTable GetLinkedServerInfo(string aServer, ref string aErrorMsg)
        {
            // Null is what the caller receives when the query throws, since the catch only records
            // the message.
            DataTable serverInfoTable = null;

            SqlConnection conn = RequestConnection();
            try
            {
                // The single parameter @sv carries the server name as NVarChar, so the name is
                // bound as a value rather than placed into the statement text.
                List<SqlParameter> paramList = new List<SqlParameter>();
                object tempParam;
                tempParam = aServer;
                paramList.Add(CreateSqlParameter("@sv", tempParam, SqlDbType.NVarChar));
                // If this returns a null DataSet, the next line throws NullReferenceException. The
                // catch turns that into an aErrorMsg message and a null result.
                DataSet tempSet = ExecuteSQLStatement_SelectResultDataSet(conn, SQLText.GetLinkedServerInfoSQL(), paramList);
                // Only the first result table is kept; any further result sets from the statement
                // are dropped.
                serverInfoTable = tempSet.Tables[0];
            }
            catch (Exception e)
            {
                // Same reporting rule as IsLinkedServer: nothing is thrown, and a non-empty
                // aErrorMsg marks failure.
                aErrorMsg = e.Message;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }

            return serverInfoTable;
        }

        /// <summary>
        /// Gets info on the specified object in a linked server.
        /// </summary>
        /// <param name="aServer">Name of the linked server</param>
        /// <param name="aDatabase">Name of database with the object to be looked-up</param>
        /// <param name="aSchema">Name of schema with the object to be looked-up</param>
        /// <param name="aName">Name of the object to be looked-up</param>
        /// <param name="aErrorMsg">Error message if there is an exception</param>
        /// <returns>DataTable containing the desired info on the table</returns>
        public DataTable GetLinkedOjbectInfo(string aServer, string aDatabase, string aSchema, string aName, ref string aErrorMsg)
        {
            // Remains null when any step fails, including a null DataSet at the Tables access.
            DataTable retVal = null;

            SqlConnection conn = RequestConnection();
            try
            {
                // IsNullOrEmpty treats null and "" as blank, but a whitespace-only string such as
                // " " counts as supplied and is sent as a parameter.
                bool blankSchema = string.IsNullOrEmpty(aSchema);
                bool blankDatabase = string.IsNullOrEmpty(aDatabase);

                // @sv and @nm are added on every call; @sc and @db are added only when their
                // values are supplied.
                List<SqlParameter> paramList = new List<SqlParameter>();
                object tempParam;
                tempParam = aServer;
                paramList.Add(CreateSqlParameter("@sv", tempParam, SqlDbType.NVarChar));
                tempParam = aName;
                paramList.Add(CreateSqlParameter("@nm", tempParam, SqlDbType.NVarChar));
                // The same flags that decide which parameters are added are passed to the SQLText
                // builder below. The parameter list and the statement text must therefore stay in
                // step; adding a parameter here without changing the builder would leave an unused
                // or missing placeholder.
                if (!blankSchema)
                {
                    tempParam = aSchema;
                    paramList.Add(CreateSqlParameter("@sc", tempParam, SqlDbType.NVarChar));
                }
                if (!blankDatabase)
                {
                    tempParam = aDatabase;
                    paramList.Add(CreateSqlParameter("@db", tempParam, SqlDbType.NVarChar));
                }

                // Example: aSchema "dbo" and aDatabase "" give blankSchema false and blankDatabase
                // true. The list holds @sv, @nm and @sc, and the text comes from
                // GetLinkedServerObjectHelpInfoSQL(false, true).
                DataSet tempSet = ExecuteSQLStatement_SelectResultDataSet(conn,
                    SQLText.GetLinkedServerObjectHelpInfoSQL(blankSchema, blankDatabase), paramList);
                retVal = tempSet.Tables[0];
            }
            catch (Exception e)
            {
                // Errors go to aErrorMsg and the method returns null, matching the other
                // linked-server lookups.
                aErrorMsg = e.Message;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets info on indexes in a particular object in a linked server.
        /// </summary>
        /// <param name="aServer">Name of the linked server</param>
        /// <param name="aDatabase">Name of database with the object to be looked-up</param>
        /// <param name="aSchema">Name of schema with the object to be looked-up</param>
        /// <param name="aName">Name of the object with the indexes to be looked-up</param>
        /// <param name="aErrorMsg">Error message if there is an exception</param>
        /// <returns>DataTable containing index information on the specified object</returns>
        public DataTable GetLinkedObjectIndexesInfo(string aServer, string aDatabase,
            string aSchema, string aName, ref string aErrorMsg)
        {
            // Built the same way as in GetLinkedOjbectInfo. Only the SQLText builder differs, so
            // that lookup and this one must keep the same parameter names @sv, @nm, @sc and @db.
            DataTable retVal = null;

            SqlConnection conn = RequestConnection();
            try
            {
                // Blank means null or ""; a blank schema or database leaves out the matching
                // parameter and changes which statement text is produced.
                bool blankSchema = string.IsNullOrEmpty(aSchema);
                bool blankDatabase = string.IsNullOrEmpty(aDatabase);

                List<SqlParameter> paramList = new List<SqlParameter>();
                object tempParam;
                tempParam = aServer;
                paramList.Add(CreateSqlParameter("@sv", tempParam, SqlDbType.NVarChar));
                tempParam = aName;
                paramList.Add(CreateSqlParameter("@nm", tempParam, SqlDbType.NVarChar));
                if (!blankSchema)
                {
                    tempParam = aSchema;
                    paramList.Add(CreateSqlParameter("@sc", tempParam, SqlDbType.NVarChar));
                }
                if (!blankDatabase)
                {
                    tempParam = aDatabase;
                    paramList.Add(CreateSqlParameter("@db", tempParam, SqlDbType.NVarChar));
                }

                // GetLinkedServerObjectIndexesInfoSQL gets both flags, so its text declares only
                // the parameters that were actually added above.
                DataSet tempSet = ExecuteSQLStatement_SelectResultDataSet(conn,
                    SQLText.GetLinkedServerObjectIndexesInfoSQL(blankSchema, blankDatabase), paramList);
                retVal = tempSet.Tables[0];
            }
            catch (Exception e)
            {
                // The exception message is stored and the method returns null; no exception
                // reaches the caller.
                aErrorMsg = e.Message;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Get detailed histogram for the specified index
        /// </summary>
        /// <param name="aDBName">Database the Index's table exists in</param>
        /// <param name="aSchemaName">Schema the Index's table belongs to</param>
        /// <param name="aTableName">Table the Index uses</param>
        /// <param name="aIndexName">Name of the desired index</param>
        /// <returns>DataSet containing information on the Index specified</returns>
        public DataSet GetIndexDetailsStatistic(string aDBName, string aSchemaName, string aTableName, string aIndexName)
        {
            // A ConnHandle of -1 means the base connection was never initialised. The check runs
            // before any connection is requested, so nothing needs closing when it throws.
            if (ConnHandle == -1)
                throw new Exception("GetIndexDetailsStatistic Function: Connection Handle has not Init.");

            SqlConnection conn;
            // Which overload of RequestConnection is used depends on the version category. The
            // database-specific overload is used only when the version matches
            // DBVersionCategories.Azure.
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                conn = RequestConnection();
            }
            else
            {
                conn = RequestConnection(aDBName); 
            }
            
            try
            {
                // The form of @a depends on the version. For Azure, the connection was requested
                // with aDBName, so only schema.table is sent. Otherwise the three-part
                // database.schema.table name is sent.
                List<SqlParameter> lstParam = new List<SqlParameter>();
                if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
                {
                    string sTableName = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                    lstParam.Add(CreateSqlParameter("@a", sTableName, SqlDbType.NVarChar));
                }
                else
                {
                    // The database part goes through BracketString while the schema and table
                    // parts go through QuotationAndBracketString. The wrapping differs between the
                    // parameter value and the parts passed to SQLText further down.
                    string DatabaseTableName = BracketString(aDBName) + "." + QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                    lstParam.Add(CreateSqlParameter("@a", DatabaseTableName, SqlDbType.NVarChar));
                }
                // The index name is sent unwrapped as @b, while the statement text below receives
                // BracketString(aIndexName).
                lstParam.Add(CreateSqlParameter("@b", aIndexName, SqlDbType.NVarChar));

                // The names are also placed into the statement text itself, so the text and the
                // @a/@b parameters both refer to the same object.
                string strSql = SQLText.GetIndexDetailStatisticSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName),
                    QuotationAndBracketString(aTableName), BracketString(aIndexName));

                // The whole DataSet is returned, with every result set the statement produces, not
                // just the first table.
                DataSet ds = ExecuteSQLStatement_SelectResultDataSet(conn, strSql, lstParam);
                return ds;
            }
            catch (Exception ex)
            {
                // Unlike the other statistics methods, this one shows the error in a message box
                // and returns null. Callers must handle null and should not show the error a
                // second time.
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                return null;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Gets all statstics on the given table/view
        /// </summary>
        /// <param name="aDBName">Name of the database</param>
        /// <param name="aSchemaName">Name of the schema</param>
        /// <param name="aTableName">Name of the table/view</param>
        /// <returns>DataTable containing statistics on the given table/view</returns>
        public DataTable GetAllStatistic(string aDBName, string aSchemaName, string aTableName)
        {
            // Guard on the uninitialised handle, placed before the connection is taken.
            if (ConnHandle == -1)
                throw new Exception("GetAllStatistic Function: Connection Handle has not Init.");

            SqlConnection conn;
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                conn = RequestConnection();
            }
            else
            {
                conn = RequestConnection(aDBName);
            }

            try
            {
                List<SqlParameter> lstParam = new List<SqlParameter>();
                // @a is the two-part schema.table name in every version. The database reaches the
                // statement only through the first argument to SQLText.GetAllStatistic.
                string DatabaseTableName = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                lstParam.Add(CreateSqlParameter("@a", DatabaseTableName, SqlDbType.NVarChar)); 

                DataTable dt = ExecuteSQLStatement_Select(conn, SQLText.GetAllStatistic(BracketString(aDBName), QuotationAndBracketString(aSchemaName),
                    QuotationAndBracketString(aTableName)),  lstParam);
                // The extra columns are added only when there is at least one row. A null or empty
                // result is returned unchanged, without those columns.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // These columns are filled with the text "Yes" or "No" in the matching loop
                    // below, not with booleans.
                    dt.Columns.Add("auto_created");
                    dt.Columns.Add("From Index Creation");
                    dt.Columns.Add("user_created");

                    // no_recompute is added only when the version does not match SQL2000.
                    if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.SQL2000))
                    {
                        dt.Columns.Add("no_recompute");
                    }

                    dt.Columns.Add("Last_Updated");

                    List<SqlParameter> param1 = new List<SqlParameter>();
                    // This second lookup uses QuotationAndBracketString on the database name as
                    // well, unlike the first query, which used BracketString for it.
                    string sTableName1 = QuotationAndBracketString(aDBName) + "." + QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);

                    param1.Add(CreateSqlParameter("@b", sTableName1, SqlDbType.NVarChar));

                    // Each row of dt1 describes one statistic by "name", with its creation flags,
                    // and sometimes no_recompute and Last_Updated.
                    DataTable dt1 = ExecuteSQLStatement_Select(conn, SQLText.GetStatsBaseInfor(QuotationAndBracketString(aDBName), QuotationAndBracketString(aSchemaName),
                        QuotationAndBracketString(aTableName)), param1);
                    // The nested loop matches each dt1 row to the first dt row whose
                    // statistics_name equals dt1's name, using an ordinal case-sensitive string
                    // comparison. Rows of dt with no match keep DBNull in the added columns.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            if (dt.Rows[j]["statistics_name"].ToString().Equals(dt1.Rows[i]["name"].ToString()))
                            {
                                bool auto_created = false;
                                bool user_created = false;
                                bool from_index_creation = false;
                                // For versions other than SQL2000, the auto_created and
                                // user_created columns are read directly. A statistic that is
                                // neither is treated as coming from index creation.
                                if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.SQL2000))
                                {
                                    auto_created = Convert.ToBoolean(dt1.Rows[i]["auto_created"]);
                                    user_created = Convert.ToBoolean(dt1.Rows[i]["user_created"]);

                                    // Example: auto_created 0 and user_created 0 give
                                    // from_index_creation true; auto_created 1 gives false.
                                    from_index_creation = ((!auto_created && !user_created));
                                }
                                else
                                {
                                    // For SQL2000, two integer flags are read. Example:
                                    // IsStatistics 1 and IsAutoStatistics 1 give auto; 1 and 0
                                    // give user; 0 and 0 give index creation. The pair 0 and 1
                                    // sets all three to "No".
                                    int isStatistics = Convert.ToInt32(dt1.Rows[i]["IsStatistics"]);
                                    int isAutoStatistics = Convert.ToInt32(dt1.Rows[i]["IsAutoStatistics"]);

                                    auto_created = (isStatistics == 1 && isAutoStatistics == 1);
                                    user_created = (isStatistics == 1 && isAutoStatistics == 0);
                                    from_index_creation = (isStatistics == 0 && isAutoStatistics == 0);
                                }

                                // Each flag becomes a display string so that the grid shows Yes or
                                // No rather than True or False.
                                if (auto_created)
                                {
                                    dt.Rows[j]["auto_created"] = "Yes";
                                }
                                else
                                {
                                    dt.Rows[j]["auto_created"] = "No";
                                }

                                if (user_created)
                                {
                                    dt.Rows[j]["user_created"] = "Yes";
                                }
                                else
                                {
                                    dt.Rows[j]["user_created"] = "No";
                                }

                                if (from_index_creation)
                                {
                                    dt.Rows[j]["From Index Creation"] = "Yes";
                                }
                                else
                                {
                                    dt.Rows[j]["From Index Creation"] = "No";
                                }

                                // The value is copied only when the second query returned that
                                // column. dt received a no_recompute column only when the version
                                // does not match SQL2000.
                                if (dt1.Columns.Contains("no_recompute"))
                                    dt.Rows[j]["no_recompute"] = dt1.Rows[i]["no_recompute"];

                                // Last_Updated is copied as returned, with no conversion, when the
                                // second result has it.
                                if (dt1.Columns.Contains("Last_Updated"))
                                {
                                    dt.Rows[j]["Last_Updated"] = dt1.Rows[i]["Last_Updated"];
                                }

                                // The inner loop stops at the first match. If dt had two rows with
                                // the same statistics_name, only the first would be filled.
                                break;
                            }
                        }
                    }
                }
                // There is no catch. Exceptions reach the caller after finally has closed a
                // non-shared connection.
                return dt;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Gets index statistics on the given table/view
        /// </summary>
        /// <param name="aDBName">Name of the database</param>
        /// <param name="aSchemaName">Name of the schema</param>
        /// <param name="aTableName">Name of the table/view</param>
        /// <returns>DataTable containing index statistics on the given table/view</returns>
        public DataTable GetIndexStatistic(string aDBName, string aSchemaName, string aTableName)
        {
            // Guard on the uninitialised handle, before a connection is requested.
            if (ConnHandle == -1)
                throw new Exception("GetIndexStatistic Function: Connection Handle has not Init.");

            SqlConnection conn;
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                conn = RequestConnection();
            }
            else
            {
                conn = RequestConnection(aDBName);
            }

            try
            {
                // The result is built from scratch: one row per index, with columns drawn from two
                // different queries.
                DataTable dt = new DataTable();

                // This statement is built with BracketString on every part, while the per-index
                // statements below use QuotationAndBracketString. The result is expected to list
                // one row per index column, with SEQ_IN_INDEX giving the column's position.
                string sqlGetTableStatistic = SQLText.GetTableStatisticSQL(BracketString(aDBName), BracketString(aSchemaName), BracketString(aTableName));
                DataTable aDataTable = ExecuteSQLStatement_Select(conn, sqlGetTableStatistic, null);

                if (aDataTable != null)
                {
                    DataRow[] rows;
                    // The filter keeps only each index's first-column row, sorted by INDEX_NAME
                    // ascending. Example: IX_A on (c1, c2) has rows with SEQ_IN_INDEX 1 and 2, and
                    // only the row with 1 survives, giving one output row per index.
                    rows = aDataTable.Select("SEQ_IN_INDEX =1", "INDEX_NAME" + " " + "ASC");
                    // Only those of the five known columns that exist in the source are created,
                    // so different versions can yield different layouts.
                    if (aDataTable.Columns.Contains("CARDINALITY"))
                        dt.Columns.Add("CARDINALITY");
                    if (aDataTable.Columns.Contains("COLLATION"))
                        dt.Columns.Add("COLLATION");
                    if (aDataTable.Columns.Contains("PAGES"))
                        dt.Columns.Add("PAGES");
                    if (aDataTable.Columns.Contains("INDEX_NAME"))
                        dt.Columns.Add("INDEX_NAME");
                    if (aDataTable.Columns.Contains("NON_UNIQUE"))
                        dt.Columns.Add("NON_UNIQUE");
                    // One statistics query runs per index. rows[i] and dt.Rows[i] refer to the
                    // same index throughout the loop.
                    for (int i = 0; i < rows.Length; i++)
                    {
                        List<SqlParameter> lstParam = new List<SqlParameter>();
                        // As in GetIndexDetailsStatistic, Azure sends schema.table and other
                        // versions send database.schema.table.
                        if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
                        {
                            string sTableName = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                            lstParam.Add(CreateSqlParameter("@a", sTableName, SqlDbType.NVarChar));
                        }
                        else
                        {
                            string DatabaseTableName = QuotationAndBracketString(aDBName) + "." + QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                            lstParam.Add(CreateSqlParameter("@a", DatabaseTableName, SqlDbType.NVarChar));
                        }
                        
                        lstParam.Add(CreateSqlParameter("@b", rows[i]["INDEX_NAME"].ToString(), SqlDbType.NVarChar));
                        
                        // rows[i]["INDEX_NAME"] + "" turns a DBNull into "" before BracketString
                        // is applied.
                        string sSql = SQLText.GetIndexStatisticSQL(QuotationAndBracketString(aDBName), QuotationAndBracketString(aSchemaName),  QuotationAndBracketString(aTableName), BracketString(rows[i]["INDEX_NAME"] + ""));
                        DataTable dtStatistic = ExecuteSQLStatement_Select(conn, sSql, lstParam);
                      
                        // Only the first index's result defines the extra columns. Its "Name"
                        // column is skipped, and so are names already present. A column that
                        // appears only in a later index's result is never added and so is not
                        // copied.
                        if (i == 0 && dtStatistic != null)
                        {
                            for (int j = 0; j < dtStatistic.Columns.Count; j++)
                            {
                                if (!"Name".Equals(dtStatistic.Columns[j].ColumnName) && !dt.Columns.Contains(dtStatistic.Columns[j].ColumnName))
                                {
                                    dt.Columns.Add(dtStatistic.Columns[j].ColumnName);
                                }
                            }
                        }
                        // The new row is appended before any values are set, which is why it can
                        // be addressed as dt.Rows[i].
                        dt.Rows.Add(dt.NewRow());
                        if (aDataTable.Columns.Contains("CARDINALITY"))
                            dt.Rows[i]["CARDINALITY"] = rows[i]["CARDINALITY"];
                        if (aDataTable.Columns.Contains("COLLATION"))
                            dt.Rows[i]["COLLATION"] = rows[i]["COLLATION"];
                        if (aDataTable.Columns.Contains("PAGES"))
                            dt.Rows[i]["PAGES"] = rows[i]["PAGES"];
                        if (aDataTable.Columns.Contains("INDEX_NAME"))
                            dt.Rows[i]["INDEX_NAME"] = rows[i]["INDEX_NAME"];
                        if (aDataTable.Columns.Contains("NON_UNIQUE"))
                            dt.Rows[i]["NON_UNIQUE"] = rows[i]["NON_UNIQUE"];
                        // Only the first row of each per-index result is copied, and only into
                        // columns that dt already has.
                        if (dtStatistic != null)
                        {
                            for (int j = 0; j < dtStatistic.Columns.Count; j++)
                            {
                                if (dt.Columns.Contains(dtStatistic.Columns[j].ColumnName))
                                {
                                    dt.Rows[i][dtStatistic.Columns[j].ColumnName] = dtStatistic.Rows[0][j];
                                }
                            }
                        }
                    }
                }
                // These two columns are added even when the first query returned null. They are
                // left empty for the caller to fill.
                dt.Columns.Add("index_description");
                dt.Columns.Add("index_keys");

                return dt;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Returns the scalar from the file-group statement for aDBName. Concatenating with ""
        /// turns a null result into "". It always uses RequestConnection() with no database
        /// argument, whatever the version.
        /// </summary>
        public string GetDefaultFileGroup(string aDBName)
        {
            if (ConnHandle == -1)
                throw new Exception("GetDefaultFileGroup Function: Connection Handle has not Init.");

            string defaultFileGroup = String.Empty;
            SqlConnection conn = RequestConnection();
            try
            {
                defaultFileGroup = "" + ExecuteScalar(conn, SQLText.GetFileGroupSQL(BracketString(aDBName)), null);
                return defaultFileGroup;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Gets table statistics for the given table/view.
        /// </summary>
        /// <param name="aDBName">Name of the database</param>
        /// <param name="aSchemaName">Name of the schema</param>
        /// <param name="aTableName">Name of the table/view</param>
        /// <returns>DataTable containing table statistics</returns>
        public DataTable GetTableStatistic(string aDBName, string aSchemaName, string aTableName)
        {
            // Guard on the uninitialised handle, before the connection is taken.
            if (ConnHandle == -1)
                throw new Exception("GetTableStatistic Function: Connection Handle has not Init.");

            SqlConnection conn;
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                conn = RequestConnection();
            }
            else
            {
                conn = RequestConnection(aDBName);
            }

            try
            {
            // All three name parts go through BracketString here. The version-dependent connection
            // decides which database this statement runs in for Azure.
            string Sql = SQLText.GetTableStatisticSQL(BracketString(aDBName), BracketString(aSchemaName), BracketString(aTableName));
            DataTable tTable = ExecuteSQLStatement_Select(conn, Sql, null);

            DataTable TableConfigInfoTable = null;
            // Configuration info is read only when the version does not match
            // DBVersionCategories.Azure. In the other case only the statistics columns appear.
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                List<SqlParameter> lstParam = new List<SqlParameter>();
                // The wrappers are mixed: QuotationAndBracketString for the database and table,
                // BracketString for the schema. The same mix is passed to GetTableConfigInfoSQL.
                string DatabaseTableName = QuotationAndBracketString(aDBName) + "." + BracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                lstParam.Add(CreateSqlParameter("@a", DatabaseTableName, SqlDbType.NVarChar)); 
                string sSql = SQLText.GetTableConfigInfoSQL(QuotationAndBracketString(aDBName), BracketString(aSchemaName), QuotationAndBracketString(aTableName));

                TableConfigInfoTable = ExecuteSQLStatement_Select(conn, sSql, lstParam);
            }

            // l is the combined column count. Example: 5 statistics columns and 8 configuration
            // columns give l = 13; for Azure it stays at 5.
            int l = 0;
            if (tTable != null)
                l = tTable.Columns.Count;
            if (TableConfigInfoTable != null)
                l = l + TableConfigInfoTable.Columns.Count;

            DataTable dTable = new DataTable();
            // The array holds the source DataColumn objects. The configuration columns are copied
            // in starting right after the statistics columns.
            DataColumn[] sTableColumn = new DataColumn[l];
            if (tTable != null)
                tTable.Columns.CopyTo(sTableColumn, 0);
            if (TableConfigInfoTable != null)
                TableConfigInfoTable.Columns.CopyTo(sTableColumn, tTable.Columns.Count);

            // Columns are recreated by name only, so each one in dTable holds strings. Names must
            // not repeat across the two sources, because Columns.Add throws DuplicateNameException
            // on a repeated name.
            for (int i = 0; i < l; i++)
            {
                dTable.Columns.Add(sTableColumn[i].ColumnName);
            }

            // The output has at most one row: the first row of each source, placed side by side.
            // When the statistics query returns no rows, dTable has columns but no rows.
            if (tTable.Rows.Count > 0)
            {
                dTable.Rows.Add(dTable.NewRow());
                if (tTable != null)
                {
                    for (int i = 0; i < tTable.Columns.Count; i++)
                    {
                        // Values are assigned by column name and stored as strings, because the
                        // target columns were created untyped.
                        dTable.Rows[0][tTable.Columns[i].ColumnName] = tTable.Rows[0][i];
                    }
                    
                }

                if (TableConfigInfoTable != null)
                {
                    for (int i = 0; i < TableConfigInfoTable.Columns.Count; i++)
                    {
                        dTable.Rows[0][TableConfigInfoTable.Columns[i].ColumnName] = TableConfigInfoTable.Rows[0][i];
                    }
                }
            }

            // Created_datetime and Type are appended after the data columns and left blank here.
            dTable.Columns.Add("Created_datetime");
            dTable.Columns.Add("Type");

            return dTable;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }


        /// <summary>
        /// Returns a table with the same column layout as GetTableStatistic and a single blank row.
        /// The statements run with fixed arguments, and only the column names of their results are
        /// used; no values are copied.
        /// </summary>
        public DataTable GetLinkedServerTableStatistics()
        {
            if (ConnHandle == -1)
                throw new Exception("GetTableStatistic Function: Connection Handle has not Init.");

            SqlConnection conn = RequestConnection();

            try
            {
            // CurrentDatabase comes from the base class. It decides which database's sp_statistics
            // is run.
            string strDBName = CurrentDatabase;

            string Sql = string.Format("EXEC {0}..sp_statistics [1], [2]", BracketString(strDBName));
            DataTable tTable = ExecuteSQLStatement_Select(conn, Sql, null);

            DataTable TableConfigInfoTable = null;
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                // The placeholder {0} receives the database for USE, and {1} is passed as the
                // @a_spexec argument of DBCC SHOWCONTIG.
                Sql = "EXEC sp_executesql N'USE {0} DBCC SHOWCONTIG (@a_spexec) WITH TABLERESULTS,FAST', N'@a_spexec nvarchar(4000)', @a_spexec = N'{1}'";
                // The DBVersions values are compared by order here. Versions later than SQL2000
                // use spt_monitor, and SQL2000 or earlier use master..sysservers.
                if (SQLSvrVersion > DBVersions.SQL2000)
                {
                    Sql = string.Format(Sql, "master", "spt_monitor");
                }
                else
                {
                    Sql = string.Format(Sql, "master", "master..sysservers");
                }

                TableConfigInfoTable = ExecuteSQLStatement_Select(conn, Sql, null);
            }

            // Same column-count merge as in GetTableStatistic: statistics columns first,
            // configuration columns after them.
            int l = 0;
            if (tTable != null)
                l = tTable.Columns.Count;
            if (TableConfigInfoTable != null)
                l = l + TableConfigInfoTable.Columns.Count;

            DataTable dTable = new DataTable();
            DataColumn[] sTableColumn = new DataColumn[l];
            if (tTable != null)
                tTable.Columns.CopyTo(sTableColumn, 0);
            if (TableConfigInfoTable != null)
                TableConfigInfoTable.Columns.CopyTo(sTableColumn, tTable.Columns.Count);

            for (int i = 0; i < l; i++)
            {
                dTable.Columns.Add(sTableColumn[i].ColumnName);
            }

            // One empty row is added so that a grid bound to this table shows a single row.
            dTable.Rows.Add(dTable.NewRow());

            dTable.Columns.Add("Created_datetime");
            dTable.Columns.Add("Type");

            return dTable;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }

        public DataTable GetViewDependences(string aDBName, string aSchemaName, string aTableName)
        {
            // Guard on the uninitialised handle, before the connection is taken.
            if (ConnHandle == -1)
                throw new Exception("GetViewDependences Function: Connection Handle has not Init.");
             
            SqlConnection conn;
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                conn = RequestConnection();
            }
            else
            {
                conn = RequestConnection(aDBName);
            }

            try
            {

                DataTable dt = null;

                // Outside Azure, one @a parameter holds schema.table and the statement gets
                // bracketed names. For Azure, the schema and table go separately as @a and @b
                // through QuotationString, and the SQL text uses QuotationString for every part.
                if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
                {
                    List<SqlParameter> lstParam = new List<SqlParameter>();
                    string DatabaseTableName = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                    lstParam.Add(CreateSqlParameter("@a", DatabaseTableName, SqlDbType.NVarChar)); 

                    dt = ExecuteSQLStatement_Select(conn, SQLText.GetDependentObjectsSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName)), lstParam);
                }
                else
                {
                    List<SqlParameter> lstParam = new List<SqlParameter>();
                    lstParam.Add(CreateSqlParameter("@a", QuotationString(aSchemaName), SqlDbType.NVarChar));
                    lstParam.Add(CreateSqlParameter("@b", QuotationString(aTableName), SqlDbType.NVarChar));

                    dt = ExecuteSQLStatement_Select(conn, SQLText.GetDependentObjectsSQL(QuotationString(aDBName), QuotationString(aSchemaName), QuotationString(aTableName)), lstParam);
                }

                // A failed query gives null here, and that null is passed straight to the caller.
                if (dt == null)
                {
                    return null;
                }

                // For SQL7 and SQL2000, the result must have exactly five columns, or the method
                // returns null.
                if (SQLSvrVersion == DBVersions.SQL7 || SQLSvrVersion == DBVersions.SQL2000 || SQLSvrVersion == DBVersions.SQL2000 || SQLSvrVersion == DBVersions.SQL2000)
                {
                    if (dt.Columns.Count != 5)
                    {
                        return null;
                    }
                }
                // cnn_InfoMessage is detached from this connection, so info messages raised by the
                // lookups below do not update ConnInfoMessage.
                conn.InfoMessage -= new SqlInfoMessageEventHandler(cnn_InfoMessage);

                // This is true only for SQL2005, SQL2008 and SQL2012. Other versions, Azure
                // included, skip both the name building and the per-row type lookup.
                bool sqlVer2005 = ((SQLSvrVersion == DBVersions.SQL2005) || (SQLSvrVersion == DBVersions.SQL2005) || (SQLSvrVersion == DBVersions.SQL2008)) || (SQLSvrVersion == DBVersions.SQL2012);

                // The three columns are created when missing, so the assignments in the loops
                // below cannot fail on an absent column.
                if (!dt.Columns.Contains("name"))
                    dt.Columns.Add("name");
                if (!dt.Columns.Contains("type"))
                    dt.Columns.Add("type");
                if (!dt.Columns.Contains("dataBaseName"))
                    dt.Columns.Add("dataBaseName");

                // name becomes schema.entity. Example: ref_schemaname "dbo" and
                // referenced_entity_name "Orders" give "dbo.Orders".
                if (sqlVer2005)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dt.Rows[i]["name"] = Convert.ToString(dt.Rows[i]["ref_schemaname"]) + "." +
                            dt.Rows[i]["referenced_entity_name"];
                    }
                }

                // Clone copies the columns but no rows. objectList collects one row for each
                // distinct referenced object.
                DataTable objectList = dt.Clone();

                // The per-column detail is removed from the result, so several rows for different
                // columns of one object can be collapsed into one.
                if (objectList.Columns.Contains("column"))
                    objectList.Columns.Remove("column");

                // sw records whether the current dt row is already in objectList. objectList is
                // empty only before the first import, when sw is still false, so the first row is
                // always imported.
                bool sw = false;
                object type = null;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (sqlVer2005)
                    {
                        // A blank dataBaseName means the object lies in aDBName. Its type is
                        // looked up there, and the name is then filled in so the duplicate check
                        // can compare it.
                        if (String.IsNullOrEmpty(dt.Rows[i]["dataBaseName"].ToString()))
                        {
                            List<SqlParameter> lstParam = new List<SqlParameter>();
                            // referenced_id is sent as an Int parameter and is also written into
                            // the statement text by GetObjectTypeByObjID.
                            lstParam.Add(CreateSqlParameter("@a", dt.Rows[i]["referenced_id"], SqlDbType.Int)); 
                            type = ExecuteScalar(conn, SQLText.GetObjectTypeByObjID(BracketString(aDBName), dt.Rows[i]["referenced_id"].ToString()), lstParam);
                            dt.Rows[i]["dataBaseName"] = aDBName;
                        }
                        else
                        {
                            // Otherwise the type is looked up in the database named on the row,
                            // for references that cross databases.
                            List<SqlParameter> lstParam = new List<SqlParameter>();
                            lstParam.Add(CreateSqlParameter("@a", dt.Rows[i]["referenced_id"], SqlDbType.Int)); 
                            
                            type = ExecuteScalar(conn, SQLText.GetObjectTypeByObjID(BracketString(dt.Rows[i]["dataBaseName"].ToString()), dt.Rows[i]["referenced_id"].ToString()), lstParam);
                        }

                        // type is the scalar from whichever lookup ran; a null scalar leaves the
                        // cell as null.
                        dt.Rows[i]["type"] = type;
                    }
                    // For SQL7 and SQL2000, every row is attributed to aDBName.
                    if (SQLSvrVersion == DBVersions.SQL7 || SQLSvrVersion == DBVersions.SQL2000 || SQLSvrVersion == DBVersions.SQL2000 || SQLSvrVersion == DBVersions.SQL2000)
                    {
                        dt.Rows[i]["dataBaseName"] = aDBName;
                    }

                    // The duplicate test depends on the version. From 2005 on it compares
                    // dataBaseName plus referenced_id; older versions compare only the first
                    // column. Example: two rows for referenced_id 101 in "Sales" give a single
                    // output row.
                    for (int j = 0; j < objectList.Rows.Count; j++)
                    {
                        if (sqlVer2005)
                        {
                            if (objectList.Rows[j]["dataBaseName"].Equals(dt.Rows[i]["dataBaseName"]) &&
                                objectList.Rows[j]["referenced_id"].Equals(dt.Rows[i]["referenced_id"]))
                            {
                                sw = true;
                                break;
                            }
                            else
                            {
                                sw = false;
                            }
                        }
                        else
                        {
                            if (objectList.Rows[j][0].Equals(dt.Rows[i][0]))
                            {
                                sw = true;
                                break;
                            }
                            else
                            {
                                sw = false;
                            }
                        }
                    }
                    if (!sw)
                    {
                        // ImportRow copies the row into objectList by column name. The removed
                        // "column" value is not carried over.
                        objectList.ImportRow(dt.Rows[i]);
                    }
                }

                return objectList;
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Handler for SqlConnection.InfoMessage. Each message replaces the previous value of
        /// ConnInfoMessage.
        /// </summary>
        private void cnn_InfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            ConnInfoMessage = e.Message;
        }

        /// <summary>
        /// Returns the object id as text. When the scalar is null the result is "", since it is
        /// concatenated with "".
        /// </summary>
        public string GetObjectID(string aDBName, string aSchemaName, string aTableName)
        {
            if (ConnHandle == -1)
                throw new Exception("GetObjectID Function: Connection Handle has not Init.");

            string sObjectID = string.Empty;
            TDatabase database = new TDatabase(this, this.SQLSvrVersion, aDBName);

            // The outer catch replaces any exception with a plain Exception that carries only the
            // original message. Callers therefore cannot catch SqlException here, and the original
            // stack trace is not kept.
            try
            {
                SqlConnection conn;
                if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
                {
                    conn = RequestConnection();
                }
                else
                {
                    conn = RequestConnection(aDBName);
                }
            
                try
                {
                    List<SqlParameter> lstParam = new List<SqlParameter>();
                    // For Azure, @a is schema.table because the connection was requested with
                    // aDBName. Otherwise @a is the three-part name, with every part wrapped by
                    // QuotationAndBracketString.
                    if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
                    {
                        string sTableName = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                        lstParam.Add(CreateSqlParameter("@a", sTableName, SqlDbType.NVarChar));
                    }
                    else
                    {
                        string DatabaseTableName = QuotationAndBracketString(aDBName) + "." + QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                        lstParam.Add(CreateSqlParameter("@a", DatabaseTableName, SqlDbType.NVarChar));
                    }

                    string sSql=SQLText.GetObjectID(QuotationAndBracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName));
                    // The inner finally closes a non-shared connection before any exception
                    // reaches the outer catch.
                    sObjectID = "" + ExecuteScalar(conn, sSql, lstParam);
                }
                finally
                {
                    if (!SharedConnection)
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return sObjectID;
        }


        /// <summary>
        /// Returns the view text. The first column of every row the reader returns is appended in
        /// order, with no separator; no rows gives "".
        /// </summary>
        public string GetViewText(string aDBName, string aSchemaName, string aViewName)
        {
            if (ConnHandle == -1)
                throw new Exception("GetViewText Function:Connection Handle has not Init.");
 
            StringBuilder text = new StringBuilder();

            try
            {
                SqlConnection conn;
                if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
                {
                    conn = RequestConnection();
                }
                else
                {
                    conn = RequestConnection(aDBName);
                }

                try
                {
                    List<SqlParameter> lstParam = new List<SqlParameter>();
                    string DatabaseTableName = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aViewName);
                    lstParam.Add(CreateSqlParameter("@a", DatabaseTableName, SqlDbType.NVarChar)); 

                    string sSql = SQLText.GetViewTextSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aViewName));
                    // The using block disposes the reader before the finally closes the
                    // connection, so the connection is not closed while the reader is still open.
                    using (SqlDataReader dataReader = ExecuteReader(conn, sSql, lstParam))
                    {
                        while (dataReader.Read())
                        {
                            // GetString(0) expects a non-null string in the first column of each
                            // row.
                            text.Append(dataReader.GetString(0));
                        }
                    }
                }
                finally
                {
                    if (!SharedConnection)
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return text.ToString();
        }

        public DataTable GetTableAllColumn(string database, string schema, string aTableName)
        {
            if (ConnHandle == -1)
                throw new Exception("GetTableAllColumn Function:Connection Handle has not Init.");

            SqlConnection conn;
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.Azure))
            {
                conn = RequestConnection();
            }
            else
            {
                conn = RequestConnection(database);
            }

            try
            {
                List<SqlParameter> lstParam = new List<SqlParameter>();
                // The names are joined with dots and no wrapping, unlike the other methods. The
                // same raw names go into the SQL text below.
                string DatabaseSchemaTableName = database + "." + schema + "." + aTableName;
                lstParam.Add(CreateSqlParameter("@a", DatabaseSchemaTableName, SqlDbType.NVarChar)); 

                string sSql = SQLText.GetColumnsInfoSQL(database, schema, aTableName);

                // The DataTable from the base helper is returned directly, with no reshaping.
                return ExecuteSQLStatement_Select(conn, sSql, lstParam);
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }

        }

        public override DataTable GeTalbeColumnsOfIndex(string aDBName, string aSchema, string aTableName)
        {
            if (ConnHandle == -1)
                throw new Exception("GeTalbeColumnsOfIndex Function: Connection Handle has not Init.");

            SqlConnection conn = RequestConnection();
            try
            {
                List<SqlParameter> lstParam = new List<SqlParameter>();
                lstParam.Add(CreateSqlParameter("@a", aTableName, SqlDbType.NVarChar));
                lstParam.Add(CreateSqlParameter("@b", aSchema, SqlDbType.NVarChar));

                return ExecuteSQLStatement_Select(conn, SQLText.GetIndexColumnsInfoOfAnTable(aDBName, aSchema, aTableName), lstParam);
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Returns DataTable with a list of index names in database matching an index name
        /// </summary>
        /// <param name="database">Database being examined</param>
        /// <param name="schema">Schema the database resides in</param>
        /// <param name="anIndexName">Index Name to search for in database</param>
        /// <returns>DataTable with a list of index names in database</returns>
        public DataTable MatchIndexName(string database, string schema, string anIndexName)
        {
            // Only the index name is sent as a parameter (@a). database and schema reach the
            // statement only through GetSpecifiedIndexByName, and the connection is requested
            // without a database argument.
            if (ConnHandle == -1)
                throw new Exception("MatchIndexName Function: Connection Handle has not Init.");

            SqlConnection conn = RequestConnection();

            try
            {
                List<SqlParameter> lstParam = new List<SqlParameter>();
                lstParam.Add(CreateSqlParameter("@a", anIndexName, SqlDbType.NVarChar));

                return ExecuteSQLStatement_Select(conn, SQLText.GetSpecifiedIndexByName(database, schema,anIndexName), lstParam);
            }
            finally
            {
                if (!SharedConnection)
                {
                    conn.Close();
                }
            }
        }
    }
}
