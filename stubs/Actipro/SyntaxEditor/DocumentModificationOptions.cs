// Stand-in for Actipro SyntaxEditor (not served by any registry): options of a document change.
using System;

namespace ActiproSoftware.SyntaxEditor
{
    [Flags]
    public enum DocumentModificationOptions
    {
        None = 0,
        CheckReadOnly = 1,
    }
}
