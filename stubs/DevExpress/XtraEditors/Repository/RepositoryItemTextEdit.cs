// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit (DevExpress, not served): text editor settings.
using System.Windows.Forms;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public string NullText { get; set; } = string.Empty;
        public DevExpress.Utils.DefaultBoolean AllowNullInput { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public bool ValidateOnEnterKey { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();

        protected internal override Control CreateEditor() { return new TextEdit(this); }
    }
}
