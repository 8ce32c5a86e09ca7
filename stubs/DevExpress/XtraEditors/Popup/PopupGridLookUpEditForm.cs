// Stand-in for DevExpress.XtraEditors.Popup.PopupGridLookUpEditForm (DevExpress, not served): the drop-down of a grid
// lookup: a GridControl showing the data source with the editor's view; the focused row's value member is the result.
using DevExpress.XtraGrid;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupGridLookUpEditForm : PopupBaseSizeableForm
    {
        private readonly GridControl FGrid = new GridControl();

        public PopupGridLookUpEditForm(GridLookUpEdit ownerEdit) : base(ownerEdit)
        {
            FGrid.MainView = ownerEdit.Properties.View;
            Controls.Add(FGrid);
            FGrid.DoubleClick += (s, e) => OwnerEdit.ClosePopupCore(PopupCloseMode.Normal);
        }

        public new GridLookUpEdit OwnerEdit { get { return (GridLookUpEdit)base.OwnerEdit; } }

        public override object ResultValue
        {
            get
            {
                object row = OwnerEdit.Properties.View.GetFocusedRow();
                return row == null ? OwnerEdit.EditValue : OwnerEdit.Properties.Field(row, OwnerEdit.Properties.ValueMember);
            }
        }

        public override void ShowPopupForm()
        {
            FGrid.DataSource = OwnerEdit.Properties.DataSource;
            base.ShowPopupForm();
            UpdateControlPositionsCore();
            FGrid.Focus();
        }

        /// <summary>Fits the grid to the form.</summary>
        protected virtual void UpdateControlPositionsCore() { FGrid.Bounds = ClientRectangle; }

        protected override void OnResize(System.EventArgs e) { base.OnResize(e); UpdateControlPositionsCore(); }
    }
}
