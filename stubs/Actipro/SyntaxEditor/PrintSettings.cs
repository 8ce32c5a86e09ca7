// Stand-in for Actipro SyntaxEditor (not served by any registry): printing of an editor's text, line by line over
// as many pages as it needs, in the editor's font.
using System.Drawing;
using System.Drawing.Printing;

namespace ActiproSoftware.SyntaxEditor
{
    public class PrintSettings
    {
        private readonly SyntaxEditor FEditor;
        private PrintDocument FPrintDocument;

        internal PrintSettings(SyntaxEditor editor) { FEditor = editor; }

        public PrintDocument PrintDocument
        {
            get
            {
                if (FPrintDocument == null)
                {
                    FPrintDocument = new PrintDocument();
                    string[] lLines = null;
                    int lNext = 0;
                    FPrintDocument.BeginPrint += (s, e) => { lLines = FEditor.Document.Text.Replace("\r\n", "\n").Split('\n'); lNext = 0; };
                    FPrintDocument.PrintPage += (s, e) =>
                    {
                        float y = e.MarginBounds.Top, h = FEditor.Font.GetHeight(e.Graphics);
                        for (; lNext < lLines.Length && y + h <= e.MarginBounds.Bottom; lNext++, y += h)
                            e.Graphics.DrawString(lLines[lNext], FEditor.Font, Brushes.Black, e.MarginBounds.Left, y);
                        e.HasMorePages = lNext < lLines.Length;
                    };
                }
                return FPrintDocument;
            }
        }
    }
}
