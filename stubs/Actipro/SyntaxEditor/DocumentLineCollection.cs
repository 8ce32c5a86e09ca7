// Stand-in for Actipro SyntaxEditor (not served by any registry): the lines of a document.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ActiproSoftware.SyntaxEditor
{
    public class DocumentLineCollection : ReadOnlyCollection<DocumentLine>
    {
        public DocumentLineCollection(IList<DocumentLine> lines) : base(lines) { }
    }
}
