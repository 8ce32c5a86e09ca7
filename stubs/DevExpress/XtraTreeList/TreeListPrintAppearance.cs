// Stand-in for DevExpress.XtraTreeList.TreeListPrintAppearance (DevExpress, not served): how a printed tree looks.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListPrintAppearance
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }
}
