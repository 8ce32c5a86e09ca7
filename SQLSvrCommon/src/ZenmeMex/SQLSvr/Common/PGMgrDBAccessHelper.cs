/*
 * Finds the objects a table depends on in a SQL Server database and returns them as a DataTable.
 * The version category picks which connection to open and which form of the dependency query to
 * run. For Azure and SQL 2005 through 2008 R2, each row's object type is also looked up on the
 * same connection. Rows are then reduced to one per referenced object, and the connection is
 * closed at the end unless it is shared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using DBMS = ZenmeMex.SQLSvr.Domain.Common;
namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Summary description for class PGMgrDBAccessHelper.
    /// </summary>
    public class PGMgrDBAccessHelper : TDBAccessHelper
    {
        /// <summary>
        /// Passes the profile string straight to the base helper, which supplies the connection,
        /// version and query-execution members used below.
        /// </summary>
        public PGMgrDBAccessHelper(string aProfileString)
            : base(aProfileString)
        {
        }

        /// <summary>
        /// Returns null when the dependency query returns null; otherwise returns a table with the
        /// query's columns plus "type" and "dataBaseName", without "column", holding one row per
        /// distinct referenced object.
        /// </summary>
        public DataTable GetDependObjsOfDBObject(string aDBName, string aSchemaName, string aTableName)
        {
            #region Initialize SqlConnection
            SqlConnection cnThis;
            // Servers below the SQL 2005 category get a connection with no database named, so the
            // older query names the database itself; newer servers connect straight to aDBName.
            if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.SQL2005Above))
                cnThis = RequestConnection();
            else
                cnThis = RequestConnection(aDBName);
            #endregion

            try
            {
                DataTable returnValue = null;
                if (!ConnectionProfile.MatchVersionCategory(SQLSvrVersion, DBVersionCategories.SQL2005Above))
                {
                    List<SqlParameter> pmTableInfo = new List<SqlParameter>();
                    // The schema-qualified table name is built from bracketed, quoted parts and
                    // sent as @a, while the same parts are also placed into the query text.
                    object strTableName = TDBAccessHelper.QuotationAndBracketString(aSchemaName) + "." +
                                    TDBAccessHelper.QuotationAndBracketString(aTableName);
                    pmTableInfo.Add(CreateSqlParameter("@a", strTableName, SqlDbType.NVarChar));

                    // An empty database name falls back to the helper's CurrentDatabase, so
                    // callers may omit it on older servers.
                    if (string.IsNullOrEmpty(aDBName))
                        returnValue = ExecuteSQLStatement_Select(cnThis, 
                            SQLText.GetDependentObjectsSQL(TDBAccessHelper.BracketString(CurrentDatabase),
                            TDBAccessHelper.QuotationAndBracketString(aSchemaName),
                            TDBAccessHelper.QuotationAndBracketString(aTableName)), pmTableInfo);
                    else
                        returnValue = ExecuteSQLStatement_Select(cnThis,
                            SQLText.GetDependentObjectsSQL(TDBAccessHelper.BracketString(aDBName),
                            TDBAccessHelper.QuotationAndBracketString(aSchemaName),
                            TDBAccessHelper.QuotationAndBracketString(aTableName)), pmTableInfo);
                }
                else
                {
                    //Azure, convert the SQL text into the corresponding user database's statement
                    List<SqlParameter> pmDepensObjInfo = new List<SqlParameter>();
                    // The newer query takes the database and table names as @a and @b, and
                    // receives quoted database, schema and table names in its text.
                    pmDepensObjInfo.Add(CreateSqlParameter("@a", 
                        TDBAccessHelper.QuotationString(aDBName), SqlDbType.NVarChar));
                    pmDepensObjInfo.Add(CreateSqlParameter("@b", 
                        TDBAccessHelper.QuotationString(aTableName), SqlDbType.NVarChar));
                    returnValue = ExecuteSQLStatement_Select(cnThis, 
                        SQLText.GetDependentObjectsSQL(
                        TDBAccessHelper.QuotationString(aDBName),
                        TDBAccessHelper.QuotationString(aSchemaName),
                        TDBAccessHelper.QuotationString(aTableName)), pmDepensObjInfo);
                }

                // A null result is returned as it is, before any columns are added or rows are
                // looked up.
                if (returnValue == null)
                    return null;

                // Only these four versions run the per-row type lookup and the duplicate check on
                // database and referenced_id; every other version compares column 0 instead.
                bool supportCLR = SQLSvrVersion == DBVersions.SQLAzure
                                  || SQLSvrVersion == DBVersions.SQL2005
                                  || SQLSvrVersion == DBVersions.SQL2008
                                  || SQLSvrVersion == DBVersions.SQL2008R2;
                // Adding these columns when absent lets the loop below write to them whatever
                // shape the query returned.
                if (!returnValue.Columns.Contains("type"))
                    returnValue.Columns.Add("type");
                if (!returnValue.Columns.Contains("dataBaseName"))           
                    returnValue.Columns.Add("dataBaseName");

                // Clone copies only the schema, so clientData starts empty; dropping "column"
                // means ImportRow leaves that value out of the returned rows.
                DataTable clientData = returnValue.Clone();
                if (clientData.Columns.Contains("column"))             
                    clientData.Columns.Remove("column");

                int index = -1;
                bool bFind = false;
                object type = null;
                // Get the type of the dependable object        
                for (int rowIndex = 0; rowIndex < returnValue.Rows.Count; rowIndex++)
                {
                    if (supportCLR)
                    {
                        // A blank database name means the dependency is in aDBName, so the type is
                        // looked up there and the row is filled in; otherwise the lookup runs in
                        // the database named on the row.
                        if (string.IsNullOrEmpty(returnValue.Rows[rowIndex]["dataBaseName"] + ""))
                        {
                            List<SqlParameter> param = new List<SqlParameter>();
                            param.Add(CreateSqlParameter("@a", returnValue.Rows[rowIndex]["referenced_id"],
                                SqlDbType.Int));
                            type = ExecuteScalar(cnThis, 
                                SQLText.GetObjectTypeByObjID(aDBName, returnValue.Rows[rowIndex]["referenced_id"] + ""), 
                                param);
                            returnValue.Rows[rowIndex]["dataBaseName"] = aDBName;
                        }
                        else
                        {
                            List<SqlParameter> param = new List<SqlParameter>();
                            param.Add(CreateSqlParameter("@a", returnValue.Rows[rowIndex]["referenced_id"],
                                SqlDbType.Int));
                            type = ExecuteScalar(cnThis,
                                SQLText.GetObjectTypeByObjID(returnValue.Rows[rowIndex]["dataBaseName"]  + "", 
                                returnValue.Rows[rowIndex]["referenced_id"] + ""), param);
                        }
                        returnValue.Rows[rowIndex]["type"] = type;
                    }
                    
                    // On SQL 7 and 2000 every row is labelled with the requested database, since
                    // these versions skip the lookup above.
                    if (SQLSvrVersion == DBVersions.SQL7 || SQLSvrVersion == DBVersions.SQL7 ||
                        SQLSvrVersion == DBVersions.SQL7 || SQLSvrVersion == DBVersions.SQL2000)
                    {
                        returnValue.Rows[rowIndex]["dataBaseName"] = aDBName;
                    }
 
                    // Scans the rows kept so far. For example, a second row with dataBaseName
                    // "Sales" and referenced_id 5, after one already kept with the same pair, sets
                    // bFind and is skipped.
                    for (int indexRow = 0; indexRow < clientData.Rows.Count; indexRow++)
                    {
                        if (supportCLR)
                        {
                            if (clientData.Rows[indexRow]["dataBaseName"].Equals(returnValue.Rows[rowIndex]["dataBaseName"])
                               && clientData.Rows[indexRow]["referenced_id"].Equals(returnValue.Rows[rowIndex]["referenced_id"]))
                            {
                                bFind = true;
                                break;
                            }
                            // Reset on each non-matching row, so bFind is true only when the break
                            // fires; for the first row clientData is empty and it stays false.
                            bFind = false;
                        }
                        else
                        {
                            if (clientData.Rows[indexRow][0].Equals(returnValue.Rows[rowIndex][0]))
                            {
                                bFind = true;
                                break;
                            }
                            bFind = false;
                        }
                    }

                    // Only the first occurrence of each object is copied, which keeps the query's
                    // row order.
                    if (!bFind)
                    {
                        clientData.ImportRow(returnValue.Rows[rowIndex]);
                        index++;
                    }
                }
                return clientData;
            }
            finally
            {
                // A shared connection stays open for the owner to reuse; otherwise it is closed
                // even when a query throws.
                if (!SharedConnection)
                    cnThis.Close();
            }
        }

    }
}
