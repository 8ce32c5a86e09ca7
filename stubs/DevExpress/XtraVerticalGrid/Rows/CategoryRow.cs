// Stand-in for DevExpress.XtraVerticalGrid.Rows.CategoryRow (DevExpress, not served): a heading row grouping child rows.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class CategoryRow : BaseRow
    {
    }
}
