// Stand-in for DevExpress.XtraGrid.Views.Printing.PrintRowEventArgs (DevExpress, not served): a row was printed at Y;
// a handler may draw more bricks below it and move Y down.
using System;
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Printing
{
    public class PrintRowEventArgs : EventArgs
    {
        public PrintRowEventArgs(PrintingSystemBase ps, IBrickGraphics brickGraphics, Graphics graphics, int rowHandle, int y)
        {
            PS = ps; BrickGraphics = brickGraphics; Graphics = graphics; RowHandle = rowHandle; Y = y;
        }

        public PrintingSystemBase PS { get; private set; }
        public IBrickGraphics BrickGraphics { get; private set; }
        public Graphics Graphics { get; private set; }
        public int RowHandle { get; private set; }
        public int Y { get; set; }
    }
}
