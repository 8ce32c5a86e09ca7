// Stand-in for DevExpress.XtraGrid.Columns.AutoFilterCondition (DevExpress, not served): how the auto filter matches.
namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains }
}
