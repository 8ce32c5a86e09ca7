// Stand-in for DevExpress.Xpf.Charts.XYDiagram2D: a diagram with X and Y axes, panes and secondary Y axes; a series
// is placed in a pane and on an axis through the attached SeriesPane and SeriesAxisY.
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Xpf.Charts
{
    public class XYDiagram2D : Diagram
    {
        public static readonly DependencyProperty SeriesPaneProperty =
            DependencyProperty.RegisterAttached("SeriesPane", typeof(Pane), typeof(XYDiagram2D));
        public static readonly DependencyProperty SeriesAxisYProperty =
            DependencyProperty.RegisterAttached("SeriesAxisY", typeof(AxisY2D), typeof(XYDiagram2D));

        public static Pane GetSeriesPane(DependencyObject aSeries) { return (Pane)aSeries.GetValue(SeriesPaneProperty); }
        public static void SetSeriesPane(DependencyObject aSeries, Pane aPane) { aSeries.SetValue(SeriesPaneProperty, aPane); }
        public static AxisY2D GetSeriesAxisY(DependencyObject aSeries) { return (AxisY2D)aSeries.GetValue(SeriesAxisYProperty); }
        public static void SetSeriesAxisY(DependencyObject aSeries, AxisY2D aAxis) { aSeries.SetValue(SeriesAxisYProperty, aAxis); }

        public AxisX2D AxisX { get; set; } = new AxisX2D();
        public AxisY2D AxisY { get; set; } = new AxisY2D();
        public Pane DefaultPane { get; set; } = new Pane();
        public ObservableCollection<Pane> Panes { get; } = new ObservableCollection<Pane>();
        public ObservableCollection<SecondaryAxisY2D> SecondaryAxesY { get; } = new ObservableCollection<SecondaryAxisY2D>();
    }
}
