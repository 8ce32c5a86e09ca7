// Part of the DevExpress stand-ins (DevExpress, not served): the chart model and drawing that ChartControl and the
// report chart share. Titles go on top, the legend at its alignment (one not Outside inside the panes); a pie series
// draws as slices, other visible series as side-by-side (or stacked) bars or lines in the panes of an XY diagram, over
// qualitative, numerical or date-time arguments, with axis labels (a value label inside its pane), custom labels and
// constant lines. The last layout is kept for hit tests and for converting between control points and diagram
// coordinates.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    internal class ChartCore
    {
        private Diagram FDiagram;
        private readonly List<Tuple<RectangleF, Series, SeriesPoint>> FPointRects = new List<Tuple<RectangleF, Series, SeriesPoint>>();
        private readonly List<Tuple<Rectangle, ChartTitle>> FTitleRects = new List<Tuple<Rectangle, ChartTitle>>();
        private readonly List<AxisLabelItem> FAxisLabels = new List<AxisLabelItem>();
        private readonly List<PaneLayout> FPanes = new List<PaneLayout>();
        private Rectangle FLegendRect;
        private ScaleType FXScale;
        private List<string> FArgs = new List<string>();
        private double FXMin, FXMax;

        /// <summary>Whether the X axis as last drawn may be scrolled (its diagram or a shown pane enables it), and the
        /// range it may be scrolled over and the range shown, in axis units (a qualitative axis counts arguments 0, 1, ...).</summary>
        internal bool XScrollable { get; private set; }
        internal double XScrollMin { get; private set; }
        internal double XScrollMax { get; private set; }
        internal double XShownMin { get { return FXMin; } }
        internal double XShownMax { get { return FXMax; } }

        public ChartCore(object sender) { Sender = sender; Series = new SeriesCollection { DiagramOf = () => Diagram }; }

        public object Sender { get; private set; }
        public SeriesCollection Series { get; }
        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
        public Legend Legend { get; } = new Legend();
        public PaletteRepository PaletteRepository { get; } = new PaletteRepository();
        public string PaletteName { get; set; }
        public Series SeriesTemplate { get; } = new Series();
        public EmptyChartText EmptyChartText { get; } = new EmptyChartText();
        public RectangleIndents Padding { get; } = new RectangleIndents(0);
        public RectangularBorder BorderOptions { get; } = new RectangularBorder { Visible = false, Color = Color.Gray };

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public event CustomDrawSeriesEventHandler CustomDrawSeries;
        public event CustomDrawAxisLabelEventHandler CustomDrawAxisLabel;
        public event CustomPaintEventHandler CustomPaint;

        /// <summary>The diagram; unless a pie is shown, an XY diagram is made when first asked for.</summary>
        public Diagram Diagram
        {
            get
            {
                if (FDiagram == null && !Series.Any(s => s.View is PieSeriesView)) FDiagram = new XYDiagram { Core = this };
                return FDiagram;
            }
            set { FDiagram = value; if (value != null) value.Core = this; }
        }

        /// <summary>The data's end (max when true) along an axis: the shown points' values on a value axis, their
        /// arguments (without points, the custom labels') on an argument axis; null without data.</summary>
        internal object AutoValue(AxisBase axis, bool max)
        {
            List<SeriesPoint> points = Series.Where(s => s.Visible).SelectMany(s => s.Points).ToList();
            if (axis is AxisYBase)
                return points.Count == 0 ? (object)null : max ? points.Max(p => p.Value) : Math.Min(0, points.Min(p => p.Value));
            List<object> args = points.Select(p => p.ArgumentValue).Where(a => a != null).ToList();
            if (args.Count == 0) args = axis.CustomLabels.Select(c => c.AxisValue).Where(a => a != null).ToList();
            if (args.Count == 0) return null;
            if (!args.All(a => a is string)) args = args.OrderBy(ToNumber).ToList();
            return max ? args[args.Count - 1] : args[0];
        }

        public Series GetSeriesByName(string name) { return Series.FirstOrDefault(s => s.Name == name); }

        private Palette Palette { get { return PaletteRepository[PaletteName] ?? Palette.Default; } }

        private sealed class PaneLayout
        {
            public XYDiagramPaneBase Pane;
            public Rectangle Bounds;
            public AxisYBase AxisY;
            public double Min, Max;
            public bool Log;
            public double LogBase;

            private double T(double v) { return Log ? Math.Log(Math.Max(v, 1e-12), LogBase) : v; }
            public float Y(double v) { double a = T(Min), b = T(Max); return (float)(Bounds.Bottom - (T(v) - a) / (b - a) * Bounds.Height); }

            public double Value(int y)
            {
                double a = T(Min), b = T(Max), t = a + (Bounds.Bottom - y) * (b - a) / Math.Max(1, Bounds.Height);
                return Log ? Math.Pow(LogBase, t) : t;
            }
        }

        // ---- values ----

        /// <summary>A value as a number (date-times as OLE dates); NaN when it is none.</summary>
        internal static double ToNumber(object v)
        {
            if (v == null || v is DBNull) return double.NaN;
            if (v is DateTime d) return d.ToOADate();
            if (v is string s)
            {
                double n;
                DateTime t;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out n) || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out n)) return n;
                return DateTime.TryParse(s, out t) ? t.ToOADate() : double.NaN;
            }
            try { return Convert.ToDouble(v, CultureInfo.InvariantCulture); } catch (InvalidCastException) { return double.NaN; } catch (FormatException) { return double.NaN; }
        }

        /// <summary>Formats by a DevExpress pattern ({A}, {V}, {S} with optional format); null when the pattern is empty.</summary>
        internal static string FormatPattern(string pattern, object argument, double value, string seriesName)
        {
            if (string.IsNullOrEmpty(pattern)) return null;
            // Only {A}, {V} and {S} are understood in this stub. A DevExpress placeholder such as
            // {VP} (the percent value) becomes {1P}, which string.Format rejects, so the raw
            // pattern is shown instead.
            try { return string.Format(CultureInfo.CurrentCulture, pattern.Replace("{A", "{0").Replace("{V", "{1").Replace("{S", "{2"), argument, value, seriesName); }
            catch (FormatException) { return pattern; }
        }

        // ---- drawing ----

        public void Draw(Graphics g, Rectangle bounds, Font font)
        {
            FPointRects.Clear(); FTitleRects.Clear(); FAxisLabels.Clear(); FPanes.Clear(); FLegendRect = Rectangle.Empty; XScrollable = false;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (BorderOptions.Visible)
                using (var pen = new Pen(BorderOptions.Color, BorderOptions.Thickness)) g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            Rectangle r = Padding.Shrink(Rectangle.Inflate(bounds, -4, -4));
            // Every title is stacked at the top of the chart in this stub, with its Alignment used
            // only for horizontal placement. DevExpress docks each title at the side its Dock
            // setting names.
            foreach (ChartTitle t in Titles.Where(t => t.Visible && !string.IsNullOrEmpty(t.Text)))
            {
                Font f = t.Font ?? new Font(font.FontFamily, font.Size + 4, FontStyle.Bold);
                TextFormatFlags flags = (t.Alignment == StringAlignment.Near ? TextFormatFlags.Left : t.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter)
                    | (t.WordWrap ? TextFormatFlags.WordBreak : 0);
                int h = TextRenderer.MeasureText(g, t.Text, f, new Size(r.Width, int.MaxValue), flags).Height;
                var tr = new Rectangle(r.X, r.Y, r.Width, h);
                TextRenderer.DrawText(g, t.Text, f, tr, t.TextColor, flags);
                FTitleRects.Add(Tuple.Create(tr, t));
                r = new Rectangle(r.X, r.Y + h + t.Indent, r.Width, r.Height - h - t.Indent);
            }
            List<Series> shown = Series.Where(s => s.Visible).ToList();
            var looks = shown.ToDictionary(s => s, s =>
            {
                var e = new CustomDrawSeriesEventArgs(s, SeriesColor(s), s.LegendText ?? s.Name);
                CustomDrawSeries?.Invoke(Sender, e);
                return e;
            });
            // Only the first shown pie series is drawn in this stub, and once a pie is present no
            // XY series are drawn. DevExpress gives each pie series a pie of its own.
            Series pie = shown.FirstOrDefault(s => s.View is PieSeriesView);
            var legend = pie != null ? pie.Points.Select((p, i) => Tuple.Create(p.Argument, Palette[i], Legend.TextColor)).ToList()
                : shown.Where(s => s.ShowInLegend).Select(s => Tuple.Create(looks[s].LegendText, looks[s].LegendDrawOptions.Color, looks[s].LegendTextColor)).ToList();
            if (pie == null && Diagram is XYDiagram xy)
                foreach (ConstantLine c in Axes(xy).SelectMany(a => a.ConstantLines).Where(c => c.Visible && c.ShowInLegend))
                    legend.Add(Tuple.Create(c.LegendText ?? c.Name, c.Color, Legend.TextColor));
            Rectangle legendBox = Rectangle.Empty;
            if (Legend.Visible && legend.Count > 0) r = PlaceLegend(g, r, font, legend, out legendBox);
            if (r.Width < 10 || r.Height < 10) return;
            // A chart with no points shows its empty text (if any) and no diagram: nothing to hit or point at.
            if (!shown.Any(s => s.Points.Count > 0))
            {
                if (!string.IsNullOrEmpty(EmptyChartText.Text))
                    TextRenderer.DrawText(g, EmptyChartText.Text, font, r, Color.Gray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
            else if (pie != null) DrawPie(g, r, font, pie);
            else
            {
                var diagram = (XYDiagram)(Diagram as XYDiagram ?? new XYDiagram());
                diagram.Core = this;
                DrawXY(g, diagram.Margins.Shrink(r), font, shown, diagram, looks);
            }
            // A legend at the diagram's side (no Outside alignment) stands inside the panes, clear of the axes and their labels.
            LegendAlignmentHorizontal lh = Legend.AlignmentHorizontal;
            LegendAlignmentVertical lv = Legend.AlignmentVertical;
            if (!legendBox.IsEmpty && FPanes.Count > 0 && lh != LegendAlignmentHorizontal.LeftOutside && lh != LegendAlignmentHorizontal.RightOutside
                && lv != LegendAlignmentVertical.TopOutside && lv != LegendAlignmentVertical.BottomOutside)
                PlaceLegend(g, Rectangle.Inflate(Rectangle.Union(FPanes[0].Bounds, FPanes[FPanes.Count - 1].Bounds), -2, -2), font, legend, out legendBox);
            if (!legendBox.IsEmpty) DrawLegend(g, legendBox, font, legend);
            CustomPaint?.Invoke(Sender, new CustomPaintEventArgs(g, bounds));
        }

        private Color SeriesColor(Series s) { return !s.View.Color.IsEmpty ? s.View.Color : Palette[Series.IndexOf(s)]; }

        private static IEnumerable<AxisBase> Axes(XYDiagram d)
        {
            return new AxisBase[] { d.AxisX, d.AxisY }.Concat(d.SecondaryAxesX).Concat(d.SecondaryAxesY);
        }

        private Rectangle PlaceLegend(Graphics g, Rectangle r, Font font, List<Tuple<string, Color, Color>> items, out Rectangle box)
        {
            Font lf = Legend.Font ?? font;
            int marker = Math.Max(8, Math.Min(Legend.MarkerSize.Width, 20)), itemH = Math.Max(lf.Height, Legend.MarkerSize.Height) + 4;
            bool row = Legend.Direction == LegendDirection.LeftToRight || Legend.Direction == LegendDirection.RightToLeft;
            int[] widths = items.Select(i => TextRenderer.MeasureText(g, i.Item1 ?? string.Empty, lf).Width + marker + 8).ToArray();
            Size size = row ? new Size(widths.Sum(), itemH) : new Size(widths.Max(), itemH * items.Count);
            size = new Size(Math.Min(size.Width + Legend.Margins.Left + Legend.Margins.Right, r.Width), Math.Min(size.Height + Legend.Margins.Top + Legend.Margins.Bottom, r.Height));
            LegendAlignmentHorizontal h = Legend.AlignmentHorizontal;
            LegendAlignmentVertical v = Legend.AlignmentVertical;
            int x = h == LegendAlignmentHorizontal.Left || h == LegendAlignmentHorizontal.LeftOutside ? r.Left
                : h == LegendAlignmentHorizontal.Center ? r.Left + (r.Width - size.Width) / 2 : r.Right - size.Width;
            int y = v == LegendAlignmentVertical.Top || v == LegendAlignmentVertical.TopOutside ? r.Top
                : v == LegendAlignmentVertical.Center ? r.Top + (r.Height - size.Height) / 2 : r.Bottom - size.Height;
            box = new Rectangle(new Point(x, y), size);
            if (h == LegendAlignmentHorizontal.RightOutside) r.Width -= size.Width + 4;
            else if (h == LegendAlignmentHorizontal.LeftOutside) { r.X += size.Width + 4; r.Width -= size.Width + 4; }
            else if (v == LegendAlignmentVertical.TopOutside) { r.Y += size.Height + 4; r.Height -= size.Height + 4; }
            else if (v == LegendAlignmentVertical.BottomOutside) r.Height -= size.Height + 4;
            return r;
        }

        private void DrawLegend(Graphics g, Rectangle box, Font font, List<Tuple<string, Color, Color>> items)
        {
            Font lf = Legend.Font ?? font;
            if (!Legend.BackColor.IsEmpty) using (var b = new SolidBrush(Legend.BackColor)) g.FillRectangle(b, box);
            FLegendRect = box;
            int marker = Math.Max(8, Math.Min(Legend.MarkerSize.Width, 20)), itemH = Math.Max(lf.Height, Legend.MarkerSize.Height) + 4;
            bool row = Legend.Direction == LegendDirection.LeftToRight || Legend.Direction == LegendDirection.RightToLeft;
            bool reverse = Legend.Direction == LegendDirection.BottomToTop || Legend.Direction == LegendDirection.RightToLeft;
            int x = box.X + Legend.Margins.Left, y = box.Y + Legend.Margins.Top;
            foreach (Tuple<string, Color, Color> i in reverse ? Enumerable.Reverse(items) : items.AsEnumerable())
            {
                using (var b = new SolidBrush(i.Item2)) g.FillRectangle(b, x, y + (itemH - 10) / 2, marker, 10);
                TextRenderer.DrawText(g, i.Item1 ?? string.Empty, lf, new Point(x + marker + 4, y + (itemH - lf.Height) / 2), i.Item3);
                if (row) x += TextRenderer.MeasureText(g, i.Item1 ?? string.Empty, lf).Width + marker + 8; else y += itemH;
            }
        }

        private void DrawPie(Graphics g, Rectangle r, Font font, Series s)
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
                CustomDrawSeriesPoint?.Invoke(Sender, e);
                using (Brush b = o.FillStyle.Options is PolygonGradientFillOptions gr ? (Brush)new LinearGradientBrush(pie, o.Color, gr.Color2, 45f) : new SolidBrush(o.Color))
                    g.FillPie(b, pie, start, sweep);
                if (s.Label.Visible && s.LabelsVisibility != DefaultBoolean.False && sweep > 0)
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

        // ---- XY diagram ----

        /// <summary>Each DateTimeMeasureUnit in days (OLE date units).</summary>
        private static readonly double[] UnitDays = { 1 / 86400000.0, 1 / 86400.0, 1 / 1440.0, 1 / 24.0, 1, 7, 30, 91, 365 };

        private static XYDiagramSeriesViewBase XYView(Series s) { return s.View as XYDiagramSeriesViewBase; }

        private static AxisYBase AxisYOf(XYDiagram d, Series s)
        {
            XYDiagramSeriesViewBase v = XYView(s);
            return v?.AxisY ?? (AxisYBase)d.SecondaryAxesY.FirstOrDefault(a => a.Name == v?.AxisYName) ?? d.AxisY;
        }

        private double X(object argument)
        {
            if (FXScale == ScaleType.Qualitative) return FArgs.IndexOf(argument as string ?? Convert.ToString(argument, CultureInfo.CurrentCulture));
            return ToNumber(argument);
        }

        private float PixelX(double x, Rectangle plot) { return (float)(plot.Left + (x - FXMin) / (FXMax - FXMin) * plot.Width); }

        private AxisLabelItem Label(AxisBase axis, object value, string text, Font font)
        {
            var item = new AxisLabelItem(axis, value, text, axis.Label.TextColor, axis.Label.Font ?? font);
            CustomDrawAxisLabel?.Invoke(Sender, new CustomDrawAxisLabelEventArgs(item));
            FAxisLabels.Add(item);
            return item;
        }

        private string ArgumentText(AxisXBase axis, object value)
        {
            string s = FormatPattern(axis.Label.TextPattern, value, ToNumber(value), null);
            if (s != null) return s;
            if (!(value is DateTime d)) return value is double n ? n.ToString("G6", CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
            switch (axis.DateTimeScaleOptions.GridAlignment)
            {
                case DateTimeGridAlignment.Millisecond: case DateTimeGridAlignment.Second: return d.ToString("T", CultureInfo.CurrentCulture);
                case DateTimeGridAlignment.Minute: case DateTimeGridAlignment.Hour: return d.ToString("t", CultureInfo.CurrentCulture);
                case DateTimeGridAlignment.Month: case DateTimeGridAlignment.Quarter: return d.ToString("MMM yyyy", CultureInfo.CurrentCulture);
                case DateTimeGridAlignment.Year: return d.ToString("yyyy", CultureInfo.CurrentCulture);
                default: return d.ToString("d", CultureInfo.CurrentCulture);
            }
        }

        private static void DrawText(Graphics g, AxisLabelItem item, Rectangle r, TextFormatFlags flags, int angle)
        {
            item.Bounds = r;
            if (angle == 0) { TextRenderer.DrawText(g, item.Text, item.Font, r, item.TextColor, flags | TextFormatFlags.NoPadding); return; }
            GraphicsState st = g.Save();
            g.TranslateTransform(r.X + r.Width / 2f, r.Y);
            g.RotateTransform(angle);
            using (var b = new SolidBrush(item.TextColor))
                g.DrawString(item.Text, item.Font, b, 0, 0, new StringFormat { Alignment = angle < 0 ? StringAlignment.Far : StringAlignment.Near });
            g.Restore(st);
        }

        /// <summary>Whether the X axis scrolls: a shown pane enables it, or leaves it to the diagram, which does.</summary>
        private static bool ScrollsX(XYDiagram d)
        {
            return new XYDiagramPaneBase[] { d.DefaultPane }.Concat(d.Panes).Where(p => p.Visible)
                .Any(p => p.EnableAxisXScrolling == DefaultBoolean.True || (p.EnableAxisXScrolling == DefaultBoolean.Default && d.EnableAxisXScrolling));
        }

        /// <summary>Scrolls the X axis: the shown range, as wide as before, starts at min (kept inside the scrolling range).</summary>
        internal void ScrollXTo(double min)
        {
            var d = FDiagram as XYDiagram;
            if (d == null || !XScrollable) return;
            double w = FXMax - FXMin;
            min = Math.Max(XScrollMin, Math.Min(min, XScrollMax - w));
            if (FXScale == ScaleType.Qualitative) d.AxisX.Range.SetInternalMinMaxValues(min, min + w);
            else if (FXScale == ScaleType.DateTime) (d.AxisX.FixedRange ?? d.AxisX.Range).SetMinMaxValues(DateTime.FromOADate(min), DateTime.FromOADate(min + w));
            else (d.AxisX.FixedRange ?? d.AxisX.Range).SetMinMaxValues(min, min + w);
        }

        private void DrawXY(Graphics g, Rectangle r, Font font, List<Series> shown, XYDiagram d, Dictionary<Series, CustomDrawSeriesEventArgs> looks)
        {
            // arguments
            List<SeriesPoint> all = shown.SelectMany(s => s.Points).ToList();
            ScaleType scale = shown.Select(s => s.ArgumentScaleType).FirstOrDefault();
            if (scale == ScaleType.Auto)
                scale = all.Count > 0 && all.All(p => p.ArgumentValue is DateTime) ? ScaleType.DateTime
                    : all.Count > 0 && all.All(p => p.ArgumentValue != null && !(p.ArgumentValue is string)) ? ScaleType.Numerical : ScaleType.Qualitative;
            FXScale = scale;
            FArgs = all.Select(p => p.Argument).Distinct().ToList();
            RangeBase xr = d.AxisX.FixedRange;
            List<double> xs = all.Select(p => ToNumber(p.ArgumentValue)).Where(x => !double.IsNaN(x)).Distinct().OrderBy(x => x).ToList();
            double dataMin, dataMax, unit = 1;
            if (scale == ScaleType.Qualitative)
            {
                bool fixedRange = !double.IsNaN(d.AxisX.Range.InternalMin) && !d.AxisX.Range.Auto;
                dataMin = -0.5;
                dataMax = FArgs.Count - 0.5;
                FXMin = fixedRange ? d.AxisX.Range.InternalMin : dataMin;
                FXMax = fixedRange ? d.AxisX.Range.InternalMax : dataMax;
            }
            else
            {
                double step = xs.Count > 1 ? xs.Zip(xs.Skip(1), (a, b) => b - a).Min() : 1;
                dataMin = xs.DefaultIfEmpty(0).First() - step / 2;
                dataMax = xs.DefaultIfEmpty(1).Last() + step / 2;
                FXMin = xr != null && !double.IsNaN(xr.NumericMin) ? xr.NumericMin : dataMin;
                FXMax = xr != null && !double.IsNaN(xr.NumericMax) ? xr.NumericMax : dataMax;
                // A bar's width is in the axis's unit: a date-time axis's measure unit, else the step between points.
                unit = scale == ScaleType.DateTime ? UnitDays[(int)d.AxisX.DateTimeScaleOptions.MeasureUnit] : step;
            }
            if (FXMax <= FXMin) FXMax = FXMin + 1;
            double slotCount = (FXMax - FXMin) / unit;
            // Scrolling: the shown range moves over the axis's scrolling range (while that is not set, the data's).
            ScrollingRange sr = d.AxisX.Range.ScrollingRange;
            XScrollable = ScrollsX(d);
            XScrollMin = Math.Min(FXMin, scale != ScaleType.Qualitative && !double.IsNaN(sr.NumericMin) ? sr.NumericMin : dataMin);
            XScrollMax = Math.Max(FXMax, scale != ScaleType.Qualitative && !double.IsNaN(sr.NumericMax) ? sr.NumericMax : dataMax);

            // panes and their value ranges
            var panes = new List<XYDiagramPaneBase> { d.DefaultPane };
            panes.AddRange(d.Panes);
            panes = panes.Where(p => p.Visible).ToList();
            if (panes.Count == 0) return;
            var layouts = panes.Select(p =>
            {
                List<Series> ps = shown.Where(s => (XYView(s)?.Pane ?? d.DefaultPane) == p).ToList();
                AxisYBase axis = ps.Select(s => AxisYOf(d, s)).FirstOrDefault() ?? d.AxisY;
                List<double> values = ps.Where(s => !(s.View is StackedBarSeriesView)).SelectMany(s => s.Points.Select(pt => pt.Value))
                    .Concat(ps.Where(s => s.View is StackedBarSeriesView).SelectMany(s => s.Points).GroupBy(pt => pt.Argument).Select(gp => gp.Sum(pt => Math.Max(0, pt.Value)))).ToList();
                RangeBase yr = axis.FixedRange;
                double min = yr != null && !double.IsNaN(yr.NumericMin) ? yr.NumericMin : Math.Min(0, values.DefaultIfEmpty(0).Min());
                double max = yr != null && !double.IsNaN(yr.NumericMax) ? yr.NumericMax : values.DefaultIfEmpty(1).Max();
                bool log = axis.Logarithmic && axis.LogarithmicBase > 1;
                if (log) { min = Math.Max(min, values.Where(v => v > 0).DefaultIfEmpty(1).Min()); if (min <= 0) min = 1; }
                if (max <= min) max = min + 1;
                return new PaneLayout { Pane = p, AxisY = axis, Min = min, Max = max, Log = log, LogBase = axis.LogarithmicBase };
            }).ToList();

            // value labels (asked for before measuring, handlers may change them)
            var yLabels = layouts.ToDictionary(l => l, l => Enumerable.Range(0, 5).Select(i =>
            {
                // The value range is always split into four equal steps, giving five labels at
                // unrounded values. For example, a range of 0 to 7 gives labels at 0, 1.75, 3.5,
                // 5.25 and 7. DevExpress instead picks a grid spacing of round numbers.
                double v = l.Log ? Math.Pow(l.LogBase, Math.Log(l.Min, l.LogBase) + (Math.Log(l.Max, l.LogBase) - Math.Log(l.Min, l.LogBase)) * i / 4) : l.Min + (l.Max - l.Min) * i / 4;
                return Tuple.Create(v, l.AxisY.Visible && l.AxisY.Label.Visible ? Label(l.AxisY, v, FormatPattern(l.AxisY.Label.TextPattern, null, v, null) ?? v.ToString("G4", CultureInfo.CurrentCulture), font) : null);
            }).ToList());
            int left = yLabels.Values.SelectMany(v => v).Where(t => t.Item2 != null).Select(t => TextRenderer.MeasureText(g, t.Item2.Text, t.Item2.Font).Width).DefaultIfEmpty(0).Max() + 6;
            if (layouts.Any(l => l.AxisY.Title.Visible && !string.IsNullOrEmpty(l.AxisY.Title.Text))) left += font.Height + 4;
            int bottom = d.AxisX.Visible && d.AxisX.Label.Visible ? (d.AxisX.Label.Font ?? font).Height + 4 : 0;
            if (d.AxisX.Label.Angle != 0) bottom += (d.AxisX.Label.Font ?? font).Height * 2;
            if (d.AxisX.Title.Visible && !string.IsNullOrEmpty(d.AxisX.Title.Text)) bottom += (d.AxisX.Title.Font ?? font).Height + 4;
            int paneH = (r.Height - bottom - d.PaneDistance * (layouts.Count - 1)) / layouts.Count;
            if (paneH < 10) return;
            for (int i = 0; i < layouts.Count; i++)
                layouts[i].Bounds = new Rectangle(r.Left + left, r.Top + i * (paneH + d.PaneDistance), r.Width - left - 4, paneH);
            FPanes.AddRange(layouts);
            Rectangle xPlot = layouts[0].Bounds;
            float slot = (float)(xPlot.Width / Math.Max(1, slotCount));

            // panes, grid, value axes
            var drawnY = new List<Rectangle>();
            foreach (PaneLayout l in layouts)
            {
                Rectangle p = l.Bounds;
                if (!l.Pane.BackColor.IsEmpty) using (var b = new SolidBrush(l.Pane.BackColor)) g.FillRectangle(b, p);
                foreach (Tuple<double, AxisLabelItem> t in Enumerable.Reverse(yLabels[l]))
                {
                    float y = l.Y(t.Item1);
                    if (l.AxisY.GridLines.Visible) using (var pen = new Pen(l.AxisY.GridLines.Color)) g.DrawLine(pen, p.Left + 1, y, p.Right, y);
                    // A value label stays inside its pane (where two panes meet, their labels are not printed on each other);
                    // from the pane's top down, one that would overlap a label drawn is left out.
                    if (t.Item2 == null) continue;
                    var lr = new Rectangle(r.Left, Math.Max(p.Top, Math.Min((int)y - t.Item2.Font.Height / 2, p.Bottom - t.Item2.Font.Height)), left - 6, t.Item2.Font.Height);
                    if (drawnY.Any(k => k.IntersectsWith(lr))) continue;
                    DrawText(g, t.Item2, lr, TextFormatFlags.Right, 0);
                    drawnY.Add(lr);
                }
                AxisTitle yt = l.AxisY.Title;
                if (yt.Visible && !string.IsNullOrEmpty(yt.Text))
                {
                    GraphicsState st = g.Save();
                    g.TranslateTransform(r.Left, p.Top + p.Height / 2f);
                    g.RotateTransform(-90);
                    using (var b = new SolidBrush(yt.TextColor)) g.DrawString(yt.Text, yt.Font ?? font, b, 0, 0, new StringFormat { Alignment = StringAlignment.Center });
                    g.Restore(st);
                }
                using (var pen = new Pen(l.AxisY.Color)) if (l.AxisY.Visible) g.DrawLine(pen, p.Left, p.Top, p.Left, p.Bottom);
                using (var pen = new Pen(d.AxisX.Color)) if (d.AxisX.Visible) g.DrawLine(pen, p.Left, p.Bottom, p.Right, p.Bottom);
                if (!l.Pane.BorderColor.IsEmpty) using (var pen = new Pen(l.Pane.BorderColor)) g.DrawRectangle(pen, p);
            }
            DrawConstantLines(g, font, d, layouts, true);

            // argument labels under the last pane
            Rectangle last = layouts[layouts.Count - 1].Bounds;
            if (d.AxisX.Visible && d.AxisX.Label.Visible)
            {
                var marks = d.AxisX.CustomLabels.Count > 0
                    ? d.AxisX.CustomLabels.Where(c => c.Visible).Select(c => Tuple.Create(c.AxisValue, c.Name)).ToList()
                    : scale == ScaleType.Qualitative ? FArgs.Select(a => Tuple.Create((object)a, (string)null)).ToList()
                    : (xs.Count > 0 && xs.Count <= 12 ? xs : Enumerable.Range(0, 6).Select(i => FXMin + (FXMax - FXMin) * i / 5)).Select(x => Tuple.Create(scale == ScaleType.DateTime ? (object)DateTime.FromOADate(x) : x, (string)null)).ToList();
                Font lf = d.AxisX.Label.Font ?? font;
                float lastRight = float.MinValue;
                foreach (Tuple<object, string> m in marks)
                {
                    double x = X(m.Item1);
                    if (double.IsNaN(x) || x < FXMin || x > FXMax) continue;
                    AxisLabelItem item = Label(d.AxisX, m.Item1, m.Item2 ?? ArgumentText(d.AxisX, m.Item1), lf);
                    int w = TextRenderer.MeasureText(g, item.Text, item.Font).Width;
                    float px = PixelX(x, xPlot);
                    if (d.AxisX.Label.Angle == 0 && px - w / 2f < lastRight && d.AxisX.Label.ResolveOverlappingOptions.AllowHide) continue;
                    DrawText(g, item, new Rectangle((int)(px - w / 2f), last.Bottom + 2, w, item.Font.Height), TextFormatFlags.HorizontalCenter, d.AxisX.Label.Angle);
                    lastRight = px + w / 2f + 4;
                }
            }
            AxisTitle xt = d.AxisX.Title;
            if (xt.Visible && !string.IsNullOrEmpty(xt.Text))
            {
                Font tf = xt.Font ?? font;
                TextFormatFlags a = xt.Alignment == StringAlignment.Near ? TextFormatFlags.Left : xt.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter;
                TextRenderer.DrawText(g, xt.Text, tf, new Rectangle(last.Left, r.Bottom - tf.Height, last.Width, tf.Height), xt.TextColor, a);
            }

            // series; their value labels are drawn after all bars, so that no bar covers one
            var labels = new List<Action>();
            foreach (PaneLayout l in layouts)
            {
                List<Series> ps = shown.Where(s => (XYView(s)?.Pane ?? d.DefaultPane) == l.Pane).ToList();
                List<Series> bars = ps.Where(s => s.View is BarSeriesView && !(s.View is StackedBarSeriesView)).ToList();
                var stackTop = new Dictionary<string, double>();
                foreach (Series s in ps)
                {
                    Color c = looks[s].SeriesDrawOptions.Color;
                    var line = new List<PointF>();
                    foreach (SeriesPoint p in s.Points)
                    {
                        double ax = X(p.ArgumentValue ?? p.Argument);
                        if (double.IsNaN(ax)) continue;
                        float cx = PixelX(ax, l.Bounds), y0 = l.Y(l.Log ? l.Min : Math.Max(l.Min, 0)), yv = l.Y(p.Value);
                        float reach = slot * (float)Math.Max(1, (s.View as BarSeriesView)?.BarWidth ?? 1);
                        if (cx + reach < l.Bounds.Left || cx - reach > l.Bounds.Right) continue;   // scrolled out of view
                        RectangleF hit;
                        string text = FormatPattern(s.Label.TextPattern, p.Argument, p.Value, s.Name) ?? s.PointOptions.Format(s, p);
                        if (s.View is BarSeriesView bv)
                        {
                            // CustomDrawSeriesPoint is raised here only for bar points and pie
                            // slices, while DevExpress raises it for the points of every series
                            // view.
                            var o = new BarDrawOptions { Color = p.Color.IsEmpty ? c : p.Color };
                            var e = new CustomDrawSeriesPointEventArgs(s, p, o, text);
                            CustomDrawSeriesPoint?.Invoke(Sender, e);
                            text = e.LabelText;
                            float w = slot * (float)bv.BarWidth, x;
                            if (bv is StackedBarSeriesView)
                            {
                                double below;
                                stackTop.TryGetValue(p.Argument, out below);
                                y0 = l.Y(Math.Max(l.Min, below));
                                // A negative value in a stacked bar counts as zero in this stub.
                                // DevExpress stacks negative values downward from zero.
                                yv = l.Y(below + Math.Max(0, p.Value));
                                stackTop[p.Argument] = below + Math.Max(0, p.Value);
                                x = cx - w / 2;
                            }
                            else { w /= Math.Max(1, bars.Count); x = cx - w * bars.Count / 2 + bars.IndexOf(s) * w; }
                            hit = new RectangleF(x, Math.Min(y0, yv), Math.Max(1, w), Math.Abs(y0 - yv));
                            hit.Intersect(l.Bounds);
                            using (Brush b = o.FillStyle.Options is RectangleGradientFillOptions gr && hit.Height > 0 ? (Brush)new LinearGradientBrush(hit, o.Color, gr.Color2, 90f) : new SolidBrush(o.Color))
                                g.FillRectangle(b, hit);
                            if (bv.Border.Visible) using (var pen = new Pen(bv.Border.Color.IsEmpty ? Color.Black : bv.Border.Color, bv.Border.Thickness)) g.DrawRectangle(pen, hit.X, hit.Y, hit.Width, hit.Height);
                        }
                        else
                        {
                            // Every view that is not a bar draws as a 2-pixel polyline through its
                            // points, sorted by x and with no markers. In DevExpress each view
                            // type draws in its own way; a point view, for example, draws
                            // unconnected markers.
                            line.Add(new PointF(cx, yv));
                            hit = new RectangleF(cx - 4, yv - 4, 8, 8);
                        }
                        var own = Tuple.Create(hit, s, p);
                        FPointRects.Add(own);
                        bool zero = p.Value == 0 && !(s.Label is BarSeriesLabel bl && bl.ShowForZeroValues);
                        if (s.LabelsVisibility == DefaultBoolean.True && s.Label.Visible && !zero && !string.IsNullOrEmpty(text))
                        {
                            Font lf = s.Label.Font ?? font;
                            Size ts = TextRenderer.MeasureText(g, text, lf);
                            Color back = s.Label.BackColor, fore = s.Label.TextColor;
                            labels.Add(() =>
                            {
                                // Above a positive value's end, below a negative one's; where the pane has no room there or
                                // another bar is in the way, beside the end: rightwards past the bars in the way, else
                                // leftwards, else on its own bar.
                                Rectangle pb = l.Bounds;
                                Func<Rectangle, List<RectangleF>> inWay = k => FPointRects.Where(t => t != own && t.Item2.View is BarSeriesView && t.Item1.IntersectsWith(k)).Select(t => t.Item1).ToList();
                                int mid = (int)(hit.X + hit.Width / 2 - ts.Width / 2f);
                                var lr = new Rectangle(mid, p.Value < 0 ? (int)hit.Bottom + 1 : (int)hit.Y - ts.Height - 1, ts.Width, ts.Height);
                                if (lr.Top < pb.Top || lr.Bottom > pb.Bottom || inWay(lr).Count > 0)
                                {
                                    int y = Math.Max(pb.Top, Math.Min(p.Value < 0 ? Math.Min((int)hit.Bottom, pb.Bottom) - ts.Height : Math.Max((int)hit.Y, pb.Top), pb.Bottom - ts.Height));
                                    lr = new Rectangle(mid, y, ts.Width, ts.Height);
                                    bool found = false;
                                    for (int dir = 1; dir >= -1 && !found; dir -= 2)
                                        for (var k = new Rectangle(dir > 0 ? (int)hit.Right + 2 : (int)hit.X - 2 - ts.Width, y, ts.Width, ts.Height); !found && k.Left >= pb.Left && k.Right <= pb.Right; )
                                        {
                                            List<RectangleF> ob = inWay(k);
                                            if (ob.Count == 0) { lr = k; found = true; }
                                            else k.X = dir > 0 ? (int)Math.Ceiling(ob.Max(q => q.Right)) + 2 : (int)ob.Min(q => q.Left) - 2 - k.Width;
                                        }
                                }
                                if (!back.IsEmpty) using (var b = new SolidBrush(back)) g.FillRectangle(b, lr);
                                TextRenderer.DrawText(g, text, lf, lr, fore);
                            });
                        }
                    }
                    if (line.Count > 1) using (var pen = new Pen(c, 2)) g.DrawLines(pen, line.OrderBy(pt => pt.X).ToArray());
                }
            }
            DrawConstantLines(g, font, d, layouts, false);
            labels.ForEach(a => a());
        }

        private void DrawConstantLines(Graphics g, Font font, XYDiagram d, List<PaneLayout> layouts, bool behind)
        {
            foreach (AxisXBase ax in new AxisXBase[] { d.AxisX }.Concat(d.SecondaryAxesX))
                foreach (ConstantLine c in ax.ConstantLines.Where(c => c.Visible && c.ShowBehind == behind))
                {
                    double x = X(c.AxisValue);
                    if (double.IsNaN(x) || x < FXMin || x > FXMax) continue;
                    float px = PixelX(x, layouts[0].Bounds);
                    using (var pen = new Pen(c.Color, 2)) g.DrawLine(pen, px, layouts[0].Bounds.Top, px, layouts[layouts.Count - 1].Bounds.Bottom);
                    if (c.Title.Visible) TextRenderer.DrawText(g, string.IsNullOrEmpty(c.Title.Text) ? c.Name : c.Title.Text, c.Title.Font ?? font, new Point((int)px + 3, layouts[0].Bounds.Top), c.Color);
                }
            foreach (PaneLayout l in layouts)
                foreach (ConstantLine c in l.AxisY.ConstantLines.Where(c => c.Visible && c.ShowBehind == behind))
                {
                    double v = ToNumber(c.AxisValue);
                    if (double.IsNaN(v) || v < l.Min || v > l.Max) continue;
                    float y = l.Y(v);
                    using (var pen = new Pen(c.Color, 2)) g.DrawLine(pen, l.Bounds.Left, y, l.Bounds.Right, y);
                    if (c.Title.Visible) TextRenderer.DrawText(g, string.IsNullOrEmpty(c.Title.Text) ? c.Name : c.Title.Text, c.Title.Font ?? font, new Point(l.Bounds.Right - 60, (int)y - font.Height - 1), c.Color);
                }
        }

        // ---- hit tests and coordinates ----

        public ChartHitInfo HitTest(Point p)
        {
            var hi = new ChartHitInfo();
            Tuple<RectangleF, Series, SeriesPoint> pt = FPointRects.LastOrDefault(t => RectangleF.Inflate(t.Item1, 1, 1).Contains(p));
            if (pt != null) { hi.Series = pt.Item2; hi.SeriesPoint = pt.Item3; }
            AxisLabelItem label = FAxisLabels.FirstOrDefault(a => a.Bounds.Contains(p));
            if (label != null) { hi.Axis = label.Axis; hi.AxisLabelItem = label; }
            hi.ChartTitle = FTitleRects.FirstOrDefault(t => t.Item1.Contains(p))?.Item2;
            hi.InLegend = FLegendRect.Contains(p);
            if (FPanes.Any(l => l.Bounds.Contains(p))) hi.Diagram = FDiagram;
            return hi;
        }

        public DiagramCoordinates PointToDiagram(Point p)
        {
            PaneLayout l = FPanes.FirstOrDefault(pl => pl.Bounds.Contains(p));
            if (l == null) return new DiagramCoordinates();
            double x = FXMin + (p.X - l.Bounds.Left) * (FXMax - FXMin) / Math.Max(1, l.Bounds.Width);
            object arg = FXScale == ScaleType.Qualitative ? (FArgs.Count == 0 ? null : FArgs[Math.Max(0, Math.Min(FArgs.Count - 1, (int)Math.Round(x)))])
                : FXScale == ScaleType.DateTime ? (object)DateTime.FromOADate(x) : x;
            return new DiagramCoordinates(FXScale, arg, x, l.Value(p.Y));
        }

        public Point DiagramToPoint(object argument, double value)
        {
            if (FPanes.Count == 0) return Point.Empty;
            PaneLayout l = FPanes[0];
            double x = X(argument);
            return new Point(double.IsNaN(x) ? l.Bounds.Left : (int)PixelX(x, l.Bounds), (int)l.Y(value));
        }
    }
}
