// Stand-in for DevExpress.XtraCharts.BorderBase (DevExpress, not served): a border.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class BorderBase
    {
        public bool Visible { get; set; } = true;
        public DefaultBoolean Visibility { get { return Visible ? DefaultBoolean.True : DefaultBoolean.False; } set { Visible = value != DefaultBoolean.False; } }
        public Color Color { get; set; }
        public int Thickness { get; set; } = 1;
    }
}
