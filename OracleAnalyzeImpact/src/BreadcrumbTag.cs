/*
 * Carries what a breadcrumb item needs to navigate back: the content page, a tag object, its
 * source type, and optionally a grid view and row handle to refocus. The constructor leaves
 * FocusGridView null, so HasToRestoreFocus stays false until a caller assigns it, and
 * FocusRowHandle only matters once it is set.
 */
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class BreadcrumbTag
    {
        public object Tag;
        public AIMControl ContentPage;
        public GridView FocusGridView;
        public int FocusRowHandle;
        public BreadCrumbItemSourceType ItemSourceType;

        public BreadcrumbTag(AIMControl aContentPage, object aTag, BreadCrumbItemSourceType aItemSourceType)
        {
            Tag = aTag;
            ContentPage = aContentPage;
            ItemSourceType = aItemSourceType;
        }

        public bool HasToRestoreFocus()
        {
            return FocusGridView != null;
        }
    }
}
