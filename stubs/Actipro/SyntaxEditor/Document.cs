// Stand-in for Actipro SyntaxEditor (not served by any registry): the text model an editor shows. It lexes its text
// with its language into tokens, splits it into lines, keeps span indicator layers and an undo history, and exports
// the highlighted text as HTML or RTF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;

namespace ActiproSoftware.SyntaxEditor
{
    public class Document
    {
        private string FText = string.Empty;
        private SyntaxLanguage FLanguage;
        private bool FReadOnly;
        private TokenCollection FTokens;
        private DocumentLineCollection FLines;

        internal event DocumentModificationEventHandler TextModified;
        internal event EventHandler StyleChanged;

        public Document()
        {
            UndoRedo = new UndoRedoState(this);
            SpanIndicatorLayers = new SpanIndicatorLayerCollection(this);
            LineIndicators = new LineIndicatorCollection();
        }

        public string Text { get { return FText; } set { SetText(value, true); } }

        public SyntaxLanguage Language
        {
            get { return FLanguage; }
            set { FLanguage = value; FTokens = null; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public bool ReadOnly
        {
            get { return FReadOnly; }
            set { FReadOnly = value; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>Whether the text changed since Modified was last set to false.</summary>
        public bool Modified { get; set; }

        public UndoRedoState UndoRedo { get; private set; }
        public SpanIndicatorLayerCollection SpanIndicatorLayers { get; private set; }
        public LineIndicatorCollection LineIndicators { get; private set; }

        public TokenCollection Tokens
        {
            get { return FTokens ?? (FTokens = new TokenCollection((FLanguage ?? SyntaxLanguage.PlainText).Tokenize(FText))); }
        }

        public DocumentLineCollection Lines
        {
            get
            {
                if (FLines == null)
                {
                    var lLines = new List<DocumentLine>();
                    int lStart = 0;
                    for (int i = 0; i <= FText.Length; i++)
                    {
                        if (i < FText.Length && FText[i] != '\r' && FText[i] != '\n') continue;
                        lLines.Add(new DocumentLine(FText.Substring(lStart, i - lStart), lStart));
                        if (i + 1 < FText.Length && FText[i] == '\r' && FText[i + 1] == '\n') i++;
                        lStart = i + 1;
                    }
                    FLines = new DocumentLineCollection(lLines);
                }
                return FLines;
            }
        }

        public string GetTokenText(IToken token) { return FText.Substring(token.StartOffset, token.Length); }

        /// <summary>
        /// exportType is ignored here and every styled token becomes a span with inline CSS, while
        /// Actipro uses exportType to choose how styles are written.
        /// </summary>
        public string GetTextAsHtml(HtmlExportType exportType, LineTerminator lineTerminator)
        {
            var sb = new StringBuilder("<html><body><pre>");
            foreach (IToken lToken in Tokens)
            {
                string lText = GetTokenText(lToken);
                if (lToken.Key == "LineTerminatorToken") { sb.Append(Terminator(lineTerminator)); continue; }
                HighlightingStyle s = lToken.HighlightingStyle;
                var css = new StringBuilder();
                if (!s.ForeColor.IsEmpty) css.Append("color:" + ColorTranslator.ToHtml(s.ForeColor) + ";");
                if (!s.BackColor.IsEmpty) css.Append("background-color:" + ColorTranslator.ToHtml(s.BackColor) + ";");
                if (s.Bold == DefaultableBoolean.True) css.Append("font-weight:bold;");
                if (s.Italic == DefaultableBoolean.True) css.Append("font-style:italic;");
                if (css.Length == 0) sb.Append(WebUtility.HtmlEncode(lText));
                else sb.Append("<span style=\"" + css + "\">" + WebUtility.HtmlEncode(lText) + "</span>");
            }
            return sb.Append("</pre></body></html>").ToString();
        }

        /// <summary>
        /// lineTerminator is ignored here, and the RTF is whatever a RichTextBox gives for the
        /// painted text, whereas Actipro's export honours the terminator.
        /// </summary>
        public string GetTextAsRtf(Font font, LineTerminator lineTerminator)
        {
            using (var rb = new RichTextBox())
            {
                rb.Font = font;
                rb.Text = FText;
                Paint(rb);
                return rb.Rtf;
            }
        }

        public void LoadFile(string path) { Text = File.ReadAllText(path); }

        /// <summary>Adds text at the end. ReadOnly keeps the user from typing; the program still fills the document (the
        /// SQL Selector appends the scanned statements to its read-only editor). CheckReadOnly is about read-only
        /// ranges of text, which this stand-in has none of.</summary>
        public bool AppendText(string text, DocumentModificationOptions options)
        {
            SetText(FText + text, true);
            return true;
        }

        public void SaveFile(string path, LineTerminator lineTerminator)
        {
            SaveFile(path, Encoding.Default, lineTerminator);
        }

        public void SaveFile(string path, Encoding encoding, LineTerminator lineTerminator)
        {
            string lText = FText.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", Terminator(lineTerminator));
            File.WriteAllText(path, lText, encoding);
        }

        internal void SetText(string value, bool record)
        {
            value = value ?? string.Empty;
            if (value == FText) return;
            string lOld = FText;
            if (record) UndoRedo.Record(lOld);
            FText = value;
            Modified = true;
            FTokens = null;
            FLines = null;
            TextModified?.Invoke(this, new DocumentModificationEventArgs(lOld, value));
        }

        internal void OnIndicatorsChanged() { StyleChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>Colours rb's text (which shows this document's text) by token styles, then span indicators.</summary>
        internal void Paint(RichTextBox rb)
        {
            int[] lMap = null;
            if (rb.TextLength != FText.Length)
            {
                // The box keeps one character per line end; map document offsets past "\r\n" pairs.
                lMap = new int[FText.Length + 1];
                for (int i = 0, v = 0; i <= FText.Length; i++)
                {
                    lMap[i] = v;
                    if (i < FText.Length && !(FText[i] == '\r' && i + 1 < FText.Length && FText[i + 1] == '\n')) v++;
                }
            }
            Func<int, int> lView = o => lMap == null ? Math.Min(o, rb.TextLength) : lMap[Math.Min(o, lMap.Length - 1)];
            Action<int, int, HighlightingStyle> lApply = (start, length, s) =>
            {
                rb.Select(lView(start), lView(start + length) - lView(start));
                if (!s.ForeColor.IsEmpty) rb.SelectionColor = s.ForeColor;
                if (!s.BackColor.IsEmpty) rb.SelectionBackColor = s.BackColor;
                FontStyle fs = (s.Bold == DefaultableBoolean.True ? FontStyle.Bold : 0) | (s.Italic == DefaultableBoolean.True ? FontStyle.Italic : 0)
                    | (s.UnderlineStyle == HighlightingStyleLineStyle.Solid ? FontStyle.Underline : 0);
                if (fs != FontStyle.Regular) rb.SelectionFont = new Font(rb.Font, fs);
            };
            if (FLanguage != null)
                foreach (IToken t in Tokens)
                    if (t.Length > 0 && !t.HighlightingStyle.ForeColor.IsEmpty) lApply(t.StartOffset, t.Length, t.HighlightingStyle);
            foreach (SpanIndicatorLayer lLayer in SpanIndicatorLayers.OrderBy(l => l.DisplayPriority))
                foreach (SpanIndicator lSpan in lLayer)
                    if (lSpan is HighlightingStyleSpanIndicator h && h.HighlightingStyle != null && lSpan.StartOffset <= FText.Length)
                        lApply(lSpan.StartOffset, Math.Min(lSpan.Length, FText.Length - lSpan.StartOffset), h.HighlightingStyle);
        }

        private static string Terminator(LineTerminator lineTerminator)
        {
            return lineTerminator == LineTerminator.CarriageReturnLineFeed ? "\r\n"
                : lineTerminator == LineTerminator.Newline ? "\n" : Environment.NewLine;
        }
    }
}
