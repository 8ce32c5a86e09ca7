// Stand-in for DevExpress.XtraEditors.Popup.CustomBlobPopupFormViewInfo (DevExpress, not served).
namespace DevExpress.XtraEditors.Popup
{
    public class CustomBlobPopupFormViewInfo : PopupBaseFormViewInfo
    {
        public CustomBlobPopupFormViewInfo(PopupBaseForm form) : base(form) { }
    }
}
