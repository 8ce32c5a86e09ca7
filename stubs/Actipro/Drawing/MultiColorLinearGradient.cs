// Stand-in for Actipro Shared (not served by any registry): a linear gradient fill from StartColor through the
// intermediate colours to EndColor at an angle; it paints a rectangle with a WinForms gradient brush.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace ActiproSoftware.Drawing
{
    public class MultiColorLinearGradient : BackgroundFill
    {
        public float Angle { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public LinearGradientColorPosition[] IntermediateColors { get; set; } = new LinearGradientColorPosition[0];

        /// <summary>The middle colour, for painters that use one colour.</summary>
        public override Color Color
        {
            get { return Color.FromArgb((StartColor.R + EndColor.R) / 2, (StartColor.G + EndColor.G) / 2, (StartColor.B + EndColor.B) / 2); }
        }

        public void Draw(Graphics g, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            using (var b = new LinearGradientBrush(bounds, StartColor, EndColor, Angle))
            {
                var stops = IntermediateColors.OrderBy(c => c.Position).ToList();
                b.InterpolationColors = new ColorBlend
                {
                    Colors = new[] { StartColor }.Concat(stops.Select(c => c.Color)).Concat(new[] { EndColor }).ToArray(),
                    Positions = new[] { 0f }.Concat(stops.Select(c => c.Position)).Concat(new[] { 1f }).ToArray(),
                };
                g.FillRectangle(b, bounds);
            }
        }
    }
}
