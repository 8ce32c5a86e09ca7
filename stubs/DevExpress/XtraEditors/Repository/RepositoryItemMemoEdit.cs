// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (DevExpress, not served): memo settings.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }

        protected internal override Control CreateEditor() { return new MemoEdit(this); }
    }
}
