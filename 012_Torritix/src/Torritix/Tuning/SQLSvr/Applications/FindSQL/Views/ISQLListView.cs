using Torritix.Tuning.Common.Applications.Views;
using System.Waf.Applications;
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Views
{
    /// <summary>
    /// A layout-aware grid view of SQL with a tree of nodes.
    /// </summary>
    public interface ISQLListView :ILayoutView, IView
    {
        void ExpandAllNode();

        void CollopseAllNode();

        void ExpandFirstNode();

        void RefreshData();
    }
}
