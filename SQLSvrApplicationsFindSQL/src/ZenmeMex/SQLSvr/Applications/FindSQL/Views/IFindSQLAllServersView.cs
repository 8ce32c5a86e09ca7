/*
 * View contract with no members beyond the System.Waf IView it derives from.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFindSQLAllServersView : System.Waf.Applications.IView
    {
    }
}
