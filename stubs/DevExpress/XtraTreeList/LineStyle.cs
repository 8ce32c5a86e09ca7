// Stand-in for DevExpress.XtraTreeList.LineStyle (DevExpress, not served): how tree lines are drawn (None hides them).
namespace DevExpress.XtraTreeList
{
    public enum LineStyle { None, Percent50, Dark, Solid, Light, Wide, Large }
}
