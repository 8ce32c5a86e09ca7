// Stand-in for Actipro SyntaxEditor (not served by any registry): the selection of an editor view.
namespace ActiproSoftware.SyntaxEditor
{
    public class Selection
    {
        private readonly SyntaxEditor FEditor;

        internal Selection(SyntaxEditor editor) { FEditor = editor; }

        public void SelectAll() { FEditor.SelectAll(); }
    }
}
