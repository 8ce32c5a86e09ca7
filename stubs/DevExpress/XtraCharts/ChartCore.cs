// Part of the DevExpress stand-ins (DevExpress, not served): the chart model and drawing that ChartControl and the
// report chart share. Titles go on top and the legend on the right; a pie series draws as slices, other visible
// series as side-by-side (or stacked) bars or lines over their arguments, on a value axis from zero.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    internal class ChartCore
    {
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
        public Legend Legend { get; } = new Legend();
        public PaletteRepository PaletteRepository { get; } = new PaletteRepository();
        public string PaletteName { get; set; }
        public Series SeriesTemplate { get; } = new Series();

        public Series GetSeriesByName(string name) { return Series.FirstOrDefault(s => s.Name == name); }

        private Palette Palette { get { return PaletteRepository[PaletteName] ?? Palette.Default; } }

        public void Draw(Graphics g, Rectangle bounds, Font font, Action<CustomDrawSeriesPointEventArgs> customDraw)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle r = Rectangle.Inflate(bounds, -6, -6);
            foreach (ChartTitle t in Titles.Where(t => t.Visible && !string.IsNullOrEmpty(t.Text)))
            {
                Font f = t.Font ?? new Font(font.FontFamily, font.Size + 4, FontStyle.Bold);
                int h = TextRenderer.MeasureText(t.Text, f).Height;
                TextRenderer.DrawText(g, t.Text, f, new Rectangle(r.X, r.Y, r.Width, h), t.TextColor, TextFormatFlags.HorizontalCenter);
                r = new Rectangle(r.X, r.Y + h + 4, r.Width, r.Height - h - 4);
            }
            List<Series> shown = Series.Where(s => s.Visible).ToList();
            Series pie = shown.FirstOrDefault(s => s.View is PieSeriesView);
            var legend = pie != null ? pie.Points.Select((p, i) => Tuple.Create(p.Argument?.ToString() ?? string.Empty, Palette[i])).ToList()
                : shown.Where(s => s.ShowInLegend).Select(s => Tuple.Create(s.LegendText ?? s.Name, SeriesColor(s))).ToList();
            if (Legend.Visible && legend.Count > 0)
            {
                Font lf = Legend.Font ?? font;
                int w = legend.Max(l => TextRenderer.MeasureText(l.Item1, lf).Width) + 24, y = r.Y;
                foreach (Tuple<string, Color> l in legend)
                {
                    using (var b = new SolidBrush(l.Item2)) g.FillRectangle(b, r.Right - w, y + 3, 10, 10);
                    TextRenderer.DrawText(g, l.Item1, lf, new Point(r.Right - w + 14, y), Legend.TextColor);
                    y += lf.Height + 4;
                }
                r.Width -= w + 6;
            }
            if (r.Width < 10 || r.Height < 10) return;
            if (pie != null) DrawPie(g, r, font, pie, customDraw);
            else DrawXY(g, r, font, shown, customDraw);
        }

        private Color SeriesColor(Series s) { return !s.View.Color.IsEmpty ? s.View.Color : Palette[Series.IndexOf(s)]; }

        private void DrawPie(Graphics g, Rectangle r, Font font, Series s, Action<CustomDrawSeriesPointEventArgs> customDraw)
        {
            double total = s.Points.Sum(p => Math.Max(0, p.Value));
            int d = Math.Min(r.Width, r.Height) - 10;
            var pie = new Rectangle(r.X + (r.Width - d) / 2, r.Y + (r.Height - d) / 2, d, d);
            float start = -90;
            for (int i = 0; i < s.Points.Count; i++)
            {
                SeriesPoint p = s.Points[i];
                float sweep = total > 0 ? (float)(360 * Math.Max(0, p.Value) / total) : 360f / s.Points.Count;
                var o = new PieDrawOptions { Color = p.Color.IsEmpty ? Palette[i] : p.Color };
                var e = new CustomDrawSeriesPointEventArgs(s, p, o, s.PointOptions.Format(s, p));
                customDraw?.Invoke(e);
                using (Brush b = o.FillStyle.Options is PolygonGradientFillOptions gr ? (Brush)new LinearGradientBrush(pie, o.Color, gr.Color2, 45f) : new SolidBrush(o.Color))
                    g.FillPie(b, pie, start, sweep);
                if (s.Label.Visible && sweep > 0)
                {
                    double mid = (start + sweep / 2) * Math.PI / 180, rad = d / 2.0 * (((PieSeriesLabel)s.Label).Position == PieSeriesLabelPosition.Inside ? 0.55 : 0.85);
                    var c = new Point((int)(pie.X + d / 2.0 + rad * Math.Cos(mid)), (int)(pie.Y + d / 2.0 + rad * Math.Sin(mid)));
                    Size ts = TextRenderer.MeasureText(e.LabelText, s.Label.Font ?? font);
                    var lr = new Rectangle(c.X - ts.Width / 2, c.Y - ts.Height / 2, ts.Width, ts.Height);
                    if (!s.Label.BackColor.IsEmpty) using (var b = new SolidBrush(s.Label.BackColor)) g.FillRectangle(b, lr);
                    TextRenderer.DrawText(g, e.LabelText, s.Label.Font ?? font, lr, s.Label.TextColor);
                }
                start += sweep;
            }
        }

        private void DrawXY(Graphics g, Rectangle r, Font font, List<Series> shown, Action<CustomDrawSeriesPointEventArgs> customDraw)
        {
            List<string> args = shown.SelectMany(s => s.Points.Select(p => p.Argument?.ToString() ?? string.Empty)).Distinct().ToList();
            bool stacked = shown.Any(s => s.View is StackedBarSeriesView);
            double max = args.Count == 0 ? 1 : stacked
                ? args.Max(a => shown.Sum(s => s.Points.Where(p => (p.Argument?.ToString() ?? string.Empty) == a).Sum(p => Math.Max(0, p.Value))))
                : shown.SelectMany(s => s.Points).Select(p => p.Value).DefaultIfEmpty(0).Max();
            if (max <= 0) max = 1;
            int left = TextRenderer.MeasureText(max.ToString("G4", CultureInfo.CurrentCulture), font).Width + 4, bottom = font.Height + 4;
            var plot = new Rectangle(r.X + left, r.Y, r.Width - left, r.Height - bottom);
            g.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Gray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            for (int i = 0; i <= 4; i++)
            {
                int y = plot.Bottom - plot.Height * i / 4;
                g.DrawLine(Pens.Gainsboro, plot.Left + 1, y, plot.Right, y);
                TextRenderer.DrawText(g, (max * i / 4).ToString("G4", CultureInfo.CurrentCulture), font, new Rectangle(r.X, y - font.Height / 2, left - 4, font.Height), Color.Black, TextFormatFlags.Right);
            }
            if (args.Count == 0) return;
            float slot = (float)plot.Width / args.Count;
            for (int a = 0; a < args.Count; a++)
                TextRenderer.DrawText(g, args[a], font, new Rectangle((int)(plot.Left + a * slot), plot.Bottom + 2, (int)slot, font.Height), Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            List<Series> bars = shown.Where(s => s.View is BarSeriesView).ToList();
            var stackTop = new double[args.Count];
            foreach (Series s in shown)
            {
                Color c = SeriesColor(s);
                var line = new List<PointF>();
                foreach (SeriesPoint p in s.Points)
                {
                    int a = args.IndexOf(p.Argument?.ToString() ?? string.Empty);
                    float h = (float)(plot.Height * Math.Max(0, p.Value) / max);
                    if (s.View is BarSeriesView bv)
                    {
                        var o = new BarDrawOptions { Color = p.Color.IsEmpty ? c : p.Color };
                        var e = new CustomDrawSeriesPointEventArgs(s, p, o, s.PointOptions.Format(s, p));
                        customDraw?.Invoke(e);
                        float w = slot * (float)bv.BarWidth, x, y;
                        if (stacked) { x = plot.Left + a * slot + (slot - w) / 2; y = plot.Bottom - (float)(plot.Height * stackTop[a] / max) - h; stackTop[a] += Math.Max(0, p.Value); }
                        else { w /= bars.Count; x = plot.Left + a * slot + (slot - w * bars.Count) / 2 + bars.IndexOf(s) * w; y = plot.Bottom - h; }
                        var br = new RectangleF(x, y, Math.Max(1, w), Math.Max(0, h));
                        using (Brush b = o.FillStyle.Options is RectangleGradientFillOptions gr && br.Height > 0 ? (Brush)new LinearGradientBrush(br, o.Color, gr.Color2, 90f) : new SolidBrush(o.Color))
                            g.FillRectangle(b, br);
                    }
                    else line.Add(new PointF(plot.Left + a * slot + slot / 2, plot.Bottom - h));
                }
                if (line.Count > 1) using (var pen = new Pen(c, 2)) g.DrawLines(pen, line.ToArray());
            }
        }
    }
}
