// Stand-in for DevExpress.XtraTreeList.Localization.TreeListLocalizer (DevExpress, not served): the tree's texts.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraTreeList.Localization
{
    public class TreeListLocalizer : XtraLocalizer<TreeListStringId>
    {
        private static TreeListLocalizer FActive = new TreeListLocalizer();

        public static TreeListLocalizer Active { get { return FActive; } set { FActive = value ?? new TreeListLocalizer(); } }
    }
}
