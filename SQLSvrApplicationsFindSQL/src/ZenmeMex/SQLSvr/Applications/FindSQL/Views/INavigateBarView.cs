/*
 * Declares no members and simply extends the System.Waf IView contract.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface INavigateBarView : System.Waf.Applications.IView
    {
    }
}
