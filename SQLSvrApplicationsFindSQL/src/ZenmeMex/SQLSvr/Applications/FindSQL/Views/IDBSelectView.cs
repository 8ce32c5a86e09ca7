/*
 * Empty view contract that adds nothing to the System.Waf IView it extends.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IDBSelectView : System.Waf.Applications.IView
    {
    }
}
