// Stand-in for DevExpress.XtraEditors.SplitFixedPanel (DevExpress, not served).
namespace DevExpress.XtraEditors
{
    public enum SplitFixedPanel { None, Panel1, Panel2 }
}
