// Stand-in for DevExpress.XtraBars.Localization.BarString (DevExpress, not served): the bars' string ids.
namespace DevExpress.XtraBars.Localization
{
    public enum BarString { None }
}
