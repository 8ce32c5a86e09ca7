// Stand-in for DevExpress.XtraTreeList.Localization.TreeListStringId (DevExpress, not served).
namespace DevExpress.XtraTreeList.Localization
{
    public enum TreeListStringId { CustomizationFormColumnHint }
}
