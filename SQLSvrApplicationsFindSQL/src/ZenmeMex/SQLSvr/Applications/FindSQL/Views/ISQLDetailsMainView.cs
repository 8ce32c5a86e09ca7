/*
 * View contract that adds no members to the System.Waf IView it extends.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISQLDetailsMainView : System.Waf.Applications.IView
    {
    }
}
