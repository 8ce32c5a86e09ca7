// Stand-in for DevExpress.XtraCharts.Title (DevExpress, not served): a chart title; Visibility Default leaves it at the
// title kind's default (chart titles shown, axis titles hidden).
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class Title
    {
        public string Text { get; set; } = string.Empty;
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
