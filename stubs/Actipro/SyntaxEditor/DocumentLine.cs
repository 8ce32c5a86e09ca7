// Stand-in for Actipro SyntaxEditor (not served by any registry): one line of a document.
namespace ActiproSoftware.SyntaxEditor
{
    public class DocumentLine
    {
        public DocumentLine(string text, int startOffset) { Text = text; StartOffset = startOffset; }

        /// <summary>The line's text without its terminator.</summary>
        public string Text { get; private set; }
        public int StartOffset { get; private set; }
        public int EndOffset { get { return StartOffset + Text.Length; } }
    }
}
