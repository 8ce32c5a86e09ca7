/*
 * Marker interface with an empty body, deriving only from the System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IHomeDesc : System.Waf.Applications.IView
    {
    }
}
