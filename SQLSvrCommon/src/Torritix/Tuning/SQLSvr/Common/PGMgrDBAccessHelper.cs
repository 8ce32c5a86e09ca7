/*
 * Finds the database objects that depend on a given schema-qualified table and returns them as a
 * DataTable with duplicates removed. The class builds on TDBAccessHelper, using its connection,
 * quoting and execution helpers. It picks a connection and SQL form by server version and runs the
 * dependency query. For four listed versions it then looks up each row's object type with one
 * extra scalar query per row. Rows are copied into a schema clone only when no matching row is
 * there yet, and the connection is closed afterwards unless it is shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.Business.Common;

namespace Torritix.Tuning.SQLSvr.Common
{
    public class PGMgrDBAccessHelper : TDBAccessHelper
    {
        #region Construct Function
        /// <summary>
        /// All connection settings come from the profile string handed to the base helper.
        /// </summary>
        public PGMgrDBAccessHelper(string aProfileString) : base( aProfileString) { }
        #endregion

        #region Get the objects which are depend on current schem and table
        /// <summary>
        /// Returns null when the dependency query yields no table, otherwise a table holding the
        /// query's columns (minus "column") plus "type" and "dataBaseName".
        /// </summary>
        public DataTable GetDependObjsOfDBObject(string aDBName, string aSchemaName, string aTableName)
        {
            SqlConnection aSQLConn;
            // Servers outside the 2005-and-above category get the profile's default connection;
            // newer ones connect straight to aDBName.
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.SQLSvr2005Above))
            {
                aSQLConn = RequestConnection();
            }
            else
            {
                aSQLConn = RequestConnection(aDBName);
            }
            try
            {
                List<SqlParameter> aSqlPList = null;
                DataTable rtnTable = null;
                if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.SQLSvr2005Above))
                {
                    aSqlPList = new List<SqlParameter>();
                    // The older query takes one parameter, the quoted and bracketed "schema.table"
                    // name.
                    object sqlString = QuotationAndBracketString(aSchemaName) + "." + QuotationAndBracketString(aTableName);
                    aSqlPList.Add(CreateSqlParameter("@a", sqlString, SqlDbType.NVarChar));
                    if (String.IsNullOrEmpty(aDBName))
                    {
                        // An empty or null aDBName falls back to the connection's current database
                        // for the query text.
                        rtnTable = ExecuteSQLStatement_Select(aSQLConn, SQLText.GetDependentObjectsSQL(BracketString(CurrentDatabase), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName)), aSqlPList);
                    }
                    else
                    {
                        rtnTable = ExecuteSQLStatement_Select(aSQLConn, SQLText.GetDependentObjectsSQL(BracketString(aDBName), QuotationAndBracketString(aSchemaName), QuotationAndBracketString(aTableName)), aSqlPList);
                    }
                }
                else
                {
                    aSqlPList = new List<SqlParameter>();
                    // The newer query binds the quoted database and table names as @a and @b, and
                    // also embeds the quoted names in the SQL text.
                    aSqlPList.Add(CreateSqlParameter("@a", QuotationString(aDBName), SqlDbType.NVarChar));
                    aSqlPList.Add(CreateSqlParameter("@b", QuotationString(aTableName), SqlDbType.NVarChar));
                    rtnTable = ExecuteSQLStatement_Select(aSQLConn, SQLText.GetDependentObjectsSQL(QuotationString(aDBName), QuotationString(aSchemaName), QuotationString(aTableName)), aSqlPList);
                }
                // Returning here still runs the finally block, so the connection is released.
                if (rtnTable == null) return null;

                bool isSQLSvr2005or2008 = SQLSvrVersion == DBVersions.SQLSvr2005 || SQLSvrVersion == DBVersions.SQLSvr2008 || SQLSvrVersion == DBVersions.SQLSvrAzure || SQLSvrVersion == DBVersions.SQLSvrSQLAzureV12;

                // Both columns are added before cloning so the result table carries them even when
                // the query did not return them.
                if (!rtnTable.Columns.Contains("type")) rtnTable.Columns.Add("type");
                if (!rtnTable.Columns.Contains("dataBaseName")) rtnTable.Columns.Add("dataBaseName");

                // Clone copies only the column layout; rows are added below.
                DataTable resultTable = rtnTable.Clone();

                if (resultTable.Columns.Contains("column"))
                {
                    // ImportRow matches columns by name, so values in "column" are not carried
                    // into the result.
                    resultTable.Columns.Remove("column");
                }

                // remove same rows
                int deletedRows = -1;
                bool find = false;
                object objType = null;
                for (int i = 0; i < rtnTable.Rows.Count; i++)
                {

                    if (isSQLSvr2005or2008)
                    {
                        // Concatenating with "" turns DBNull into an empty string, so rows without
                        // a database name are filled with aDBName.
                        if (String.IsNullOrEmpty(rtnTable.Rows[i]["dataBaseName"] + ""))
                        {
                            List<SqlParameter> sqlParms = new List<SqlParameter>();
                            sqlParms.Add(CreateSqlParameter("@a", rtnTable.Rows[i]["referenced_id"], SqlDbType.Int));
                            // Each row costs one extra round trip on the same connection to fetch
                            // its type by referenced_id.
                            objType = ExecuteScalar(aSQLConn, SQLText.GetObjectTypeByObjID(aDBName, rtnTable.Rows[i]["referenced_id"] + ""), sqlParms);
                            rtnTable.Rows[i]["dataBaseName"] = aDBName;
                        }
                        else
                        {
                            List<SqlParameter> sqlParms = new List<SqlParameter>();
                            sqlParms.Add(CreateSqlParameter("@a", rtnTable.Rows[i]["referenced_id"], SqlDbType.Int));
                            objType = ExecuteScalar(aSQLConn, SQLText.GetObjectTypeByObjID(rtnTable.Rows[i]["dataBaseName"] + "", rtnTable.Rows[i]["referenced_id"] + ""), sqlParms);
                        }
                        rtnTable.Rows[i]["type"] = objType;
                    }

                    // Old server versions always report the requested database.
                    if (SQLSvrVersion == DBVersions.SQLSvr2000 || SQLSvrVersion == DBVersions.SQLSvr7 || SQLSvrVersion == DBVersions.SQLSvr65 || SQLSvrVersion == DBVersions.SQLSvr6)
                    {
                        rtnTable.Rows[i]["dataBaseName"] = aDBName;
                    }

                    // For the four listed versions a row is a duplicate when both database name
                    // and referenced_id match. For example, (A,5), (A,5), (B,5) keeps two rows.
                    // For other versions only the first column is compared.
                    for (int j = 0; j < resultTable.Rows.Count; j++)
                    {
                        if (isSQLSvr2005or2008)
                        {
                            if (resultTable.Rows[j]["dataBaseName"].Equals(rtnTable.Rows[i]["dataBaseName"])
                                && resultTable.Rows[j]["referenced_id"].Equals(rtnTable.Rows[i]["referenced_id"]))
                            {
                                find = true;
                                break;
                            }
                            else
                            {
                                find = false;
                                continue;
                            }
                        }
                        else
                        {
                            if (resultTable.Rows[j][0].Equals(rtnTable.Rows[i][0]))
                            {
                                find = true;
                                break;
                            }
                            else
                            {
                                find = false;
                                continue;
                            }
                        }
                    }
                    if (find == false)
                    {
                        // The first occurrence wins; later matching rows are skipped together with
                        // their type and database values.
                        resultTable.ImportRow(rtnTable.Rows[i]);
                        deletedRows++;
                    }
                }

                return resultTable;
            }
            finally
            {
                // A shared connection is left open for the caller; otherwise it is closed even
                // when a query throws.
                if (!SharedConnection)
                {
                    aSQLConn.Close();
                }
            }
        }
        #endregion
    }
}
