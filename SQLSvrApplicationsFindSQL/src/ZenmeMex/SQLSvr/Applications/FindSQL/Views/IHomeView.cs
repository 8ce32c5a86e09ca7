/*
 * View interface with no members, adding nothing to System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IHomeView : System.Waf.Applications.IView
    {
    }
}
