// Stand-in for DevExpress.XtraRichEdit.API.Native.Document (DevExpress, not served): the text of a rich edit control:
// FindAll gives the ranges where a text occurs, Replace puts new text in a range (keeping its formatting) and moves the
// other ranges it gave out.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class Document
    {
        private readonly RichTextBox FBox;
        private readonly List<DocumentRange> FRanges = new List<DocumentRange>();

        internal Document(RichTextBox box) { FBox = box; }

        public string Text { get { return FBox.Text; } }

        public DocumentRange[] FindAll(string text, SearchOptions options)
        {
            var found = new List<DocumentRange>();
            if (string.IsNullOrEmpty(text)) return found.ToArray();
            StringComparison cmp = (options & SearchOptions.CaseSensitive) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string all = FBox.Text;
            for (int i = all.IndexOf(text, cmp); i >= 0; i = all.IndexOf(text, i + text.Length, cmp))
            {
                bool whole = (options & SearchOptions.WholeWord) == 0
                    || ((i == 0 || !char.IsLetterOrDigit(all[i - 1])) && (i + text.Length >= all.Length || !char.IsLetterOrDigit(all[i + text.Length])));
                if (whole) found.Add(new DocumentRange(i, text.Length));
            }
            FRanges.AddRange(found);
            return found.ToArray();
        }

        public void Replace(DocumentRange range, string text)
        {
            FBox.Select(range.Start, range.Length);
            FBox.SelectedText = text ?? string.Empty;
            int delta = (text ?? string.Empty).Length - range.Length;
            foreach (DocumentRange r in FRanges) if (r != range && r.Start > range.Start) r.Start += delta;
            range.Length = (text ?? string.Empty).Length;
        }
    }
}
