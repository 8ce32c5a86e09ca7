// Stand-in for DevExpress.XtraVerticalGrid.Rows.EditorRow (DevExpress, not served): a row showing a caption and value.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class EditorRow : BaseRow
    {
    }
}
