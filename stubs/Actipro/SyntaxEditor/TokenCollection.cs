// Stand-in for Actipro SyntaxEditor (not served by any registry): the tokens of a document, in offset order.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ActiproSoftware.SyntaxEditor
{
    public class TokenCollection : ReadOnlyCollection<IToken>
    {
        public TokenCollection(IList<IToken> tokens) : base(tokens) { }
    }
}
