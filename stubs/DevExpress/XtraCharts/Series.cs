// Stand-in for DevExpress.XtraCharts.Series (DevExpress, not served): a named series of points with a view (bar, pie,
// line) and labels; LabelsVisibility True shows value labels on bars and lines.
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class Series : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        private SeriesViewBase FView;

        public Series() : this(string.Empty, ViewType.Bar) { }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = viewType == ViewType.Pie ? (SeriesViewBase)new PieSeriesView()
                : viewType == ViewType.StackedBar || viewType == ViewType.SideBySideStackedBar ? new StackedBarSeriesView()
                : viewType == ViewType.Line ? new LineSeriesView() : new SideBySideBarSeriesView();
        }

        internal SeriesCollection Owner { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public string LegendText { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public object Tag { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public PointOptions PointOptions { get; } = new PointOptions();
        public SeriesLabelBase Label { get; set; } = new SideBySideBarSeriesLabel();
        public string PointOptionsTypeName { get; set; }
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        public DefaultBoolean LabelsVisibility { get; set; } = DefaultBoolean.Default;

        /// <summary>The view; a pie gets pie labels, other views keep theirs unless they were pie labels.</summary>
        public SeriesViewBase View
        {
            get { return FView; }
            set
            {
                FView = value;
                if (value != null) value.Series = this;
                if (value is PieSeriesView && !(Label is PieSeriesLabel)) Label = new PieSeriesLabel();
                else if (!(value is PieSeriesView) && Label is PieSeriesLabel) Label = new SideBySideBarSeriesLabel();
            }
        }
    }
}
