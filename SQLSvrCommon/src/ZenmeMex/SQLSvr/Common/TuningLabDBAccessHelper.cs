/*
 * Gathers metadata about one table, its indexes, statistics and dependent views for index tuning,
 * by running SQL built by SQLText through the executors of the TDBAccessHelper base. Every public
 * query method first throws if ConnHandle is -1. It then requests a connection, which for most
 * methods on the AZURE category is opened for the named database. It binds the object names as
 * NVarChar parameters and closes the connection in a finally block unless SharedConnection is set.
 * Several methods run more than one query and merge the results in memory into one DataTable,
 * adding display columns. Errors are handled in three ways: GetTableHelpInfo returns them through
 * a ref string, GetIndexDetailsStatistic shows a message box, and the other methods let exceptions
 * reach the caller.
 */
namespace ZenmeMex.SQLSvr.Common
{
    #region namespace
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    using ZenmeMex.SQLSvr.Business.Common;
    using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

    using System.Text;
    using System.Windows.Forms;
    using ZenmeMex.MessageBox;
    #endregion namespace

    /// <summary>
    /// Intended to provide database access for an intimate link between database table
    /// and index tuning
    /// </summary>
    public class TuningLabDBAccessHelper : TDBAccessHelper
    {
        /// <summary>
        /// Holds the text of the last message received by cnn_InfoMessage. Each call overwrites it,
        /// so only the most recent message is kept.
        /// </summary>
        private string ConnInfoMessage;

        /// <summary>
        /// Constructor of TuningLabDBAccessHelper instantiated with connection info
        /// </summary>
        /// <param name="aProfileString"></param>
        public TuningLabDBAccessHelper(string aProfileString)
            : base(aProfileString)
        {
        }

        /// <summary>
        /// Get the base information of the table, its columns and its indexes.
        /// </summary>
        /// <param name="aDBName">Database_name</param>
        /// <param name="aSchemaName">schema_name</param>
        /// <param name="aTableName">table_name</param>
        /// <returns>The result set, or null when the query failed</returns>
        public DataSet GetTableHelpInfo(string aDBName, string aSchemaName, string aTableName, ref string aErrorMsg)
        {
            // A ConnHandle of -1 means the base helper has no initialised handle. This check
            // throws outside the try below, so it is not turned into aErrorMsg like query failures
            // are.
            if (ConnHandle == -1)
            {
                throw new Exception("GetTableHelpInfo Function: Connection Handle has not Init.");
            }

            // On the AZURE category the connection is requested for aDBName itself. Elsewhere the
            // parameterless overload is used and the database is named inside the SQL text. A
            // failure here also happens outside the try and propagates to the caller.
            SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE)
                                    ? this.RequestConnection()
                                    : this.RequestConnection(aDBName);
            try
            {
                List<SqlParameter> aPar = new List<SqlParameter>();
                // @a carries a three-part name: the database goes through BracketString, and the
                // schema and table go through QuotationAndBracketString. The same helpers build
                // the SQL text on the next statement, so the text and the parameter name the
                // object the same way.
                object paramValue = BracketString(aDBName) + "." + QuotationAndBracketString(aSchemaName) + "." +
                                    QuotationAndBracketString(aTableName);
                aPar.Add(CreateSqlParameter(@"@a",paramValue , System.Data.SqlDbType.NVarChar));
                // Unlike most methods here, the result comes back as a DataSet rather than a
                // single DataTable.
                DataSet ds = ExecuteSQLStatement_SelectResultDataSet(lcn,
                                                        SQLText.GetTableAndColumnAndIndexBaseInfoSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName)),
                                                        aPar);
                return ds;
            }
            catch (Exception e)
            {
                // Any failure while building parameters or running the query is reported only
                // through aErrorMsg and a null return. Callers must check for null before reading
                // the DataSet.
                aErrorMsg = e.Message;
                return null;
            }
            finally
            {
                // A shared connection is left open for later calls; otherwise it is closed here.
                // The DataSet has already been filled by then, and an ADO.NET DataSet holds its
                // rows without the connection.
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }


       

        /// <summary>
        /// 实现得到一个索引的详细统计信息
        /// </summary>
        /// <param name="aDBName"></param>
        /// <param name="aSchemaName"></param>
        /// <param name="aTableName"></param>
        /// <param name="aIndexName"></param>
        /// <returns></returns>
        public DataSet GetIndexDetailsStatistic(string aDBName, string aSchemaName, string aTableName, string aIndexName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetIndexDetailsStatistic Function: Connection Handle has not Init.");
            }
            SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE)
                ? this.RequestConnection()
                : this.RequestConnection(aDBName);

            try
            {
                List<SqlParameter> aPar = new List<SqlParameter>();
                // On AZURE the @a value is only schema.table, because the connection was already
                // requested for aDBName. On other categories the bracketed database name is
                // prefixed.
                if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE))
                {
                    object paramValue = QuotationAndBracketString(aSchemaName) + "." +
                                    QuotationAndBracketString(aTableName);
                    aPar.Add(CreateSqlParameter(@"@a", paramValue, System.Data.SqlDbType.NVarChar));    
                }
                else
                {
                    object paramValue = BracketString(aDBName) + "." + QuotationAndBracketString(aSchemaName) + "." +
                                    QuotationAndBracketString(aTableName);
                    aPar.Add(CreateSqlParameter(@"@a", paramValue, System.Data.SqlDbType.NVarChar));
                }
                // @b gets the index name exactly as passed, while the SQL text receives the same
                // name through BracketString.
                aPar.Add(CreateSqlParameter(@"@b", aIndexName, System.Data.SqlDbType.NVarChar));

                string sql = SQLText.GetIndexDetailStatisticSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName), BracketString(aIndexName));

                DataSet indDet = ExecuteSQLStatement_SelectResultDataSet(lcn,
                    sql, aPar);
                return indDet;

            }
            catch (Exception e)
            {
                // Unlike GetTableHelpInfo, failures are shown to the user through
                // ShowMessage.Error with an OK button. The caller receives only null and no error
                // text.
                ShowMessage.Error(e.Message, System.Windows.Forms.MessageBoxButtons.OK);
                return null;
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }

        /// <summary>
        /// Get all statistic infomation of the specified table.
        /// </summary>
        /// <param name="aDBName"></param>
        /// <param name="aSchemaName"></param>
        /// <param name="aTableName"></param>
        /// <returns></returns>
        public DataTable GetAllStatistic(string aDBName, string aSchemaName, string aTableName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetAllStatistic Function: Connection Handle has not Init.");
            }

            SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE)
                ? this.RequestConnection()
                : this.RequestConnection(aDBName);
            try
            {
                // Here @a is schema.table on every version category. The database appears only in
                // the SQL text, through BracketString(aDBName).
                List<SqlParameter> aPar = new List<SqlParameter>();
                object paramValue = QuotationAndBracketString(aSchemaName) + "." +
                                    QuotationAndBracketString(aTableName);
                aPar.Add(CreateSqlParameter(@"@a", paramValue, System.Data.SqlDbType.NVarChar));

                DataTable allStatistic = ExecuteSQLStatement_Select(lcn,
                    SQLText.GetAllStatistic(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName)),
                    aPar);

                // The merge runs only when statistics rows exist. A null or empty result is
                // returned unchanged, without the extra display columns.
                if(allStatistic!=null &&allStatistic.Rows.Count>0)
                {
                    // Columns added by name alone are string columns. auto_created, From Index
                    // Creation and user_created receive Yes or No for every matched statistic
                    // below.
                    allStatistic.Columns.Add("auto_created");
                    allStatistic.Columns.Add("From Index Creation");
                    allStatistic.Columns.Add("user_created");
                    // no_recompute exists only outside the SQLSLOWEST category. Its value is
                    // copied later only if the second query returns a column of that name.
                    if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.SQLSLOWEST))
                    {
                        allStatistic.Columns.Add("no_recompute");
                    }
                    allStatistic.Columns.Add("Last_Updated");

                    List<SqlParameter> paramList = new List<SqlParameter>();
                    // This second query uses its own parameter list, named @b. Here the database
                    // part is quoted with QuotationAndBracketString rather than BracketString, and
                    // the same helper builds the SQL text.
                    object objDBNameSchemaNameTableName = QuotationAndBracketString(aDBName) + "." +
                                                          QuotationAndBracketString(aSchemaName) + "." +
                                                          QuotationAndBracketString(aTableName);
                    paramList.Add(CreateSqlParameter(@"@b", objDBNameSchemaNameTableName, System.Data.SqlDbType.NVarChar));
                    DataTable statsBaseInfor = ExecuteSQLStatement_Select(lcn,
                                                                          SQLText.GetStatsBaseInfor(QuotationAndBracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName)),
                                                                          paramList);
                    // Each row of the second query is matched to statistics rows by comparing
                    // statistics_name with name as strings. This is a case-sensitive ordinal
                    // comparison. A second-query row with no matching statistic is ignored.
                    for (int i = 0; i < statsBaseInfor.Rows.Count; i++)
                    {
                        for (int j = 0; j < allStatistic.Rows.Count; j++)
                        {
                            // Each path through this block ends in break, so only the first
                            // allStatistic row with that name is updated. Statistics that no
                            // second-query row matches keep DBNull in all added columns.
                            if (allStatistic.Rows[j]["statistics_name"].ToString().Equals(statsBaseInfor.Rows[i]["name"].ToString()))
                            {
                                bool autoCreated = false;
                                bool userCreated = false;
                                bool fromIndex = false;
                                // Outside SQLSLOWEST the flags are read directly, and a statistic
                                // that is neither auto- nor user-created counts as created from an
                                // index. For example, auto_created 0 and user_created 0 give From
                                // Index Creation Yes, while auto_created 1 gives auto_created Yes
                                // and From Index Creation No.
                                if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.SQLSLOWEST))
                                {
                                    autoCreated = Convert.ToBoolean(statsBaseInfor.Rows[i]["auto_created"]);
                                    userCreated = Convert.ToBoolean(statsBaseInfor.Rows[i]["user_created"]);
                                    fromIndex = !autoCreated && !userCreated;
                                }
                                else
                                {
                                    // In the SQLSLOWEST category two integer flags are decoded.
                                    // IsStatistics 1 with IsAutoStatistics 1 gives auto-created, 1
                                    // with 0 gives user-created, and 0 with 0 gives from-index.
                                    // The pair 0 with 1 sets none of them, so all three columns
                                    // read No.
                                    int intIndex = Convert.ToInt32(statsBaseInfor.Rows[i]["IsStatistics"]);
                                    int intUserCreate = Convert.ToInt32(statsBaseInfor.Rows[i]["IsAutoStatistics"]);

                                    autoCreated = intIndex == 1 && intUserCreate == 1;
                                    userCreated = intIndex == 1 && intUserCreate == 0;
                                    fromIndex = intIndex == 0 && intUserCreate == 0;
                                }
                                if (autoCreated)
                                {
                                    allStatistic.Rows[j]["auto_created"] = "Yes";
                                }
                                else
                                {
                                    allStatistic.Rows[j]["auto_created"] = "No";
                                }

                                if (userCreated)
                                {
                                    allStatistic.Rows[j]["user_created"] = "Yes";
                                }
                                else
                                {
                                    allStatistic.Rows[j]["user_created"] = "No";
                                }

                                if (fromIndex)
                                {
                                    allStatistic.Rows[j]["From Index Creation"] = "Yes";
                                }
                                else
                                {
                                    allStatistic.Rows[j]["From Index Creation"] = "No";
                                }

                                // The no_recompute value is copied as returned, not converted to
                                // Yes or No.
                                if (statsBaseInfor.Columns.Contains("no_recompute"))
                                {
                                    allStatistic.Rows[j]["no_recompute"] = statsBaseInfor.Rows[i]["no_recompute"];
                                }

                                // Last_Updated is copied only when the second query has that
                                // column. Either way the inner loop stops at this first match.
                                if (!statsBaseInfor.Columns.Contains("Last_Updated"))
                                {
                                    break;
                                }
                                allStatistic.Rows[j]["Last_Updated"] = statsBaseInfor.Rows[i]["Last_Updated"];
                                break;
                            }
                        }
                    }
                }

                // There is no catch in this method, so query failures reach the caller after the
                // finally block has closed the connection.
                return allStatistic;
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }

        /// <summary>
        /// Get the statistics of all indexes of the specified table.
        /// </summary>
        /// <returns></returns>
        public DataTable GetIndexStatistic(string aDBName, string aSchemaName, string aTableName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetIndexStatistic Function: Connection Handle has not Init.");
            }

            SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE)
                ? this.RequestConnection()
                : this.RequestConnection(aDBName);

            try
            {

                // The result is built in three layers. First come fixed columns copied from the
                // table statistics, then detail columns discovered from the first index's detail
                // query, then two empty trailing columns.
                DataTable tableIndexStatisticDetail = new DataTable();
                
                // This query binds no parameters; all three names reach the SQL text only through
                // BracketString.
                string statisticSQL = SQLText.GetTableStatisticSQL(BracketString(aDBName), BracketString(aSchemaName), BracketString(aTableName));
                DataTable tableStatistic = ExecuteSQLStatement_Select(lcn, statisticSQL);

                if (tableStatistic != null)
                {
                                    // Keeping only rows whose SEQ_IN_INDEX is 1 leaves one row per
                                    // index even when the statistics list an index on several
                                    // rows. The rows are sorted by INDEX_NAME ascending, which
                                    // fixes the output row order.
                                    DataRow[] indexNameRows =   tableStatistic.Select("SEQ_IN_INDEX =1",string.Format("{0} {1}","INDEX_NAME","ASC"));

                    // Each fixed column is added only if the statistics result has it, and the
                    // same Contains checks guard the copies in the loop. A missing source column
                    // therefore produces no output column at all.
                    if (tableStatistic.Columns.Contains("CARDINALITY"))
                    {
                        tableIndexStatisticDetail.Columns.Add("CARDINALITY");
                    }

                    if (tableStatistic.Columns.Contains("COLLATION"))
                    {
                        tableIndexStatisticDetail.Columns.Add("COLLATION");
                    }

                    if (tableStatistic.Columns.Contains("PAGES"))
                    {
                        tableIndexStatisticDetail.Columns.Add("PAGES");
                    }

                    if (tableStatistic.Columns.Contains("INDEX_NAME"))
                    {
                        tableIndexStatisticDetail.Columns.Add("INDEX_NAME");
                    }
                    if (tableStatistic.Columns.Contains("NON_UNIQUE"))
                    {
                        tableIndexStatisticDetail.Columns.Add("NON_UNIQUE");
                    }

                    // Output row i always corresponds to indexNameRows[i], because exactly one row
                    // is appended per index before Rows[i] is written.
                    for (int i = 0; i < indexNameRows.Length; i++)
                    {
                        List<SqlParameter> aPar = new List<SqlParameter>();
                        // On AZURE @a is schema.table, because the connection targets aDBName.
                        // Elsewhere the quoted database name is prefixed.
                        if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE))
                        {
                            object DBNameSchemaNameTableName = QuotationAndBracketString(aSchemaName) + "." +
                                                               QuotationAndBracketString(aTableName);
                            aPar.Add(CreateSqlParameter(@"@a", DBNameSchemaNameTableName, System.Data.SqlDbType.NVarChar));
                        }
                        else
                        {
                            object DBNameSchemaNameTableName = QuotationAndBracketString(aDBName) + "." +
                                                               QuotationAndBracketString(aSchemaName) + "." +
                                                               QuotationAndBracketString(aTableName);
                            aPar.Add(CreateSqlParameter(@"@a", DBNameSchemaNameTableName, System.Data.SqlDbType.NVarChar));
                        }

                        aPar.Add(CreateSqlParameter(@"@b", indexNameRows[i]["INDEX_NAME"].ToString(), SqlDbType.NVarChar));

                        // The SQL text takes database, schema and table through
                        // QuotationAndBracketString but the index name through BracketString. @b
                        // carries the plain index name.
                        string indexStatisticSQL = SQLText.GetIndexStatisticSQL(QuotationAndBracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName), BracketString(indexNameRows[i]["INDEX_NAME"] + string.Empty));

                        DataTable tempIndexStatisticDetail = ExecuteSQLStatement_Select(lcn, indexStatisticSQL, aPar);

                        // Detail columns are discovered only from the first index's result. Every
                        // column except Name that is not already present is added. Columns that
                        // appear only in later indexes' results fail the Contains check in the
                        // copy below and are dropped.
                        if (i == 0 && tempIndexStatisticDetail != null)
                        {
                            for (int j = 0; j < tempIndexStatisticDetail.Columns.Count; j++)
                            {
                                if (!"Name".Equals(tempIndexStatisticDetail.Columns[j].ColumnName) && !tableIndexStatisticDetail.Columns.Contains(tempIndexStatisticDetail.Columns[j].ColumnName))
                                {
                                    tableIndexStatisticDetail.Columns.Add(tempIndexStatisticDetail.Columns[j].ColumnName);
                                }

                            }
                        }


                        // The row is appended before being filled, so Rows[i] refers to it in the
                        // assignments that follow.
                        tableIndexStatisticDetail.Rows.Add(tableIndexStatisticDetail.NewRow());

                        if (tableStatistic.Columns.Contains("CARDINALITY"))
                        {
                            tableIndexStatisticDetail.Rows[i]["CARDINALITY"] = indexNameRows[i]["CARDINALITY"];
                        }

                        if (tableStatistic.Columns.Contains("COLLATION"))
                        {
                            tableIndexStatisticDetail.Rows[i]["COLLATION"] = indexNameRows[i]["COLLATION"];
                        }

                        if (tableStatistic.Columns.Contains("PAGES"))
                        {
                            tableIndexStatisticDetail.Rows[i]["PAGES"] = indexNameRows[i]["PAGES"];
                        }

                        if (tableStatistic.Columns.Contains("INDEX_NAME"))
                        {
                            tableIndexStatisticDetail.Rows[i]["INDEX_NAME"] = indexNameRows[i]["INDEX_NAME"];
                        }

                        if (tableStatistic.Columns.Contains("NON_UNIQUE"))
                        {
                            tableIndexStatisticDetail.Rows[i]["NON_UNIQUE"] = indexNameRows[i]["NON_UNIQUE"];
                        }

                        // Only the first row of each detail result is copied, matched by column
                        // name, and Name is skipped because it was never added. When a detail
                        // query returns null, that index's row keeps only the fixed columns.
                        if (tempIndexStatisticDetail != null)
                        {
                            for (int j = 0; j < tempIndexStatisticDetail.Columns.Count; j++)
                            {
                                if (tableIndexStatisticDetail.Columns.Contains(tempIndexStatisticDetail.Columns[j].ColumnName))
                                {
                                    tableIndexStatisticDetail.Rows[i][tempIndexStatisticDetail.Columns[j].ColumnName] = tempIndexStatisticDetail.Rows[0][j];
                                }
                            }
                        }

                    }
                }

                // These two columns are added empty after all rows are filled. They are added even
                // when tableStatistic was null, which leaves a table containing only them.
                tableIndexStatisticDetail.Columns.Add("index_description");
                tableIndexStatisticDetail.Columns.Add("index_keys");

                return tableIndexStatisticDetail;
                
                
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }

        /// <summary>
        /// Get the default file group.
       /// </summary>
       /// <param name="aDBName"></param>
       /// <returns></returns>
        public string GetDefaultFileGroup(string aDBName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetDefaultFileGroup Function: Connection Handle has not Init.");
            }
            string ret = string.Empty;

            // The connection is not version-switched here. A null scalar becomes an
            // empty string.
            SqlConnection lcn = this.RequestConnection();
            try
            {
                // The scalar is joined with an empty string, so a non-null value becomes its
                // ToString text. No parameters are bound; the database reaches the query only
                // through BracketString. Failures propagate to the caller.
                ret = (ExecuteScalar(lcn, SQLText.GetFileGroupSQL(BracketString(aDBName)), null) + string.Empty);
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// Get basic statistic information
        /// </summary>
        /// <param name="aDBName"></param>
        /// <param name="aSchemaName"></param>
        /// <param name="aTableName"></param>
        /// <returns></returns>
        public DataTable GetTableStatistic(string aDBName, string aSchemaName, string aTableName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetTableStatistic Function: Connection Handle has not Init.");
            }

            SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE)
                ? this.RequestConnection()
                : this.RequestConnection(aDBName);

            try
            {
            #region StaticsiticInfo
            // The connection is closed in the finally block below unless it is shared.
            string statisticSQL = SQLText.GetTableStatisticSQL(BracketString(aDBName), BracketString(aSchemaName), BracketString(aTableName));
            // This query runs on every version category, with names passed through BracketString
            // only and no parameter list.
            DataTable dataTableOfStatistic = ExecuteSQLStatement_Select(lcn, statisticSQL);
            #endregion StaticsiticInfo

            #region TableConfig
            DataTable dataTableOfTableConfig = null;
            // On AZURE the configuration query is skipped, so dataTableOfTableConfig stays null
            // and the result carries only statistics columns.
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE))
            {
                List<SqlParameter> aParT = new List<SqlParameter>();

                // Here the schema part uses BracketString while database and table use
                // QuotationAndBracketString, both in @a and in the SQL text.
                object DBNameSchemaNameTableName = QuotationAndBracketString(aDBName) + "." + BracketString(aSchemaName) + "." +
                                                   QuotationAndBracketString(aTableName);
                aParT.Add(CreateSqlParameter(@"@a", DBNameSchemaNameTableName, System.Data.SqlDbType.NVarChar));

                string tableConfigInfoSQL = SQLText.GetTableConfigInfoSQL(QuotationAndBracketString(aDBName), BracketString(aSchemaName), QuotationAndBracketString(aTableName));

                dataTableOfTableConfig = ExecuteSQLStatement_Select(lcn, tableConfigInfoSQL, aParT);
            }
            #endregion TableConfig

            // count is the combined column total. For example, 4 statistics columns and 3
            // configuration columns give 7, with the configuration columns copied into the array
            // starting at position 4.
            int count = 0;
            if (dataTableOfStatistic != null)
            {
                count = dataTableOfStatistic.Columns.Count;
            }
            if (dataTableOfTableConfig != null)
            {
                count += dataTableOfTableConfig.Columns.Count;
            }

            DataTable result = new DataTable();

            DataColumn[] columns = new DataColumn[count];
            if (dataTableOfStatistic != null)
            {
                dataTableOfStatistic.Columns.CopyTo(columns, 0);
            }
            if (dataTableOfTableConfig != null)
            {
                dataTableOfTableConfig.Columns.CopyTo(columns, dataTableOfStatistic.Columns.Count);
            }

            for (int i = 0; i < count; i++)
            {
                // Columns are recreated by name only, so every result column is a string column
                // whatever its source type. The two sources must not share a column name, or
                // Columns.Add throws a DuplicateNameException.
                result.Columns.Add(columns[i].ColumnName);
            }

            // Only the first row of each source is used. The result gets a single row when the
            // statistics query returned any rows, and no rows otherwise.
            if (dataTableOfStatistic.Rows.Count > 0)
            {
                result.Rows.Add(result.NewRow());

                if (dataTableOfStatistic != null)
                {
                    for (int index = 0;index < dataTableOfStatistic.Columns.Count;index ++)
                    {
                        result.Rows[0][dataTableOfStatistic.Columns[index].ColumnName] =
                            dataTableOfStatistic.Rows[0][index]; 
                    }
                }
                if (dataTableOfTableConfig != null)
                {
                    for (int index = 0;index < dataTableOfTableConfig.Columns.Count;index ++)
                    {
                        result.Rows[0][dataTableOfTableConfig.Columns[index].ColumnName] =
                            dataTableOfTableConfig.Rows[0][index]; 
                    }
                }
            }

            // Created_datetime and Type are appended empty after the merge.
            result.Columns.Add("Created_datetime");
            result.Columns.Add("Type");

            return result;
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }

        /// <summary>
        /// Get the info of view dependence.
        /// </summary>
        /// <param name="aDBName"></param>
        /// <param name="aSchemaName"></param>
        /// <param name="aTableName"></param>
        /// <returns></returns>
        public DataTable GetViewDependences(string aDBName, string aSchemaName, string aTableName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetViewDependences Function: Connection Handle has not Init.");
            }
            SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE) ? this.RequestConnection() : this.RequestConnection(aDBName);
            try
            {
                DataTable src = null;
                // Outside AZURE, @a is schema.table and the database is bracketed into the SQL
                // text. On AZURE, schema and table are bound separately as @a and @b through
                // QuotationString, which also builds the SQL text.
                if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE))
                {
                    List<SqlParameter> param = new List<SqlParameter>();
                    object objSchemanameTablename = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                    param.Add(CreateSqlParameter(@"@a", objSchemanameTablename, SqlDbType.NVarChar));
                    src = ExecuteSQLStatement_Select(lcn, 
                        SQLText.GetDependentObjectsSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName)), 
                        param);
                }
                else
                {
                    List<SqlParameter> param = new List<SqlParameter>();
                    param.Add(CreateSqlParameter(@"@a", QuotationString(aSchemaName), SqlDbType.NVarChar));
                    param.Add(CreateSqlParameter(@"@b", QuotationString(aTableName), SqlDbType.NVarChar));
                
                    src = ExecuteSQLStatement_Select(lcn,
                        SQLText.GetDependentObjectsSQL(QuotationString(aDBName), QuotationString(aSchemaName), QuotationString(aTableName)), 
                        param);
                }
                // A null source result ends the method with null.
                if (src == null)
                {
                    return null;
                }

                // For SQLSVR2000 through SQLSVR2008R2 the result must have exactly five columns.
                // Any other shape returns null rather than being reshaped.
                if (SQLSvrVersion == DBVersions.SQLSVR2000 || SQLSvrVersion == DBVersions.SQLSVR2005 || SQLSvrVersion == DBVersions.SQLSVR2008 ||
                    SQLSvrVersion == DBVersions.SQLSVR2008R2)
                {
                    if (src.Columns.Count != 5)
                    {
                        return null;
                    }
                }

                // This detaches cnn_InfoMessage from the connection's InfoMessage event, so
                // messages raised by the per-row lookups below do not reach ConnInfoMessage
                // through this handler.
                lcn.InfoMessage -= new SqlInfoMessageEventHandler(cnn_InfoMessage);

                // This flag covers AZURE, SQLSVR2012, SQLSVR2014 and SQLSLOWEST. Their rows are
                // read through ref_schemaname, referenced_entity_name and referenced_id. A version
                // in neither this list nor the older list above takes neither version branch
                // below, and its duplicates are detected by the first column.
                bool isNewSQLSvrVersion = (SQLSvrVersion == DBVersions.AZURE || SQLSvrVersion == DBVersions.SQLSVR2014 || SQLSvrVersion == DBVersions.SQLSVR2012 ||
                                        SQLSvrVersion == DBVersions.SQLSLOWEST);

                // name, type and dataBaseName are added when absent, so the later assignments and
                // the output always have these columns.
                if (!src.Columns.Contains("name"))
                {
                    src.Columns.Add("name");
                }

                if (!src.Columns.Contains("type"))
                {
                    src.Columns.Add("type");
                }

                if (!src.Columns.Contains("dataBaseName"))
                {
                    src.Columns.Add("dataBaseName");
                }
            
                if (isNewSQLSvrVersion)
                {
                    // For newer versions name is rebuilt as schema.entity: ref_schemaname dbo with
                    // referenced_entity_name Orders gives dbo.Orders. A DBNull part concatenates
                    // as empty text.
                    for (int i = 0; i < src.Rows.Count; i++)
                    {
                        src.Rows[i]["name"] =
                            src.Rows[i]["ref_schemaname"] + "." +
                            src.Rows[i]["referenced_entity_name"];
                    }
                }

                // Clone copies the schema only. Rows are imported one at a time after the
                // duplicate check, and ImportRow fills only the columns dstTable still has, so
                // removing column below drops those values.
                DataTable dstTable = src.Clone();

                //Remove "column" column
                if (dstTable.Columns.Contains("column"))
                {
                    dstTable.Columns.Remove("column");    
                }

                int index = -1;
                bool hasSameItems = false;

                for (int i = 0; i < src.Rows.Count; i++)
                {
                    object objTypeName = null; //对象类型

                    if (isNewSQLSvrVersion)
                    {
                        // An empty dataBaseName means the referenced object is in aDBName, so the
                        // type is looked up there and the name is filled in. A non-empty value
                        // names another database, which is queried instead. Each row costs one
                        // extra round trip for this lookup.
                        if (string.IsNullOrEmpty(src.Rows[i]["dataBaseName"]+string.Empty))
                        {
                            objTypeName = ExecuteScalar(lcn, 
                                                        SQLText.GetObjectTypeByObjID(BracketString(aDBName), src.Rows[i]["referenced_id"]+string.Empty),
                                                        new List<SqlParameter>{CreateSqlParameter(@"@a",src.Rows[i]["referenced_id"], SqlDbType.Int)});
                            src.Rows[i]["dataBaseName"] = aDBName;
                        }
                        else
                        {
                            //第二库对象
                            objTypeName = ExecuteScalar(lcn,
                                                        SQLText.GetObjectTypeByObjID(BracketString(src.Rows[i]["dataBaseName"]+string.Empty),src.Rows[i]["referenced_id"]+string.Empty),
                                                        new List<SqlParameter>{CreateSqlParameter(@"@a",src.Rows[i]["referenced_id"], SqlDbType.Int)});
                        }
                        src.Rows[i]["type"] = objTypeName;
                    }

                    // On the older versions every row is stamped with aDBName, overwriting any
                    // value the query returned.
                    if (SQLSvrVersion == DBVersions.SQLSVR2000 || SQLSvrVersion == DBVersions.SQLSVR2005 || SQLSvrVersion == DBVersions.SQLSVR2008 ||
                        SQLSvrVersion == DBVersions.SQLSVR2008R2)
                    {
                        src.Rows[i]["dataBaseName"] = aDBName;
                    }

                    // A row counts as a duplicate when a row already kept matches it. For newer
                    // versions the match is on dataBaseName plus referenced_id; otherwise it is on
                    // the first column's value. For example, two rows for the same referenced
                    // object that differ only in column collapse into the first one seen.
                    hasSameItems = false;
                    for (int n = 0; n < dstTable.Rows.Count; n++)
                    {
                        if (isNewSQLSvrVersion)
                        {
                            //相同库名、对象ID说明是同一个对象
                            if (dstTable.Rows[n]["dataBaseName"].Equals(src.Rows[i]["dataBaseName"]) &&
                                dstTable.Rows[n]["referenced_id"].Equals(src.Rows[i]["referenced_id"]))
                            {
                                hasSameItems = true;
                                break;
                            }
                            hasSameItems = false;
                        }
                        else
                        {
                            // object.Equals on boxed values compares both type and value, so equal
                            // numbers of different boxed types do not match, while two DBNull
                            // values do.
                            if (dstTable.Rows[n][0].Equals(src.Rows[i][0]))
                            {
                                hasSameItems = true;
                                break;
                            }
                            hasSameItems = false;
                        }
                    }
                    if (!hasSameItems)
                    {
                        dstTable.ImportRow(src.Rows[i]);
                        index++;
                    }
                }

                return dstTable;
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }

        /// <summary>
        /// Replaces ConnInfoMessage with the latest message text; earlier messages are lost.
        /// </summary>
        private void cnn_InfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            ConnInfoMessage = e.Message;
        }

        /// <summary>
        /// Get ObjectID
        /// </summary>
        /// <param name="aDBName"></param>
        /// <param name="aSchemaName"></param>
        /// <param name="aTableName"></param>
        /// <returns></returns>
        public string GetObjectID(string aDBName, string aSchemaName, string aTableName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetObjectID Function: Connection Handle has not Init.");
            }
            string id = string.Empty;
            new TDatabase(this, this.SQLSvrVersion, aDBName);
            try
            {
                // The connection is requested inside the outer try, so connection failures are
                // also rewrapped by the catch below.
                SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE) ? this.RequestConnection() : this.RequestConnection(aDBName);
                try
                {
                    List<SqlParameter> param = new List<SqlParameter>();
                    // On AZURE @a is schema.table for the connection opened on aDBName. Elsewhere
                    // a three-part name with the database first is bound.
                    if (ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE))
                    {
                        object objSchemanameTablename = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                        param.Add(CreateSqlParameter(@"@a", objSchemanameTablename, SqlDbType.NVarChar));
                    }
                    else
                    {
                        object objDBNameSchemanameTablename = QuotationAndBracketString(aDBName) + "." + QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                        param.Add(CreateSqlParameter(@"@a", objDBNameSchemanameTablename, SqlDbType.NVarChar));
                    }
                    string strSQL = SQLText.GetObjectID(QuotationAndBracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName));
                    // The scalar is returned as text, and a null result yields an empty string.
                    id = ((ExecuteScalar(lcn, strSQL, param)) + string.Empty);
                }
                finally
                {
                    if (!this.SharedConnection)
                    {
                        lcn.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is replaced by a plain Exception carrying only the message, so
                // callers see neither the original type nor an inner exception.
                throw new Exception(e.Message);
            }

            return id;
        }

        /// <summary>
        /// Get the text of view.
        /// </summary>
        /// <param name="aDBName"></param>
        /// <param name="aSchemaName"></param>
        /// <param name="aViewName"></param>
        /// <returns></returns>
        public string GetViewText(string aDBName, string aSchemaName, string aViewName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetViewText Function:Connection Handle has not Init.");
            }

            StringBuilder ret = new StringBuilder();
            try
            {
                SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE)
                    ? this.RequestConnection()
                    : this.RequestConnection(aDBName);

                try
                {
                    List<SqlParameter> param = new List<SqlParameter>();

                    // @a is schema.view on every version category. The database reaches the SQL
                    // text through BracketString.
                    object viewName = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aViewName);
                    param.Add(CreateSqlParameter(@"@a", viewName, SqlDbType.NVarChar));

                    string strSQL = SQLText.GetViewTextSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aViewName));
                    // The first column of every row is appended in read order with no separator,
                    // so text split over several rows comes back as one string. GetString requires
                    // that column to hold a non-null string.
                    SqlDataReader reader = ExecuteReader(lcn, strSQL, param);
                    try
                    {
                        while (reader.Read())
                        {
                            ret.Append(reader.GetString(0));
                        }
                    }
                    finally
                    {
                        // The reader is disposed in this inner finally before the outer finally
                        // closes the connection, so it is never left open on a closed connection.
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }
                }
                finally
                {
                    if (!this.SharedConnection)
                    {
                        lcn.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return ret.ToString();
        }

        /// <summary>
        /// Get the information of the all columns of specified table
        /// </summary>
        /// <param name="database">database</param>
        /// <param name="schema">schema</param>
        /// <param name="aTableName">table</param>
        /// <returns></returns>
        public DataTable GetTableAllColumn(string database, string schema, string aTableName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GetTableAllColumn Function:Connection Handle has not Init.");
            }
            SqlConnection lcn = !ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.AZURE)
                                    ? this.RequestConnection()
                                    : this.RequestConnection(database);
            try
            {
                List<SqlParameter> param = new List<SqlParameter>();
                // Names are joined with dots exactly as passed, with no bracketing or quoting
                // helper, both for @a and for the SQL text.
                string tableName = database + "." + schema + "." + aTableName;
                param.Add(CreateSqlParameter(@"@a", tableName, SqlDbType.NVarChar));
                string columnSQL = SQLText.GetColumnsInfoSQL(database, schema, aTableName);
                DataTable dst = ExecuteSQLStatement_Select(lcn, columnSQL, param);
                return dst;
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }

        /// <summary>
        /// Get the related columns in indexes.
        /// </summary>
        /// <param name="aDBName"></param>
        /// <param name="aSchema"></param>
        /// <param name="aTableName"></param>
        /// <returns></returns>
        public override DataTable GeTalbeColumnsOfIndex(string aDBName, string aSchema, string aTableName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("GeTalbeColumnsOfIndex Function: Connection Handle has not Init.");
            }

            // This method always uses the parameterless RequestConnection, even on AZURE. The
            // database is only passed into the SQL text.
            SqlConnection lcn = this.RequestConnection();
            try
            {
                List<SqlParameter> param = new List<SqlParameter>();
                // Table and schema are bound as separate raw parameters, @a for the table and @b
                // for the schema.
                param.Add(CreateSqlParameter(@"@a", aTableName, SqlDbType.NVarChar));
                param.Add(CreateSqlParameter(@"@b", aSchema, SqlDbType.NVarChar));
                return ExecuteSQLStatement_Select(lcn,
                                                  SQLText.GetIndexColumnsInfoOfAnTable(aDBName, aSchema, aTableName), param);
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }


        public DataTable MatchIndexName(string database, string schema, string anIndexName)
        {
            if (ConnHandle == -1)
            {
                throw new Exception("MatchIndexName Function: Connection Handle has not Init.");
            }
            SqlConnection lcn = this.RequestConnection();
            try
            {
                List<SqlParameter> param = new List<SqlParameter>();
                param.Add(CreateSqlParameter(@"@a", anIndexName, SqlDbType.NVarChar));
                return ExecuteSQLStatement_Select(lcn,
                                                  SQLText.GetSpecifiedIndexByName(database, schema, anIndexName), param);
            }
            finally
            {
                if (!this.SharedConnection)
                {
                    lcn.Close();
                }
            }
        }
    }
}
