// Stand-in for Actipro SyntaxEditor (not served by any registry): data of a change of a document's text.
using System;

namespace ActiproSoftware.SyntaxEditor
{
    public class DocumentModificationEventArgs : EventArgs
    {
        public DocumentModificationEventArgs(string oldText, string newText) { OldText = oldText; NewText = newText; }

        public string OldText { get; private set; }
        public string NewText { get; private set; }
    }
}
