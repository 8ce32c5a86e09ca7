/*
 * Marker interface with no members, deriving only from the System.Waf IView contract.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IDashboardView : System.Waf.Applications.IView
    {
    }
}
