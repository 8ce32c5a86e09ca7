/*
 * Memberless view contract that inherits everything from the System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFindSQLSummaryView : System.Waf.Applications.IView
    {
    }
}
