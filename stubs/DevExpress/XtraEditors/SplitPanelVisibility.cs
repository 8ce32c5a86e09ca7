// Stand-in for DevExpress.XtraEditors.SplitPanelVisibility (DevExpress, not served).
namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
}
