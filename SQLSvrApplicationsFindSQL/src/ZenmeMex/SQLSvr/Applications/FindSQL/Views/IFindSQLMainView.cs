/*
 * Declares a view interface with no members, extending only System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFindSQLMainView : System.Waf.Applications.IView
    {
    }
}
