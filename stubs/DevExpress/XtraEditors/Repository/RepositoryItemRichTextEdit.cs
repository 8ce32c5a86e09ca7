// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit (DevExpress, not served): a rich text
// cell's settings; its text shows as plain text.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRichTextEdit : RepositoryItemMemoEdit
    {
        public int VerticalIndent { get; set; }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            string s = editValue as string;
            if (s == null || !s.StartsWith("{\\rtf")) return base.GetDisplayText(format, editValue);
            using (var rb = new System.Windows.Forms.RichTextBox { Rtf = s }) return rb.Text;
        }
    }
}
