/*
 * Marker interface with an empty body, inheriting its contract from System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISearchPageBaseView : System.Waf.Applications.IView
    {
    }
}
