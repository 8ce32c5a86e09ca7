// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsSelection (DevExpress, not served): selection options
// (one focused row, or many selected rows).
namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }
}
