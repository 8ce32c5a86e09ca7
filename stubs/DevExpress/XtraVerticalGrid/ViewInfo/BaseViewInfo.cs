// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo.BaseViewInfo (DevExpress, not served): the layout values of a
// vertical grid (how far each row level is indented).
namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class BaseViewInfo
    {
        public BaseViewInfo(VGridControlBase grid, bool isPrinting) { Grid = grid; IsPrinting = isPrinting; }

        public VGridControlBase Grid { get; private set; }
        public bool IsPrinting { get; private set; }
        public virtual int RowIndentWidth { get { return 16; } }
    }
}
