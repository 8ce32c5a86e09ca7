// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsMenu (DevExpress, not served): which context menus a grid
// view offers.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsMenu
    {
        private bool FShowAutoFilterRowItem = true;

        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public virtual bool ShowAutoFilterRowItem { get { return FShowAutoFilterRowItem; } set { FShowAutoFilterRowItem = value; } }
    }
}
