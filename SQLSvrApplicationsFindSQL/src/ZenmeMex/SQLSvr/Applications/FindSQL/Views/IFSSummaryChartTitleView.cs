/*
 * Declares no members of its own and only extends the System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFSSummaryChartTitleView : System.Waf.Applications.IView
    {
    }
}
