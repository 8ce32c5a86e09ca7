/*
 * Marker view type with an empty body, extending only the System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISQLDetailsExplainPlanView : System.Waf.Applications.IView
    {
    }
}
