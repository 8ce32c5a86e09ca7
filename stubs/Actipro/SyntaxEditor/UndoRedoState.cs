// Stand-in for Actipro SyntaxEditor (not served by any registry): the undo and redo history of a document's text.
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    public class UndoRedoState
    {
        private readonly Document FDocument;
        private readonly Stack<string> FUndo = new Stack<string>();
        private readonly Stack<string> FRedo = new Stack<string>();

        internal UndoRedoState(Document document) { FDocument = document; }

        public bool CanUndo { get { return FUndo.Count > 0; } }
        public bool CanRedo { get { return FRedo.Count > 0; } }

        public void Undo()
        {
            if (!CanUndo) return;
            FRedo.Push(FDocument.Text);
            FDocument.SetText(FUndo.Pop(), false);
        }

        public void Redo()
        {
            if (!CanRedo) return;
            FUndo.Push(FDocument.Text);
            FDocument.SetText(FRedo.Pop(), false);
        }

        internal void Record(string oldText) { FUndo.Push(oldText); FRedo.Clear(); }
    }
}
