// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsView (DevExpress, not served): display options of a
// column view.
namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowViewCaption { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }
}
