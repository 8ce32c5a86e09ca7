// Stand-in for DevExpress.XtraEditors.PopupCloseMode (DevExpress, not served): how a popup was closed (Normal accepts
// the value, Cancel drops it).
namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey, ButtonClick }
}
