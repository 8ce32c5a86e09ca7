// Stand-in for DevExpress.XtraPrinting.CreateAreaEventArgs (DevExpress, not served): a link asks its handler to draw an
// area of the document.
using System;

namespace DevExpress.XtraPrinting
{
    public class CreateAreaEventArgs : EventArgs
    {
        public CreateAreaEventArgs(BrickGraphics graph) { Graph = graph; }

        public BrickGraphics Graph { get; private set; }
    }
}
