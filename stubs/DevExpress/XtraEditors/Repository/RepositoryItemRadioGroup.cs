// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup (DevExpress, not served): the choices of a
// radio group.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public event EventHandler SelectedIndexChanged;

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }

        protected internal override Control CreateEditor() { return new RadioGroup(this); }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            RadioGroupItem i = Items.FirstOrDefault(x => Equals(x.Value, editValue));
            return i != null ? i.Description : base.GetDisplayText(format, editValue);
        }

        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); }
    }
}
