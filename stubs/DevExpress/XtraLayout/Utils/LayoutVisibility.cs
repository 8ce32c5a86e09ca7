// Stand-in for DevExpress.XtraLayout.Utils.LayoutVisibility (DevExpress, not served): when a layout item shows.
namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}
