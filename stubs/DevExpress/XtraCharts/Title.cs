// Stand-in for DevExpress.XtraCharts.Title (DevExpress, not served): a chart title; Visibility Default leaves it at the
// title kind's default (chart titles shown, axis titles hidden). A change to its text redraws the chart that drew it.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class Title
    {
        private string FText = string.Empty;

        /// <summary>Set by the chart that draws the title: called when its text is set.</summary>
        internal System.Action Changed { get; set; }

        public string Text { get { return FText; } set { FText = value; Changed?.Invoke(); } }
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean EnableAntialiasing { get; set; } = DefaultBoolean.Default;

        public bool Visible
        {
            get { return Visibility == DefaultBoolean.True || (Visibility == DefaultBoolean.Default && VisibleByDefault); }
            set { Visibility = value ? DefaultBoolean.True : DefaultBoolean.False; }
        }

        internal virtual bool VisibleByDefault { get { return true; } }
    }
}
