/*
 * Memberless view interface whose whole contract is inherited from System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISQLClassificationView : System.Waf.Applications.IView
    {
    }
}
