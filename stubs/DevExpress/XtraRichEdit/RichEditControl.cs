// Stand-in for DevExpress.XtraRichEdit.RichEditControl (DevExpress, not served): a WinForms RichTextBox whose RtfText is
// its RTF and whose Document finds and replaces text.
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public class RichEditControl : RichTextBox
    {
        public RichEditControl() { Document = new Document(this); }

        public string RtfText { get { return Rtf; } set { Rtf = value; } }
        public Document Document { get; private set; }
    }
}
