// Stand-in for Actipro SyntaxEditor (not served by any registry): a RichTextBox that shows its Document's text,
// coloured by the language's token styles and the document's span indicators, and writes typed text back to it.
using System;
using System.Windows.Forms;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public class SyntaxEditor : RichTextBox
    {
        private Document FDocument;
        private bool FShowing;
        private ScrollBarType FScrollBarType = ScrollBarType.Both;
        private ISyntaxEditorRenderer FRenderer;

        public event DocumentModificationEventHandler DocumentTextChanged;

        public SyntaxEditor()
        {
            WordWrap = false;
            HideSelection = false;
            SelectedView = new EditorView(this);
            Caret = new Caret(this);
            PrintSettings = new PrintSettings(this);
            Document = new Document();
        }

        public Document Document
        {
            get { return FDocument; }
            set
            {
                if (FDocument != null) { FDocument.TextModified -= Document_TextModified; FDocument.StyleChanged -= Document_StyleChanged; }
                FDocument = value ?? new Document();
                FDocument.TextModified += Document_TextModified;
                FDocument.StyleChanged += Document_StyleChanged;
                ShowDocument();
            }
        }

        public EditorView SelectedView { get; private set; }
        public Caret Caret { get; private set; }
        public PrintSettings PrintSettings { get; private set; }
        public bool IndentationGuidesVisible { get; set; }
        public bool IndicatorMarginVisible { get; set; }
        public SyntaxEditorSplitType SplitType { get; set; }

        public ScrollBarType ScrollBarType
        {
            get { return FScrollBarType; }
            set
            {
                FScrollBarType = value;
                ScrollBars = value == ScrollBarType.None ? RichTextBoxScrollBars.None : value == ScrollBarType.Horizontal ? RichTextBoxScrollBars.Horizontal
                    : value == ScrollBarType.Vertical ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.Both;
            }
        }

        public ISyntaxEditorRenderer Renderer
        {
            get { return FRenderer; }
            set
            {
                if (FRenderer is VisualStudio2005SyntaxEditorRenderer o) o.Changed -= Renderer_Changed;
                FRenderer = value;
                if (FRenderer is VisualStudio2005SyntaxEditorRenderer n) n.Changed += Renderer_Changed;
                Renderer_Changed(this, EventArgs.Empty);
            }
        }

        protected virtual void OnDocumentTextChanged(DocumentModificationEventArgs e) { DocumentTextChanged?.Invoke(this, e); }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!FShowing) FDocument.Text = base.Text;
            base.OnTextChanged(e);
        }

        private void Document_TextModified(object sender, DocumentModificationEventArgs e)
        {
            if (!FShowing && base.Text != FDocument.Text) ShowDocument();
            OnDocumentTextChanged(e);
        }

        // A style change while the box holds typed text the document has not yet taken (a subclass's OnTextChanged
        // that sets the language before this class's) waits for that text.
        private void Document_StyleChanged(object sender, EventArgs e) { if (base.Text == FDocument.Text) ShowDocument(); }

        /// <summary>Text set by code goes to the document, which shows it.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { if (FDocument == null || FShowing) base.Text = value; else FDocument.Text = value ?? ""; }
        }

        private void Renderer_Changed(object sender, EventArgs e)
        {
            BackgroundFill lFill = (FRenderer as VisualStudio2005SyntaxEditorRenderer)?.TextAreaBackgroundFill;
            if (lFill != null) BackColor = lFill.Color;
        }

        /// <summary>Puts the document's text and colours into the box, keeping the caret.</summary>
        private void ShowDocument()
        {
            if (FShowing) return;
            FShowing = true;
            try
            {
                int lStart = SelectionStart, lLength = SelectionLength;
                base.ReadOnly = FDocument.ReadOnly;
                // Colours are put on by selecting, which scrolls the box, and Mono's scroll may wait for ever: this box
                // takes the RTF of the document painted off screen (less Mono's closing paragraph mark, which would read
                // back as a line end).
                string lRtf = FDocument.GetTextAsRtf(Font, LineTerminator.Platform);
                int lEnd = lRtf.LastIndexOf("\\par");
                Rtf = lEnd < 0 ? lRtf : lRtf.Remove(lEnd, 4);
                Select(Math.Min(lStart, TextLength), Math.Max(0, Math.Min(lLength, TextLength - lStart)));
            }
            finally { FShowing = false; }
        }
    }
}
