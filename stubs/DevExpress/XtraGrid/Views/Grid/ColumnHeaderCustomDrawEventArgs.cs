// Stand-in for DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs (DevExpress, not served): a column header
// is about to be drawn; a handler may draw it itself (Painter.DrawObject(Info) draws the default) and set Handled.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, ObjectPainter painter, GridColumnInfoArgs info)
        {
            Cache = cache; Column = column; Painter = painter; Info = info;
        }

        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get { return Info.Bounds; } }
        public GridColumn Column { get; private set; }
        public ObjectPainter Painter { get; private set; }
        public GridColumnInfoArgs Info { get; private set; }
        public AppearanceObject Appearance { get { return Info.Appearance; } }
        public bool Handled { get; set; }
    }
}
