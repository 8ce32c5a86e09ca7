/*
 * Carries what DataBrowserHelper.GetTableData needs for one browse request: the target server,
 * database, schema, table and column with where and order-by text, an optional ready SQLScript,
 * and paging values. DBName selects the connection, the table fields feed GetAllDataSQL when
 * SQLScript is empty, and EndRowIndex bounds how far each batch reads.
 */
namespace ZenmeMex.SQLSvr.Business.Common;

public class DataCondition
{
    private string FTableName;
    private string FSchemaName;
    private string FDBName;
    private string FServerName;
    private string FWhereClause, FOrderByClause;
    private string FColumnName;
    private string FSQLScript;
    private int FStartRowIndex;
    /// <summary>
    /// -1 by default; GetTableData stops a batch once its running row counter, which starts at -1,
    /// exceeds this value.
    /// </summary>
    private int FEndRowIndex = -1;
    private int FStep;
    private string FOtherColumn;

    private bool FLastRecord;
    private int rowCount;

    /// <summary>
    /// OtherColumn starts as an empty string here and Step is set to 0.
    /// </summary>
    public DataCondition(string aServerName, string aDBName, string aSchemaName, string atabName, string aColumnName,
        string aWhereClause, string aOrderByClause)
    {
        FServerName = aServerName;
        FDBName = aDBName;
        FSchemaName = aSchemaName;
        FTableName = atabName;
        FColumnName = aColumnName;
        FWhereClause = aWhereClause;
        FOrderByClause = aOrderByClause;
        Step = 0;
        FOtherColumn = string.Empty;
    }

    /// <summary>
    /// Leaves the column, where, order-by and OtherColumn fields null, unlike the longer
    /// constructor, which sets OtherColumn to an empty string.
    /// </summary>
    public DataCondition(string aServerName, string aDBName, string aSchemaName, string atabName)
    {
        FServerName = aServerName;
        FDBName = aDBName;
        FSchemaName = aSchemaName;
        FTableName = atabName;
    }

    public string SQLScript
    {
        get { return this.FSQLScript; }
        set { this.FSQLScript = value; }
    }

    /// <summary>
    /// The identity fields are read-only after construction; only SQLScript and the paging values
    /// can change.
    /// </summary>
    public string TableName
    {
        get { return FTableName; }
    }

    public string SchemaName
    {
        get { return FSchemaName; }
    }

    public string DBName
    {
        get { return FDBName; }
    }

    public string ServerName
    {
        get { return FServerName; }
    }

    public string ColumnName
    {
        get { return FColumnName; }
    }

    public string WhereClause
    {
        get { return FWhereClause; }
    }

    public string OrderByClause
    {
        get { return FOrderByClause; }
    }

    public int RowCount
    {
        get { return rowCount; }
        set { rowCount = value; }
    }

    public int StartRowIndex
    {
        get { return FStartRowIndex; }
        set { FStartRowIndex = value; }
    }

    public int EndRowIndex
    {
        get { return FEndRowIndex; }
        set { FEndRowIndex = value; }
    }

    public bool LastRecord
    {
        get { return FLastRecord; }
        set { FLastRecord = value; }
    }

    public int Step
    {
        get { return FStep; }
        set { FStep = value; }
    }


    public string OtherColumn
    {
        get { return FOtherColumn; }
        set { FOtherColumn = value; }
    }
}
