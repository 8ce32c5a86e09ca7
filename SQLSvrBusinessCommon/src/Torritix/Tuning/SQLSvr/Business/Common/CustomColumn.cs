/*
 * Describes one result-set column that had to be stored under a different DataTable column name:
 * ActualName is the name used in the table, DispalyName is the name the reader reported, and
 * ColumnIndex is its reader ordinal. DataBrowserHelper.GetTableData creates these for unnamed and
 * duplicate columns and matches ColumnIndex to send each value to ActualName.
 */
namespace ZenmeMex.SQLSvr.Business.Common;

public class CustomColumn
{
    private string FActualName;
    private string FDispalyName;
    private int FColumnIndex;
    private CustomColumnType FColumnType;


    public string ActualName
    {
        get { return this.FActualName; }
        set { this.FActualName = value; }
    }

    public string DispalyName
    {
        get { return this.FDispalyName; }
        set { this.FDispalyName = value; }
    }

    public int ColumnIndex
    {
        get { return this.FColumnIndex; }
        set { this.FColumnIndex = value; }
    }

    public CustomColumnType ColumnType
    {
        get { return this.FColumnType; }
        set { this.FColumnType = value; }
    }

    public CustomColumn()
    {

        this.FColumnType = CustomColumnType.None;
    }

    public CustomColumn(string aActualName, string aDispalyName, int aColIndex, CustomColumnType aColType)
    {

        this.FActualName = aActualName;
        this.FDispalyName = aDispalyName;
        this.FColumnIndex = aColIndex;
        this.FColumnType = aColType;
    }

    /// <summary>
    /// Chains to the parameterless constructor, so ColumnType becomes None.
    /// </summary>
    public CustomColumn(string aActualName, string aDispalyName, int aColIndex) : this()
    {

        this.FActualName = aActualName;
        this.FDispalyName = aDispalyName;
        this.FColumnIndex = aColIndex;
    }
}
