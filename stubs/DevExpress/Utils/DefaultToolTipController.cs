// Stand-in for DevExpress.Utils.DefaultToolTipController (DevExpress, not served): the shared tool tip controller of a
// form; the per-control "allow HTML" flags are kept.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class DefaultToolTipController : Component
    {
        private readonly Dictionary<Control, DefaultBoolean> FAllowHtml = new Dictionary<Control, DefaultBoolean>();

        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) { container?.Add(this); }

        public ToolTipController DefaultController { get; } = new ToolTipController();

        private readonly ToolTip FTips = new ToolTip();

        public void SetToolTip(Control control, string toolTip) { FTips.SetToolTip(control, toolTip); }

        public void SetAllowHtmlText(Control control, DefaultBoolean value) { FAllowHtml[control] = value; }
    }
}
