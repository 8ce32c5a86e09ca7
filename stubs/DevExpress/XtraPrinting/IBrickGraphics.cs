// Stand-in for DevExpress.XtraPrinting.IBrickGraphics (DevExpress, not served): places bricks on a document.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public interface IBrickGraphics
    {
        Brick DrawBrick(Brick brick, RectangleF rect);
    }
}
