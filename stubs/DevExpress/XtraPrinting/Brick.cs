// Stand-in for DevExpress.XtraPrinting.Brick (DevExpress, not served): an element placed on a printed document.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public abstract class Brick
    {
        public RectangleF Rect { get; set; }

        /// <summary>The brick's text, for text exports.</summary>
        internal virtual string Text2 { get { return string.Empty; } }

        internal abstract void Draw(Graphics g, RectangleF r);
    }
}
