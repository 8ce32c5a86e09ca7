// Stand-in for DevExpress.Xpf.Charts.Diagram: holds the series of a chart.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
    public class Diagram : Control
    {
        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        /// <summary>The argument under aPoint: the x position spread over the arguments -0.5 .. points-0.5.</summary>
        public virtual DiagramCoordinates PointToDiagram(Point aPoint)
        {
            int lCount = 0;
            foreach (var lSeries in Series) lCount = System.Math.Max(lCount, lSeries.Points.Count);
            double lMin = -0.5, lMax = lCount - 0.5;
            bool lOutside = ActualWidth <= 0 || aPoint.X < 0 || aPoint.X > ActualWidth || aPoint.Y < 0 || aPoint.Y > ActualHeight;
            return new DiagramCoordinates(lOutside ? 0 : lMin + aPoint.X / ActualWidth * (lMax - lMin), lOutside);
        }
    }
}
