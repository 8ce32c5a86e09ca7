/*
 * Declares an empty view interface that only extends the System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISQLProfilerCriteriaWindow : System.Waf.Applications.IView
    {
    }
}
