// Stand-in for DevExpress.XtraReports.UI.XRLabel (DevExpress, not served): a text on a report (the base control's text brick);
// one that CanGrow prints as high as its text needs (wrapped at its width when WordWrap).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;

        internal override float PrintHeight()
        {
            return !CanGrow || string.IsNullOrEmpty(Text) ? BoundsF.Height : Math.Max(BoundsF.Height, Text.Split('\n').Sum(l => LineHeight(l)));
        }

        /// <summary>A label that grew prints a brick a line, so that a page can break between its lines.</summary>
        internal override IEnumerable<KeyValuePair<RectangleF, string>> Lines(RectangleF r)
        {
            if (r.Height <= BoundsF.Height) return base.Lines(r);
            float y = r.Y;
            return Text.Split('\n').Select(l => { var lRect = new RectangleF(r.X, y, r.Width, LineHeight(l)); y += lRect.Height; return new KeyValuePair<RectangleF, string>(lRect, l.TrimEnd('\r')); }).ToList();
        }

        private float LineHeight(string aLine)
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                return g.MeasureString(aLine.Length == 0 ? " " : aLine, Font ?? System.Windows.Forms.Control.DefaultFont,
                    WordWrap ? (int)Math.Max(1, BoundsF.Width - Padding.Left - Padding.Right) : int.MaxValue).Height + Padding.Top + Padding.Bottom;
        }
    }
}
