// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress, not served): the graphics a painter draws on.
using System;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }

        public Graphics Graphics { get; private set; }

        /// <summary>
        /// New undisposed brush each call; DevExpress caches brushes, freeing them on Dispose.
        /// </summary>
        public Brush GetSolidBrush(Color color) { return new SolidBrush(color); }
        public void FillRectangle(Brush brush, Rectangle rect) { Graphics.FillRectangle(brush, rect); }
        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) { Graphics.DrawString(text, font ?? System.Windows.Forms.Control.DefaultFont, brush, bounds, format); }
        public void Dispose() { }
    }
}
