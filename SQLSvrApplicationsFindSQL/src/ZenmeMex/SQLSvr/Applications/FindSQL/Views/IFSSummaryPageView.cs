/*
 * Empty view interface; its whole contract is inherited from System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFSSummaryPageView : System.Waf.Applications.IView
    {
    }
}
