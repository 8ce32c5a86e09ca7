// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs (DevExpress, not served): lets a handler draw a cell itself (set Handled) or change its text and appearance.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// In this stub the class derives straight from System.EventArgs, whereas in DevExpress it
    /// derives from a custom-draw event-args base class.
    /// </summary>
    public class RowCellCustomDrawEventArgs : System.EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText;
        }

        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; } = false;
    }
}
