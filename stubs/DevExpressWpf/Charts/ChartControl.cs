// Stand-in for DevExpress.Xpf.Charts.ChartControl: shows its diagram; UpdateData makes the series' points from
// DataSource and lets CustomDrawSeriesPoint colour each; CalcHitInfo finds the point or constant line under a position.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
    public class ChartControl : ContentControl
    {
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object),
            typeof(ChartControl), new PropertyMetadata(null, (d, e) => ((ChartControl)d).UpdateData()));

        public object DataSource
        {
            get { return GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public Diagram Diagram
        {
            get { return Content as Diagram; }
            set { Content = value; }
        }

        public CrosshairOptions CrosshairOptions { get; set; } = new CrosshairOptions();

        public event EventHandler<CustomDrawSeriesPointEventArgs> CustomDrawSeriesPoint;

        /// <summary>
        /// The real chart raises CustomDrawSeriesPoint while it draws. This stub raises it only
        /// here, once for each point.
        /// </summary>
        public void UpdateData()
        {
            if (Diagram == null) return;
            foreach (var lSeries in Diagram.Series)
            {
                lSeries.Bind(DataSource as IEnumerable);
                foreach (var lPoint in lSeries.Points)
                    CustomDrawSeriesPoint?.Invoke(this, new CustomDrawSeriesPointEventArgs(lSeries, lPoint, new DrawOptions { Color = lSeries.Brush.Color }));
            }
        }

        public ChartHitInfo CalcHitInfo(Point aPoint)
        {
            var lInfo = new ChartHitInfo();
            if (Diagram == null) return lInfo;
            var lAt = Diagram.PointToDiagram(TranslatePoint(aPoint, Diagram));
            lInfo.InDiagram = !lAt.IsEmpty;
            if (lAt.IsEmpty) return lInfo;
            // The argument is rounded to a point index. The real chart tests the drawn shapes
            // instead.
            int lIndex = (int)Math.Round(lAt.NumericalArgument);
            var lXY = Diagram as XYDiagram2D;
            if (lXY != null)
                foreach (var lLine in lXY.AxisX.ConstantLinesBehind)
                    if (lLine.Value != null && Math.Abs(Convert.ToDouble(lLine.Value) - lAt.NumericalArgument) < 0.25) lInfo.ConstantLine = lLine;
            foreach (var lSeries in Diagram.Series)
                if (lIndex >= 0 && lIndex < lSeries.Points.Count && lInfo.SeriesPoint == null) lInfo.SeriesPoint = lSeries.Points[lIndex];
            return lInfo;
        }
    }
}
