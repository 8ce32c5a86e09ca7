// Stand-in for DevExpress.XtraPrinting.BrickGraphics (DevExpress, not served): places bricks on a printing system's
// document, top to bottom in document pixels.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public class BrickGraphics : IBrickGraphics, IDisposable
    {
        private readonly PrintingSystemBase FPs;

        internal BrickGraphics(PrintingSystemBase ps) { FPs = ps; }

        public Font Font { get; set; } = System.Windows.Forms.Control.DefaultFont;

        /// <summary>The printable page size (A4 portrait with default margins, in document pixels).</summary>
        public SizeF ClientPageSize { get { return new SizeF(700, 1000); } }

        public Brick DrawBrick(Brick brick, RectangleF rect)
        {
            brick.Rect = rect;
            FPs.Bricks.Add(brick);
            return brick;
        }

        public TextBrick DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides)
        {
            var b = new TextBrick { Text = text, ForeColor = foreColor, Font = Font, Sides = sides };
            DrawBrick(b, rect);
            return b;
        }

        public TextBrick DrawString(string text, RectangleF rect) { return DrawString(text, Color.Black, rect, BorderSide.None); }

        public ImageBrick DrawImage(Image image, RectangleF rect)
        {
            var b = new ImageBrick { Image = image };
            DrawBrick(b, rect);
            return b;
        }

        /// <summary>The size of text in Font, wrapped at width.</summary>
        public SizeF MeasureString(string text, int width)
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) return g.MeasureString(text, Font, width);
        }

        public SizeF MeasureString(string text)
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) return g.MeasureString(text, Font);
        }

        public void Dispose() { }
    }
}
