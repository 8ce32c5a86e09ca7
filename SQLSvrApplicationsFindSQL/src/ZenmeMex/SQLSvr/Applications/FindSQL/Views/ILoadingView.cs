/*
 * Empty marker view; every member it has comes from System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ILoadingView : System.Waf.Applications.IView
    {
    }
}
