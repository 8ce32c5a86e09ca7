/*
 * Fills a DataTable from a SQL Server query in batches, keeping one SqlDataReader open between
 * GetTableData calls. The first call, made while no reader is open, builds the SQL, opens the
 * connection, starts a transaction if NeedToRollback was set, adds parameters built from
 * BindVariables and runs ExecuteReader. Later calls skip that setup and resume reading where the
 * last one stopped, until the running row counter passes DataCondition.EndRowIndex.
 * ColseDataReader ends the session: it cancels and closes the reader, rolls back a transaction it
 * started, disposes the command and resets the counter. Progress, server info messages and errors
 * go out through OnMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ZenmeMex.SQLSvr.Business.Common;

public class DataBrowserHelper
{
    /// <summary>
    /// The reader, the command and RowNo persist across GetTableData calls, and ColseDataReader
    /// clears them together.
    /// </summary>
    private SqlDataReader FDataReader;
    private SqlCommand FCommand;
    private TDBAccessHelper FDBHelper;
    /// <summary>
    /// -1 means no row has been read yet. It is incremented after each added row and is not reset
    /// between batches, so EndRowIndex is compared with the number of rows read since the query
    /// started.
    /// </summary>
    private int RowNo = -1;
    /// <summary>
    /// Set only when GetTableData began a transaction, so ColseDataReader rolls back only a
    /// transaction that GetTableData started.
    /// </summary>
    private bool FTranStarted;
    /// <summary>
    /// Read only when a new query starts; changing it while a reader is open has no effect until
    /// that reader is closed.
    /// </summary>
    private bool FNeedToRollback;

    public DataBrowserHelper(TDBAccessHelper aDBAccessHelper)
    {
        // Builds its own TDBAccessHelper from the given one instead of keeping the caller's
        // instance.
        FDBHelper = new TDBAccessHelper(aDBAccessHelper);
    }

    public TDBAccessHelper BrowerDBAccessHelper
    {
        get => FDBHelper;
        set => FDBHelper = value;
    }

    /// <summary>
    /// Maps a SQL type name without regard to letter case, for example "NVarChar" to NVarChar.
    /// Names not listed, such as "sysname", fall back to VarChar, and a null name throws
    /// NullReferenceException from ToLower. geometry, geography and hierarchyid all map to Udt.
    /// </summary>
    public static SqlDbType ConvertStringToSQLType(string aVarTypeString)
    {
        var type = SqlDbType.VarChar;
        switch (aVarTypeString.ToLower())
        {
            case "bit":
                type = SqlDbType.Bit;
                break;
            case "binary":
                type = SqlDbType.Binary;
                break;
            case "bigint":
                type = SqlDbType.BigInt;
                break;
            case "int":
                type = SqlDbType.Int;
                break;
            case "smallint":
                type = SqlDbType.SmallInt;
                break;
            case "tinyint":
                type = SqlDbType.TinyInt;
                break;
            case "decimal":
            case "numeric":
                type = SqlDbType.Decimal;
                break;
            case "float":
                type = SqlDbType.Float;
                break;
            case "real":
                type = SqlDbType.Real;
                break;
            case "datetime":
                type = SqlDbType.DateTime;
                break;
            case "smalldatetime":
                type = SqlDbType.SmallDateTime;
                break;
            case "timestamp":
                type = SqlDbType.Timestamp;
                break;
            case "date":
                type = SqlDbType.Date;
                break;
            case "time":
                type = SqlDbType.Time;
                break;
            case "datetime2":
                type = SqlDbType.DateTime2;
                break;
            case "datetimeoffest":
            case "datetimeoffset":
                type = SqlDbType.DateTimeOffset;
                break;
            case "money":
                type = SqlDbType.Money;
                break;
            case "smallmoney":
                type = SqlDbType.SmallMoney;
                break;
            case "char":
                type = SqlDbType.Char;
                break;
            case "nchar":
                type = SqlDbType.NChar;
                break;
            case "varchar":
                type = SqlDbType.VarChar;
                break;
            case "nvarchar":
                type = SqlDbType.NVarChar;
                break;
            case "xml":
                type = SqlDbType.Xml;
                break;
            case "varbinary":
                type = SqlDbType.VarBinary;
                break;
            case "image":
                type = SqlDbType.Image;
                break;
            case "ntext":
                type = SqlDbType.NText;
                break;
            case "text":
                type = SqlDbType.Text;
                break;
            case "sql_variant":
                type = SqlDbType.Variant;
                break;
            case "uniqueidentifier":
                type = SqlDbType.UniqueIdentifier;
                break;
            case "geometry":
            case "geography":
            case "hierarchyid":
                type = SqlDbType.Udt;
                break;
        }

        return type;
    }

    public event DataBrowserHelperMessageHandler OnMessage;

    /// <summary>
    /// Reports the affected-row count of each completed statement, using the
    /// RunResult_Rows_Affected format.
    /// </summary>
    private void FCommand_StatementCompleted(object sender, StatementCompletedEventArgs e)
    {
        if (OnMessage != null)
            OnMessage(string.Format(rcCommon.RunResult_Rows_Affected, e.RecordCount));
    }

    /// <summary>
    /// Sends one formatted message for each SqlError, then the combined message text if it is not
    /// empty.
    /// </summary>
    private void Connection_InfoMessage(object sender, SqlInfoMessageEventArgs e)
    {
        if (OnMessage != null)
        {
            foreach (SqlError tmpError in e.Errors)
                OnMessage(string.Format(rcCommon.RunRunsult_Error, tmpError.Message));

            if ((e.Message != null) && (e.Message != ""))
                OnMessage(e.Message);
        }
    }

    /// <summary>
    /// Each step is guarded, so this can also run when no query is open.
    /// </summary>
    public void ColseDataReader()
    {
        // Cancelling first means Close does not have to read through the remaining rows of a large
        // result.
        if (FCommand != null)
            FCommand.Cancel();
        if (FDataReader != null && !FDataReader.IsClosed)
        {
            FDataReader.Close();
            FDataReader.Dispose();
        }

        // Rolls back only a transaction that GetTableData started. This runs before the command is
        // disposed because it goes through FCommand.Connection.
        if (FTranStarted && FCommand != null)
        {
            FDBHelper.RollbackTran(FCommand.Connection);
            FTranStarted = false;
            SendMessage(rcCommon.RunResult_RollbackTran);
        }

        FCommand?.Dispose();

        // A shared connection is left open; a non-shared one is closed here.
        if (!FDBHelper.SharedConnection && FCommand != null && FCommand.Connection != null)
            FCommand.Connection.Close();

        FDataReader = null;
        FCommand = null;
        // Resetting RowNo makes the next query count its rows from the start again.
        RowNo = -1;
    }

    /// <summary>
    /// Write-only. It takes effect at the next GetTableData call that opens a new reader; that call
    /// wraps the query in a transaction, which ColseDataReader rolls back.
    /// </summary>
    public bool NeedToRollback
    {
        set => FNeedToRollback = value;
    }

    private void SendMessage(string aMessage)
    {
        if (OnMessage != null)
            OnMessage(aMessage);
    }

    public void GetTableData(DataCondition aSelectDataCondition, DataTable aSourceTable, List<CustomColumn> aCols,
        bool aThrowWhenException)
    {
        GetTableData(aSelectDataCondition, aSourceTable, aCols, null, aThrowWhenException);
    }

    /// <summary>
    /// Each call appends rows to aSourceTable. A new query runs only when no reader is open;
    /// otherwise the SQL, connection and aVars from the arguments are ignored and reading
    /// continues. With aThrowWhenException false, failures are reported through OnMessage and the
    /// method returns normally.
    /// </summary>
    public void GetTableData(DataCondition aSelectDataCondition, DataTable aSourceTable, List<CustomColumn> aCols,
        List<BindVariables> aVars, bool aThrowWhenException)
    {
        DataRow tmpNewRow;
        if ((FDataReader == null) || (FDataReader.IsClosed))
        {
            var tmpSQLString = string.Empty;
            // An explicit SQLScript takes precedence; SQL is generated from the condition's table
            // fields only when SQLScript is null or empty.
            if (string.IsNullOrEmpty(aSelectDataCondition.SQLScript))
                tmpSQLString = FDBHelper.SQLText.GetAllDataSQL(aSelectDataCondition);
            else
                tmpSQLString = aSelectDataCondition.SQLScript;

            var tmpConnection = FDBHelper.RequestConnection(aSelectDataCondition.DBName);
            if (tmpConnection.State != ConnectionState.Open)
                tmpConnection.Open();
            // Subscribed before execution, so the server's informational messages raised by the
            // query reach OnMessage.
            tmpConnection.InfoMessage += Connection_InfoMessage;
            if (FNeedToRollback)
            {
                FDBHelper.StartTran(tmpConnection);
                FTranStarted = true;
                SendMessage(rcCommon.RunResult_StarTran);
            }

            FCommand = new SqlCommand(tmpSQLString, tmpConnection);
            // A timeout of 0 lets the command run without a time limit.
            FCommand.CommandTimeout = 0;
            if (aVars != null)
            {
                SqlParameter tmpParameter = null;

                foreach (var tmpBind in aVars)
                {
                    // A null bind is sent as DBNull, and its declared type is still applied below.
                    if (tmpBind.IsNull)
                        tmpParameter = new SqlParameter(tmpBind.Id, DBNull.Value);
                    else
                    {
                        var tmpType = ConvertStringToSQLType(tmpBind.DataType);
                        switch (tmpType)
                        {
                            // For these types the value is converted by
                            // GetTheConvertedDataFromServer from the bind's type name instead of
                            // being passed as stored.
                            case SqlDbType.Binary:
                            case SqlDbType.Decimal:
                            case SqlDbType.Timestamp:
                            case SqlDbType.UniqueIdentifier:
                            case SqlDbType.VarBinary:
                                tmpParameter = new SqlParameter(tmpBind.Id,
                                    BrowerDBAccessHelper.GetTheConvertedDataFromServer(tmpBind.DataType,
                                        tmpBind.Value));
                                break;
                            default:
                                tmpParameter = new SqlParameter(tmpBind.Id, tmpBind.Value);
                                break;
                        }
                    }

                    tmpParameter.SqlDbType = ConvertStringToSQLType(tmpBind.DataType);
                    // Fixes character parameters at SQL Server's largest non-MAX lengths, 8000 for
                    // char and varchar and 4000 for nchar and nvarchar, whatever the value's
                    // length.
                    if (tmpParameter.SqlDbType == SqlDbType.Char || tmpParameter.SqlDbType == SqlDbType.VarChar)
                        tmpParameter.Size = 8000;
                    else if (tmpParameter.SqlDbType == SqlDbType.NChar ||
                             tmpParameter.SqlDbType == SqlDbType.NVarChar)
                        tmpParameter.Size = 4000;

                    FCommand.Parameters.Add(tmpParameter);
                }
            }

            FCommand.StatementCompleted += FCommand_StatementCompleted;

            SendMessage(rcCommon.RunResult_Executing);

            try
            {
                FDataReader = FCommand.ExecuteReader();
            }
            catch (Exception e)
            {
                // The session is torn down only when a transaction may have been started. The
                // thrown exception is a new plain Exception that carries only the message.
                if (FNeedToRollback)
                    ColseDataReader();
                if (aThrowWhenException)
                {
                    var exMessage = new System.Exception(e.Message);
                    throw exMessage;
                }
                else
                {
                    SendMessage(e.Message);
                    return;
                }
            }
        }

        tmpNewRow = null;
        try
        {
            // Columns are built only for an empty table, so later batches reuse the schema that
            // the first batch created.
            if (aSourceTable.Columns.Count <= 0)
            {
                //Build Date Column in aSourceTable
                DataColumn tmpDataColumn = null;
                for (var i = 0; i < FDataReader.FieldCount; i++)
                {
                    tmpDataColumn = new DataColumn();
                    tmpDataColumn.Caption = FDataReader.GetName(i);
                    tmpDataColumn.DataType = FDataReader.GetFieldType(i);
                    if (!aSourceTable.Columns.Contains(FDataReader.GetName(i)))
                    {
                        // An unnamed column, for example at ordinal 2, becomes "(No column name)2"
                        // and is recorded in aCols with display name "(No column name)"; aCols
                        // must not be null when this happens.
                        if (string.IsNullOrEmpty(FDataReader.GetName(i)))
                        {
                            tmpDataColumn.ColumnName = "(No column name)" + i;
                            aSourceTable.Columns.Add(tmpDataColumn);
                            aCols.Add(new CustomColumn("(No column name)" + i, "(No column name)", i,
                                CustomColumnType.EmptyName));
                        }
                        else
                        {
                            tmpDataColumn.ColumnName = FDataReader.GetName(i);
                            aSourceTable.Columns.Add(tmpDataColumn);
                        }
                    }
                    else
                    {
                        // A repeated name gets its ordinal appended: for columns id, id the second
                        // is stored as id1, with a CustomDefine entry mapping ordinal 1 back to
                        // the display name id.
                        tmpDataColumn.ColumnName = FDataReader.GetName(i) + i;
                        aSourceTable.Columns.Add(tmpDataColumn);
                        aCols.Add(new CustomColumn(FDataReader.GetName(i) + i, FDataReader.GetName(i), i,
                            CustomColumnType.CustomDefine));
                    }
                }
            }

            while (FDataReader.Read())
            {
                tmpNewRow = aSourceTable.NewRow();
                for (var i = 0; i < FDataReader.FieldCount; i++)
                {
                    // Ordinals listed in aCols go to their ActualName; any other ordinal goes to
                    // the column named after the reader's name, which the schema step created for
                    // it.
                    if (aCols.Count > 0)
                    {
                        var IsColumnDefined = false;
                        for (var j = 0; j < aCols.Count; j++)
                        {
                            if (i == aCols[j].ColumnIndex)
                            {
                                tmpNewRow[aCols[j].ActualName] = FDataReader.GetValue(i);
                                IsColumnDefined = true;
                                break;
                            }

                            IsColumnDefined = false;
                            continue;
                        }

                        if (!IsColumnDefined) tmpNewRow[FDataReader.GetName(i)] = FDataReader.GetValue(i);
                    }
                    else
                    {
                        tmpNewRow[FDataReader.GetName(i)] = FDataReader.GetValue(i);
                    }
                }

                aSourceTable.Rows.Add(tmpNewRow);
                RowNo++;
                // Rows are added before this check, so with RowNo starting at -1 and EndRowIndex
                // 99, reading stops after the row that sets RowNo to 100; the reader stays open
                // for the next call.
                if (RowNo > aSelectDataCondition.EndRowIndex) break;
            }
        }
        catch (Exception e)
        {
            // Any failure while reading closes the session, rolling back a started transaction,
            // before the error is rethrown or reported.
            ColseDataReader();
            if (aThrowWhenException)
            {
                var exMessage = new System.Exception(e.Message);
                throw exMessage;
            }
            else
            {
                SendMessage(e.Message);
            }
        }
    }
}
