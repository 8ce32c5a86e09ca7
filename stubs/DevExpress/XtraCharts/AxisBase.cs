// Stand-in for DevExpress.XtraCharts.AxisBase (DevExpress, not served): an axis of an XY diagram: its ranges, labels,
// title, custom labels and constant lines.
using System.Drawing;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public abstract class AxisBase : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        protected AxisBase(string name)
        {
            Name = name;
            ConstantLines.Axis = this;
            foreach (RangeBase r in new RangeBase[] { Range, Range.ScrollingRange, WholeRange, VisualRange }) r.AutoValue = max => Owner?.Core?.AutoValue(this, max);
        }

        /// <summary>The diagram holding this axis.</summary>
        internal Diagram Owner { get; set; }

        public string Name { get; set; }
        public Color Color { get; set; } = Color.Gray;
        public bool Visible { get; set; } = true;
        public DefaultBoolean Visibility { get { return Visible ? DefaultBoolean.True : DefaultBoolean.False; } set { Visible = value != DefaultBoolean.False; } }
        public AxisAlignment Alignment { get; set; }
        public string VisibleInPanesSerializable { get; set; } = "-1";
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisLabel Label { get; } = new AxisLabel();
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public GridLines GridLines { get; } = new GridLines();
        /// <summary>The axis' number among its diagram's axes of its kind.</summary>
        public int AxisID { get; set; }
        public AxisRange Range { get; } = new AxisRange();
        public WholeRange WholeRange { get; } = new WholeRange();
        public VisualRange VisualRange { get; } = new VisualRange();
        public DateTimeScaleOptions DateTimeScaleOptions { get; } = new DateTimeScaleOptions();
        public ConstantLineCollection ConstantLines { get; } = new ConstantLineCollection();
        public CustomAxisLabelCollection CustomLabels { get; } = new CustomAxisLabelCollection();

        /// <summary>The range fixed last (visual, whole or older Range, as a designer or the code sets it), or null while all follow the data.</summary>
        internal RangeBase FixedRange { get { return new RangeBase[] { VisualRange, WholeRange, Range }.Where(r => !r.Auto).OrderByDescending(r => r.FixedAt).FirstOrDefault(); } }
    }
}
