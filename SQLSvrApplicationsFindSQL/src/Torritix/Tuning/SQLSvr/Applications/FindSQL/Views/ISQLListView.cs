/*
 * List view with layout support, methods that act on its nodes, and a data refresh method.
 */
using ZenmeMex.Common.Applications.Views;
using System.Waf.Applications;
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISQLListView :ILayoutView, IView
    {
        void ExpandAllNode();

        void CollopseAllNode();

        void ExpandFirstNode();

        void RefreshData();
    }
}
