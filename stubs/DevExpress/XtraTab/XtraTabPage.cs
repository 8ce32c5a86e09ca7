// Stand-in for DevExpress.XtraTab.XtraTabPage (DevExpress, not served): a WinForms TabPage that can be hidden
// (PageVisible) or disabled (PageEnabled) while it stays in its control's page list.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private bool FPageVisible = true, FPageEnabled = true;

        public XtraTabPage() { Appearance.PageClient.Changed += (s, e) => Appearance.PageClient.ApplyTo(this); }

        public PageAppearance Appearance { get; } = new PageAppearance();
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
        public Image Image { get; set; }
        public DefaultBoolean ShowCloseButton { get; set; }
        public XtraTabControl TabControl { get; internal set; }

        public bool PageVisible
        {
            get { return FPageVisible; }
            set { if (FPageVisible == value) return; FPageVisible = value; TabControl?.SyncPages(); }
        }

        public bool PageEnabled
        {
            get { return FPageEnabled; }
            set { FPageEnabled = value; Enabled = value; TabControl?.Invalidate(); }
        }
    }
}
