// Stand-in for DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo (DevExpress, not served): where a check box is
// drawn and whether it shows checked (EditValue against the item's checked value).
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class CheckEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItemCheckEdit item) { Item = item; }

        public RepositoryItemCheckEdit Item { get; private set; }
        public object EditValue { get; set; }
        public Rectangle Bounds { get; set; }
        public bool Checked { get; private set; }

        public void CalcViewInfo(Graphics g) { Checked = EditValue is bool b ? b : Equals(EditValue, Item.ValueChecked); }
    }
}
