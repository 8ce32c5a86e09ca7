// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit (DevExpress, not served): the range and step of
// a spin editor (MinValue = MaxValue means no range).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;

        protected internal override Control CreateEditor() { return new SpinEdit(this); }
    }
}
