// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress, not served): check box settings:
// its caption and the values it stands for checked and unchecked.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public event System.EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object sender) { CheckedChanged?.Invoke(sender, System.EventArgs.Empty); }

        public string Caption { get; set; } = "Check";
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public bool AutoWidth { get { return FAutoWidth; } set { FAutoWidth = value; if (OwnerEdit != null) OwnerEdit.AutoSize = value; } }
        private bool FAutoWidth = true;

        protected internal override Control CreateEditor() { return new CheckEdit(this); }

        public DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo CreateViewInfo() { return new DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo(this); }
        public DevExpress.XtraEditors.Drawing.CheckEditPainter CreatePainter() { return new DevExpress.XtraEditors.Drawing.CheckEditPainter(); }

        /// <summary>The value after a click on a cell holding value.</summary>
        internal object Toggle(object value)
        {
            // AllowGrayed and ValueGrayed are not read here, so a click never gives the grayed
            // value, unlike DevExpress, which lets a click reach the grayed state when AllowGrayed
            // is set.
            bool on = value is bool b ? b : Equals(value, ValueChecked);
            return value is bool ? (object)!on : on ? ValueUnchecked : ValueChecked;
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            return (editValue is bool b ? b : Equals(editValue, ValueChecked)) ? "Checked" : "Unchecked";
        }
    }
}
