// Members of ISQLListView that the built controllers call (SummaryPageBaseController, SQLDetailMainController,
// SQLListViewModel) and this copy of the view lacked. Its grid shows flat rows: there are no nodes to expand or collapse.
namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    internal partial class SQLListView
    {
        public void ExpandAllNode() { }

        public void CollopseAllNode() { }

        public void ExpandFirstNode() { }

        public void RefreshData()
        {
            grid.RefreshData();
        }
    }
}
