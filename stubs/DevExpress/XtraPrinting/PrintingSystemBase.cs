// Stand-in for DevExpress.XtraPrinting.PrintingSystemBase (DevExpress, not served): a printed document made of bricks,
// shown page by page on screen (no printer needed), printed page by page, or exported: text and HTML (rows of bricks by position), XLS (an
// HTML table Excel opens), XML, and PDF (the bricks' text lines on Helvetica pages).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystemBase : Component
    {
        public PrintingSystemBase() { Graph = new BrickGraphics(this); }

        public BrickGraphics Graph { get; private set; }
        internal List<Brick> Bricks { get; } = new List<Brick>();

        public Brick CreateTextBrick() { return new TextBrick(); }
        public void ClearContent() { Bricks.Clear(); }

        /// <summary>The bricks' texts, one list per document line (bricks sharing a top edge), left to right.</summary>
        internal List<List<string>> Lines()
        {
            return Bricks.GroupBy(b => (int)b.Rect.Y).OrderBy(g => g.Key)
                .Select(g => g.OrderBy(b => b.Rect.X).Select(b => b.Text2).ToList()).ToList();
        }

        public void ExportToText(string path) { ExportToText(path, new TextExportOptions()); }

        public void ExportToText(string path, TextExportOptions options)
        {
            File.WriteAllLines(path, Lines().Select(l => string.Join(options.Separator, l)), options.Encoding);
        }

        /// <summary>
        /// Both exports write the same bare HTML table of the bricks' texts, so ExportToXls gives
        /// HTML rather than the binary Excel workbook DevExpress writes, and neither keeps the
        /// bricks' places or styles.
        /// </summary>
        public void ExportToHtml(string path) { File.WriteAllText(path, Html(), Encoding.UTF8); }
        public void ExportToXls(string path) { File.WriteAllText(path, Html(), Encoding.UTF8); }

        public void ExportToXml(string path)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Document");
            doc.AppendChild(root);
            foreach (List<string> l in Lines())
            {
                XmlElement row = doc.CreateElement("Row");
                foreach (string c in l) row.AppendChild(doc.CreateElement("Cell")).InnerText = c;
                root.AppendChild(row);
            }
            doc.Save(path);
        }

        private string Html()
        {
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\" cellspacing=\"0\">");
            foreach (List<string> l in Lines())
                sb.Append("<tr>").Append(string.Concat(l.Select(c => "<td>" + WebUtility.HtmlEncode(c) + "</td>"))).Append("</tr>");
            return sb.Append("</table></body></html>").ToString();
        }

        /// <summary>
        /// Each document line becomes one row of 9-point Helvetica text, 60 lines a page, with
        /// every character outside printable ASCII written as '?', unlike DevExpress, which draws
        /// each brick at its place in its own font and keeps Unicode text.
        /// </summary>
        public void ExportToPdf(string path)
        {
            const int perPage = 60;
            List<string> lines = Lines().Select(l => string.Join("  ", l)).ToList();
            var pages = new List<string>();
            for (int i = 0; i == 0 || i < lines.Count; i += perPage)
            {
                var c = new StringBuilder("BT /F1 9 Tf 40 800 Td 12 TL\n");
                foreach (string l in lines.Skip(i).Take(perPage))
                    c.Append('(').Append(new string(l.Select(ch => ch < 32 || ch > 126 ? '?' : ch).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                pages.Add(c.Append("ET").ToString());
            }
            var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            var kids = new List<string>();
            foreach (string p in pages)
            {
                objs.Add("<< /Length " + Encoding.ASCII.GetByteCount(p) + " >>\nstream\n" + p + "\nendstream");
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objs.Count) + " 0 R >>");
                kids.Add(objs.Count + " 0 R");
            }
            objs[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objs.Count; i++) { offsets.Add(sb.Length); sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n"); }
            int xref = sb.Length;
            sb.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
        }

        /// <summary>The page shown on screen (Letter, in hundredths of an inch) and its margin on every side.</summary>
        internal static readonly Size PageSize = new Size(850, 1100);
        internal const int PageMargin = 100;

        /// <summary>How many pages of height h the bricks take.</summary>
        internal int PageCount(float h) { return Bricks.Count == 0 ? 1 : (int)(Bricks.Max(b => b.Rect.Y) / h) + 1; }

        /// <summary>Draws page number page, its bricks placed in margins (each page takes the next margin-height slice).</summary>
        internal void DrawPage(Graphics g, int page, RectangleF margins)
        {
            float h = margins.Height, top = page * h;
            foreach (Brick b in Bricks.Where(b => b.Rect.Y >= top && b.Rect.Y < top + h))
                b.Draw(g, new RectangleF(margins.X + b.Rect.X, margins.Y + b.Rect.Y - top, b.Rect.Width, b.Rect.Height));
        }

        /// <summary>A document that prints the bricks page by page.</summary>
        internal PrintDocument CreatePrintDocument()
        {
            var doc = new PrintDocument();
            int page = 0;
            doc.BeginPrint += (s, e) => page = 0;
            doc.PrintPage += (s, e) =>
            {
                DrawPage(e.Graphics, page, e.MarginBounds);
                page++;
                e.HasMorePages = page < PageCount(e.MarginBounds.Height);
            };
            return doc;
        }

        public void ShowPreview(IWin32Window owner)
        {
            using (var f = new Preview.PrintPreviewFormEx { PrintingSystem = this }) f.ShowDialog(owner);
        }

        public void ShowPreviewDialog() { ShowPreview(null); }

        public void PrintDlg()
        {
            using (var d = new PrintDialog { UseEXDialog = true, Document = CreatePrintDocument() })
                if (d.ShowDialog() == DialogResult.OK) d.Document.Print();
        }

        public void Print() { CreatePrintDocument().Print(); }
    }
}
