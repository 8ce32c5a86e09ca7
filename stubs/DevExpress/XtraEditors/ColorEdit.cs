// Stand-in for DevExpress.XtraEditors.ColorEdit (DevExpress, not served): a popup editor of a colour; its drop-down is
// the WinForms colour dialog (with the custom colours).
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit() : this(null) { }
        internal ColorEdit(RepositoryItem properties) : base(properties) { fEditValue = Color.Empty; }

        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "ColorEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }
        internal override bool ReadOnlyByStyle { get { return true; } }

        public event System.EventHandler ColorChanged;

        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ColorChanged?.Invoke(this, System.EventArgs.Empty); }

        public Color Color
        {
            get { return EditValue is Color c ? c : EditValue is int i ? Color.FromArgb(i) : Color.Empty; }
            set { EditValue = Properties.StoreColorAsInteger ? (object)value.ToArgb() : value; }
        }

        protected override void DoShowPopup()
        {
            if (Properties.ReadOnly || !Properties.RaiseQueryPopUp(this)) return;
            using (var d = new ColorDialog { Color = Color, FullOpen = true, CustomColors = Properties.CustomColors.Select(ColorTranslator.ToWin32).ToArray() })
            {
                Properties.RaisePopup(this);
                // The dialog is modal, so this call returns only after the user closes it, and the
                // chosen colour is stored then. The library's ColorEdit instead opens its own
                // drop-down and returns at once.
                bool ok = d.ShowDialog(FindForm()) == DialogResult.OK;
                if (ok) Color = d.Color;
                OnPopupClosed(ok ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
            }
        }
    }
}
