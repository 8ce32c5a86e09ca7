/*
 * Memberless marker view that extends the System.Waf IView and adds nothing.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFSSummaryStatView : System.Waf.Applications.IView
    {
    }
}
