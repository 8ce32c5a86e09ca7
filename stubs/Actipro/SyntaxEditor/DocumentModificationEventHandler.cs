// Stand-in for Actipro SyntaxEditor (not served by any registry): handler of a document text change.
namespace ActiproSoftware.SyntaxEditor
{
    public delegate void DocumentModificationEventHandler(object sender, DocumentModificationEventArgs e);
}
