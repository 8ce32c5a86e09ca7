// Stand-in for the DevExpress.XtraRichEdit.Layout namespace (DevExpress, not served): the code only imports the
// namespace, so it holds this one type and nothing calls it.
namespace DevExpress.XtraRichEdit.Layout
{
    public enum DocumentLayoutUnit { Document }
}
