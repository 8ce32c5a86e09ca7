// Stand-in for DevExpress.XtraEditors.MemoEdit (DevExpress, not served): a multi-line TextEdit.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(null) { }
        internal MemoEdit(RepositoryItem properties) : base(properties) { Multiline = true; ScrollBars = ScrollBars.Vertical; AcceptsReturn = true; }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "MemoEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ScrollBars = Properties.ScrollBars;
            WordWrap = Properties.WordWrap;
            AcceptsReturn = Properties.AcceptsReturn;
            AcceptsTab = Properties.AcceptsTab;
        }
    }
}
