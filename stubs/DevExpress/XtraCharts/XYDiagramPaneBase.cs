// Stand-in for DevExpress.XtraCharts.XYDiagramPaneBase (DevExpress, not served): a pane of an XY diagram; panes are
// stacked top to bottom and each shows the series whose view names it.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public abstract class XYDiagramPaneBase
    {
        protected XYDiagramPaneBase(string name) { Name = name; }

        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public bool Visible { get; set; } = true;
        public DefaultBoolean EnableAxisXScrolling { get; set; } = DefaultBoolean.Default;
    }
}
