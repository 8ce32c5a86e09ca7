// Stand-in for DevExpress.XtraEditors.ViewInfo.RichTextEditViewInfo (DevExpress, not served): the layout of a rich
// text cell: EditValue (RTF or plain text) read into runs of bold/italic/underlined/coloured/sized text, which the
// viewer lays out word by word at a width (the height it needs) and RichTextEditPainter draws inside Bounds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class RichTextEditViewInfo
    {
        private object FEditValue;
        private List<Run> FRuns;

        public RichTextEditViewInfo(RepositoryItem item) { Item = item; }

        public RepositoryItem Item { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Rectangle Bounds { get; private set; }
        public object EditValue { get { return FEditValue; } set { FEditValue = value; FRuns = null; } }

        public Viewer GetViewer() { return new Viewer(this); }

        public void CalcViewInfo(Graphics g, MouseButtons buttons, Point mousePosition, Rectangle bounds) { Bounds = bounds; }

        /// <summary>Draws the text laid out at the width of Bounds, clipped to Bounds.</summary>
        internal void Draw(GraphicsCache cache)
        {
            Region clip = cache.Graphics.Clip;
            cache.Graphics.SetClip(Bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
            foreach (Piece p in Layout(cache.Graphics, Bounds.Width))
                using (Font f = new Font(p.Run.Family, p.Run.Size, p.Run.Style))
                    TextRenderer.DrawText(cache.Graphics, p.Run.Text, f, new Point(Bounds.X + p.X, Bounds.Y + p.Y),
                        p.Run.Color.IsEmpty ? (Appearance.ForeColor.IsEmpty ? SystemColors.WindowText : Appearance.ForeColor) : p.Run.Color, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
            cache.Graphics.Clip = clip;
        }

        /// <summary>Places each word (a run piece) left to right, starting a line where the next does not fit or at a line break.</summary>
        internal List<Piece> Layout(Graphics g, int width, out int height)
        {
            var result = new List<Piece>();
            int x = 0, y = 0, line = 0;
            Font baseFont = Appearance.Font ?? Control.DefaultFont;
            foreach (Run r in Runs(baseFont))
            {
                using (var f = new Font(r.Family, r.Size, r.Style))
                {
                    line = Math.Max(line, f.Height);
                    if (r.Text == "\n") { y += line; x = 0; line = f.Height; continue; }
                    foreach (string word in SplitWords(r.Text))
                    {
                        int w = TextRenderer.MeasureText(g, word, f, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix).Width;
                        if (x > 0 && x + w > width && word.Trim().Length > 0) { y += line; x = 0; line = f.Height; }
                        result.Add(new Piece { Run = r.With(word), X = x, Y = y });
                        x += w;
                    }
                }
            }
            height = x == 0 && result.Count == 0 ? 0 : y + line;
            return result;
        }

        private List<Piece> Layout(Graphics g, int width) { int h; return Layout(g, width, out h); }

        private static IEnumerable<string> SplitWords(string text)
        {
            int start = 0;
            for (int i = 1; i <= text.Length; i++)
                if (i == text.Length || (text[i] != ' ' && text[i - 1] == ' ')) { yield return text.Substring(start, i - start); start = i; }
        }

        private List<Run> Runs(Font baseFont)
        {
            if (FRuns != null) return FRuns;
            string s = FEditValue as string ?? Convert.ToString(FEditValue, CultureInfo.CurrentCulture) ?? string.Empty;
            var plain = new Run { Family = baseFont.FontFamily, Size = baseFont.Size, Style = baseFont.Style, Color = Color.Empty };
            FRuns = new List<Run>();
            if (!s.StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                string[] lines = s.Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < lines.Length; i++) { if (i > 0) FRuns.Add(plain.With("\n")); FRuns.Add(plain.With(lines[i])); }
                return FRuns;
            }
            ReadRtf(s, plain);
            return FRuns;
        }

        /// <summary>Reads the text of RTF with its character formatting; font, colour and other tables and ignorable groups are skipped.</summary>
        private void ReadRtf(string s, Run plain)
        {
            var colors = new List<Color>();
            var stack = new Stack<Run>();
            var skip = new Stack<bool>();
            Run cur = plain.With(string.Empty);
            bool skipping = false, inColorTable = false;
            int r = 0, gr = 0, b = 0, uc = 1;
            var text = new StringBuilder();
            Action flush = () => { if (text.Length > 0) { FRuns.Add(cur.With(text.ToString())); text.Clear(); } };
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '{') { flush(); stack.Push(cur); skip.Push(skipping); continue; }
                if (c == '}') { flush(); if (stack.Count > 0) { cur = stack.Pop(); skipping = skip.Pop(); } inColorTable = false; continue; }
                if (c == '\r' || c == '\n') continue;
                if (c != '\\')
                {
                    if (inColorTable && c == ';') colors.Add(Color.FromArgb(r, gr, b));
                    else if (!skipping) text.Append(c);
                    continue;
                }
                if (++i >= s.Length) break;
                c = s[i];
                if (c == '\\' || c == '{' || c == '}') { if (!skipping) text.Append(c); continue; }
                if (c == '~') { if (!skipping) text.Append('\u00a0'); continue; }
                if (c == '*') { skipping = true; continue; }
                if (c == '\'')
                {
                    // Hex escapes are decoded with Encoding.Default, and any \ansicpg code page
                    // the RTF declares is ignored, whereas DevExpress's rich edit engine reads
                    // these bytes in the document's declared code page.
                    if (!skipping && i + 2 < s.Length) text.Append(Encoding.Default.GetString(new[] { byte.Parse(s.Substring(i + 1, 2), NumberStyles.HexNumber) }));
                    i += 2;
                    continue;
                }
                int w0 = i;
                while (i < s.Length && char.IsLetter(s[i])) i++;
                string word = s.Substring(w0, i - w0);
                int n0 = i;
                if (i < s.Length && s[i] == '-') i++;
                while (i < s.Length && char.IsDigit(s[i])) i++;
                bool hasArg = i > n0;
                int arg = hasArg ? int.Parse(s.Substring(n0, i - n0), CultureInfo.InvariantCulture) : 1;
                if (i >= s.Length || s[i] != ' ') i--;
                // Only the control words listed below change the runs. Font selection (\f),
                // paragraph alignment and indents, tables and highlighting fall through and are
                // dropped, and pictures are skipped. DevExpress instead lays the RTF out with its
                // full rich edit engine, with fonts, alignment and images included.
                switch (word)
                {
                    case "fonttbl": case "stylesheet": case "info": case "pict": case "header": case "footer": skipping = true; break;
                    case "colortbl": inColorTable = true; skipping = true; r = gr = b = 0; break;
                    case "red": r = arg; break;
                    case "green": gr = arg; break;
                    case "blue": b = arg; break;
                    case "par": case "line": if (!skipping) { flush(); FRuns.Add(cur.With("\n")); } break;
                    // A tab becomes four spaces rather than moving to the next tab stop, as it
                    // does in DevExpress's rich text layout.
                    case "tab": if (!skipping) text.Append("    "); break;
                    case "uc": uc = arg; break;
                    case "u": if (!skipping) text.Append((char)(arg < 0 ? arg + 65536 : arg)); i += uc; break;
                    case "plain": flush(); cur = plain.With(string.Empty); break;
                    case "b": flush(); cur = cur.WithStyle(FontStyle.Bold, arg != 0); break;
                    case "i": flush(); cur = cur.WithStyle(FontStyle.Italic, arg != 0); break;
                    case "ul": flush(); cur = cur.WithStyle(FontStyle.Underline, true); break;
                    case "ulnone": flush(); cur = cur.WithStyle(FontStyle.Underline, false); break;
                    case "strike": flush(); cur = cur.WithStyle(FontStyle.Strikeout, arg != 0); break;
                    case "fs": flush(); cur = cur.With(null); cur.Size = arg / 2f; break;
                    case "cf": flush(); cur = cur.With(null); cur.Color = arg > 0 && arg < colors.Count ? colors[arg] : Color.Empty; break;
                }
            }
            flush();
        }

        internal class Run
        {
            public string Text;
            public FontFamily Family;
            public float Size;
            public FontStyle Style;
            public Color Color;

            public Run With(string text) { return new Run { Text = text, Family = Family, Size = Size, Style = Style, Color = Color }; }
            public Run WithStyle(FontStyle s, bool on) { Run r = With(null); r.Style = on ? Style | s : Style & ~s; return r; }
        }

        internal class Piece
        {
            public Run Run;
            public int X, Y;
        }

        /// <summary>Measures the view info's text.</summary>
        public class Viewer
        {
            private readonly RichTextEditViewInfo FInfo;

            internal Viewer(RichTextEditViewInfo info) { FInfo = info; }

            /// <summary>The height the text takes laid out at width (zoomed by zoomFactor), at most maxHeight.</summary>
            public int GetEditorHeight(Graphics g, int width, int maxHeight, float zoomFactor)
            {
                int h;
                FInfo.Layout(g, (int)(width / (zoomFactor <= 0 ? 1f : zoomFactor)), out h);
                return Math.Min((int)Math.Ceiling(h * (zoomFactor <= 0 ? 1f : zoomFactor)), maxHeight);
            }
        }
    }
}
