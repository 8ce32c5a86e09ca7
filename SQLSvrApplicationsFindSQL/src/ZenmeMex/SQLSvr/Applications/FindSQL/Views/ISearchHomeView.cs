/*
 * View interface with no members of its own beyond System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISearchHomeView : System.Waf.Applications.IView
    {
    }
}
