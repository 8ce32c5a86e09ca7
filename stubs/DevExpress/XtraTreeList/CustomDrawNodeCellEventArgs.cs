// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs (DevExpress, not served): lets a handler draw a node's cell itself (Handled) or change its text and appearance.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawNodeCellEventArgs : System.EventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, string cellText, object cellValue)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; Node = node; Column = column; CellText = cellText; CellValue = cellValue;
        }

        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public string CellText { get; set; }
        public object CellValue { get; private set; }
        public bool Handled { get; set; } = false;
    }
}
