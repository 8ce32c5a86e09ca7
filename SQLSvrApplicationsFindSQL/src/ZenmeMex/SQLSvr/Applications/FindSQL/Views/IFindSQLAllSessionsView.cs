/*
 * Marker interface that adds no members to the System.Waf IView it extends.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFindSQLAllSessionsView : System.Waf.Applications.IView
    {
    }
}
