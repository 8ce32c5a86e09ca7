// Stand-in for Actipro SyntaxEditor (not served by any registry): the view of an editor, for clipboard and selection
// commands.

namespace ActiproSoftware.SyntaxEditor
{
    public class EditorView
    {
        private readonly SyntaxEditor FEditor;

        internal EditorView(SyntaxEditor editor) { FEditor = editor; Selection = new Selection(editor); }

        public Selection Selection { get; private set; }
        public string SelectedText { get { return FEditor.SelectedText; } }

        public void CutToClipboard() { FEditor.Cut(); }
        public void CopyToClipboard() { FEditor.Copy(); }
        public void PasteFromClipboard() { FEditor.Paste(); }

        /// <summary>Deletes the selection, or the character after the caret when nothing is selected.</summary>
        public void Delete()
        {
            if (FEditor.SelectionLength == 0 && FEditor.SelectionStart < FEditor.TextLength) FEditor.SelectionLength = 1;
            FEditor.SelectedText = string.Empty;
        }

        /// <summary>The word the caret stands in or at the end of, or "".</summary>
        public string GetCurrentWordText()
        {
            string lText = FEditor.Text;
            int lStart = FEditor.SelectionStart, lEnd = lStart;
            while (lStart > 0 && IsWordChar(lText[lStart - 1])) lStart--;
            while (lEnd < lText.Length && IsWordChar(lText[lEnd])) lEnd++;
            return lText.Substring(lStart, lEnd - lStart);
        }

        private static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_'; }
    }
}
