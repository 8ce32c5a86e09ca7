// Stand-in for DevExpress.XtraRichEdit.API.Native.DocumentRange (DevExpress, not served): a stretch of a document's
// text; it moves when text before it is replaced.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentRange
    {
        internal DocumentRange(int start, int length) { Start = start; Length = length; }

        public int Start { get; internal set; }
        public int Length { get; internal set; }
    }
}
