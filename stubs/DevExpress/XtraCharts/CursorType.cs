// Stand-in for DevExpress.XtraCharts.CursorType (DevExpress, not served): the cursor a chart would show.
namespace DevExpress.XtraCharts
{
    public enum CursorType { None, Hand, HandDrag, ZoomIn, ZoomOut }
}
