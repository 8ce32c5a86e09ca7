// Stand-in for DevExpress.XtraBars.BarEditItem (DevExpress, not served): an editor (made from its repository item) on a
// bar; EditValue is the editor's value.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        private object FEditValue;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }
        public bool CanOpenEdit { get; set; } = true;
        public int EditHeight { get; set; } = -1;

        public object EditValue
        {
            get { return FEditValue; }
            set
            {
                if (Equals(FEditValue, value)) return;
                FEditValue = value;
                foreach (ToolStripItem v in Views) if ((v as ToolStripControlHost)?.Control is IEditValue ev) ev.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            Control c = Edit != null ? Edit.CreateEditor() : new TextEdit();
            if (c is IEditValue ev) ev.EditValue = FEditValue;
            if (Width > 0) c.Width = Width;
            if (EditHeight > 0) c.Height = EditHeight;
            c.Enabled = CanOpenEdit;
            c.TextChanged += (s, e) => { if (c is IEditValue v) EditValue = v.EditValue; };
            return new ToolStripControlHost(c);
        }
    }
}
