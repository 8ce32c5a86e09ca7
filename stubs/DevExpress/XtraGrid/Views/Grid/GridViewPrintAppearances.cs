// Stand-in for DevExpress.XtraGrid.Views.Grid.GridViewPrintAppearances (DevExpress, not served): the appearance of
// each part of a printed grid view.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridViewPrintAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
    }
}
