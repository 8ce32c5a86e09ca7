// Stand-in for DevExpress.XtraEditors.Popup.BlobCloseButtonStyle (DevExpress, not served): the close button of a popup.
namespace DevExpress.XtraEditors.Popup
{
    public enum BlobCloseButtonStyle { None, Glyph, Caption }
}
