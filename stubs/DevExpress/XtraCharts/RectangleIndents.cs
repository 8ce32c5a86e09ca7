// Stand-in for DevExpress.XtraCharts.RectangleIndents (DevExpress, not served): space kept free on each side of a
// chart element (padding, margins).
namespace DevExpress.XtraCharts
{
    public class RectangleIndents
    {
        internal RectangleIndents(int all) { All = all; }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        /// <summary>The indent of every side; -1 when the sides differ.</summary>
        public int All
        {
            get { return Left == Top && Top == Right && Right == Bottom ? Left : -1; }
            set { Left = Top = Right = Bottom = value; }
        }

        internal System.Drawing.Rectangle Shrink(System.Drawing.Rectangle r)
        {
            return new System.Drawing.Rectangle(r.X + Left, r.Y + Top, r.Width - Left - Right, r.Height - Top - Bottom);
        }
    }
}
