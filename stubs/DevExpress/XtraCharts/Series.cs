// Stand-in for DevExpress.XtraCharts.Series (DevExpress, not served): a named series of points with a view (bar, pie,
// line) and labels.
namespace DevExpress.XtraCharts
{
    public class Series
    {
        private SeriesViewBase FView;

        public Series() : this(string.Empty, ViewType.Bar) { }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = viewType == ViewType.Pie ? (SeriesViewBase)new PieSeriesView() : viewType == ViewType.StackedBar ? new StackedBarSeriesView()
                : viewType == ViewType.Line ? new LineSeriesView() : new SideBySideBarSeriesView();
        }

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public string LegendText { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public PointOptions PointOptions { get; } = new PointOptions();
        public SeriesLabelBase Label { get; private set; }
        public string PointOptionsTypeName { get; set; }

        public SeriesViewBase View
        {
            get { return FView; }
            set { FView = value; Label = value is PieSeriesView ? new PieSeriesLabel() : new SeriesLabelBase(); }
        }
    }
}
