// Stand-in for DevExpress.XtraReports.UI.Band (DevExpress, not served): a horizontal strip of a report holding controls.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraReports.UI
{
    public abstract class Band : XRControl, IEnumerable<XRControl>
    {
        internal abstract int Order { get; }

        public IEnumerator<XRControl> GetEnumerator() { return Controls.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
