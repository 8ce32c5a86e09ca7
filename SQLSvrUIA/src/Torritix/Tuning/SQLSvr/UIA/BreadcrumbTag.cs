/*
 * Holds what a breadcrumb item needs to return to a page: the content page, a tag object, the
 * item's source type and, optionally, the grid view and row handle to refocus.
 */
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.SQLSvr.UIA
{
    public class BreadcrumbTag
    {
        public object Tag;
        public UIAControl ContentPage;
        public GridView FocusGridView;
        public int FocusRowHandle;
        public BreadCrumbItemSourceType ItemSourceType;

        public BreadcrumbTag(UIAControl aContentPage, object aTag, BreadCrumbItemSourceType aItemSourceType)
        {
            Tag = aTag;
            ContentPage = aContentPage;
            ItemSourceType = aItemSourceType;
        }

        /// <summary>
        /// Only a set FocusGridView decides this; FocusRowHandle is not checked.
        /// </summary>
        public bool HasToRestoreFocus()
        {
            return FocusGridView != null;
        }
    }
}
