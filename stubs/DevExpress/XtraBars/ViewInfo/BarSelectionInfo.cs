// Stand-in for DevExpress.XtraBars.ViewInfo.BarSelectionInfo (DevExpress, not served): a bar manager's selection service;
// ClickLink clicks a link's item as the user would.
namespace DevExpress.XtraBars.ViewInfo
{
    public class BarSelectionInfo
    {
        public void ClickLink(BarItemLink link) { link.Item.OnClick(link); }
    }
}
