// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsDetail (DevExpress, not served): master-detail options.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        private bool FEnableMasterViewMode = true;

        public virtual bool EnableMasterViewMode { get { return FEnableMasterViewMode; } set { FEnableMasterViewMode = value; } }
        public bool ShowDetailTabs { get; set; } = true;
    }
}
