// Stand-in for DevExpress.XtraEditors.XtraScrollProperties (DevExpress, not served): one scroll bar of an
// XtraScrollableControl, read and moved through the WinForms scroll bar underneath.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraScrollProperties
    {
        private readonly ScrollProperties FBar;

        internal XtraScrollProperties(ScrollProperties bar) { FBar = bar; }

        public bool Enabled { get { return FBar.Enabled; } }
        public bool Visible { get { return FBar.Visible; } }
        public int Minimum { get { return FBar.Minimum; } }
        public int Maximum { get { return FBar.Maximum; } }
        public int SmallChange { get { return FBar.SmallChange; } }
        public int LargeChange { get { return FBar.LargeChange; } }
        public int Value { get { return FBar.Value; } set { FBar.Value = value; } }
    }
}
