// Stand-in for DevExpress.XtraReports.UI.XRChart (DevExpress, not served): a chart on a report: it is drawn into an
// image brick at its size (Draw lets handlers draw over it).
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRChart : XRControl, System.ComponentModel.ISupportInitialize
    {
        private readonly ChartCore FCore;

        public XRChart() { FCore = new ChartCore(this); }

        public event DrawEventHandler Draw;
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint { add { FCore.CustomDrawSeriesPoint += value; } remove { FCore.CustomDrawSeriesPoint -= value; } }
        public event CustomDrawAxisLabelEventHandler CustomDrawAxisLabel { add { FCore.CustomDrawAxisLabel += value; } remove { FCore.CustomDrawAxisLabel -= value; } }

        public SeriesCollection Series { get { return FCore.Series; } }
        public ChartTitleCollection Titles { get { return FCore.Titles; } }
        public Legend Legend { get { return FCore.Legend; } }
        public Diagram Diagram { get { return FCore.Diagram; } set { FCore.Diagram = value; } }
        public PaletteRepository PaletteRepository { get { return FCore.PaletteRepository; } }
        public string PaletteName { get { return FCore.PaletteName; } set { FCore.PaletteName = value; } }
        public Series SeriesTemplate { get { return FCore.SeriesTemplate; } }
        /// <summary>
        /// The getter always gives an empty array in this stub, unlike DevExpress, where it gives
        /// the chart's series.
        /// </summary>
        public Series[] SeriesSerializable { get { return new Series[0]; } set { FCore.Series.AddRange(value); } }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        public Series GetSeriesByName(string name) { return FCore.GetSeriesByName(name); }

        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks) { return new ImageBrick(); }

        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            base.PutStateToBrick(brick, ps);
            var bmp = new Bitmap(System.Math.Max(1, (int)brick.Rect.Width), System.Math.Max(1, (int)brick.Rect.Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                FCore.Draw(g, new Rectangle(Point.Empty, bmp.Size), Font ?? System.Windows.Forms.Control.DefaultFont);
                Draw?.Invoke(this, new DrawEventArgs(g, new RectangleF(PointF.Empty, bmp.Size)));
            }
            ((ImageBrick)brick).Image = bmp;
        }
    }
}
