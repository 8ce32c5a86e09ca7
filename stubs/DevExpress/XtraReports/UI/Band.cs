// Stand-in for DevExpress.XtraReports.UI.Band (DevExpress, not served): a horizontal strip of a report holding controls.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public abstract class Band : XRControl, IEnumerable<XRControl>
    {
        internal abstract int Order { get; }

        /// <summary>Prints the band (after its BeforePrint, unless that hides it) at origin; returns the height used.</summary>
        internal virtual float RenderBand(PrintingSystemBase ps, PointF origin)
        {
            RaiseBeforePrint();
            if (!Visible) return 0;
            foreach (XRControl c in this) c.Render(ps, origin);
            return HeightF;
        }

        public IEnumerator<XRControl> GetEnumerator() { return Controls.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
