// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo (DevExpress, not served): a shown group row
// and its text.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridGroupRowInfo : GridRowInfo
    {
        public GridGroupRowInfo(int rowHandle, int visibleIndex) : base(rowHandle, visibleIndex) { }

        public string GroupText { get; set; }
        /// <summary>The grouped column, the row's group value and its text.</summary>
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public object EditValue { get; set; }
        public string GroupValueText { get; set; }
    }
}
