// Stand-in for Actipro SyntaxEditor (not served by any registry): the caret of an editor, by text offset.
namespace ActiproSoftware.SyntaxEditor
{
    public class Caret
    {
        private readonly SyntaxEditor FEditor;

        internal Caret(SyntaxEditor editor) { FEditor = editor; }

        public int Offset
        {
            get { return FEditor.SelectionStart; }
            set { FEditor.Select(value, 0); }
        }
    }
}
