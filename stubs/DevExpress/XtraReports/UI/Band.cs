// Stand-in for DevExpress.XtraReports.UI.Band (DevExpress, not served): a horizontal strip of a report holding controls. A
// control that grows (CanGrow) pushes the controls below it down and the band grows with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
            // Each control goes down by the most that a control wholly above it went down and grew.
            var lPushed = new List<KeyValuePair<XRControl, float>>();
            float lHeight = HeightF;
            foreach (XRControl c in this.OrderBy(c => c.BoundsF.Y))
            {
                float lShift = lPushed.Where(p => p.Key.BoundsF.Bottom <= c.BoundsF.Y).Select(p => p.Value).DefaultIfEmpty(0).Max();
                c.Render(ps, new PointF(origin.X, origin.Y + lShift));
                float lGrown = c.Visible ? c.PrintHeight() - c.BoundsF.Height : 0;
                lPushed.Add(new KeyValuePair<XRControl, float>(c, lShift + lGrown));
                lHeight = Math.Max(lHeight, c.BoundsF.Bottom + lShift + lGrown);
            }
            return lHeight;
        }

        public IEnumerator<XRControl> GetEnumerator() { return Controls.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
