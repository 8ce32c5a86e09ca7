// Stand-in for DevExpress.XtraGrid.ControlNavigator (DevExpress, not served): the record navigator a grid can embed;
// the stand-in grid shows none, so its settings are only kept.
namespace DevExpress.XtraGrid
{
    public class ControlNavigator
    {
        public bool AllowDrop { get; set; }
    }
}
