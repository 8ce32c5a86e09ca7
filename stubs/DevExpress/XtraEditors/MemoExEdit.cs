// Stand-in for DevExpress.XtraEditors.MemoExEdit (DevExpress, not served): a one-line editor whose drop-down edits its
// text in a multi-line box.
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MemoExEdit : PopupBaseEdit
    {
        public MemoExEdit() : this(null) { }
        internal MemoExEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "MemoExEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoExEdit(); }

        protected override PopupBaseForm CreatePopupForm() { return new MemoPopupForm(this); }

        private class MemoPopupForm : CustomBlobPopupForm
        {
            private readonly TextBox FText = new TextBox { Multiline = true, Dock = DockStyle.Fill, AcceptsReturn = true };

            public MemoPopupForm(PopupBaseEdit owner) : base(owner) { Controls.Add(FText); FText.BringToFront(); }

            public override object ResultValue { get { return FText.Text; } }

            protected override void SetupButtons() { fShowOkButton = true; fCloseButtonStyle = BlobCloseButtonStyle.Caption; }

            public override void ShowPopupForm()
            {
                FText.Text = OwnerEdit.EditValue?.ToString() ?? string.Empty;
                FText.ScrollBars = ((MemoExEdit)OwnerEdit).Properties.ScrollBars;
                base.ShowPopupForm();
                FText.Focus();
            }
        }
    }
}
