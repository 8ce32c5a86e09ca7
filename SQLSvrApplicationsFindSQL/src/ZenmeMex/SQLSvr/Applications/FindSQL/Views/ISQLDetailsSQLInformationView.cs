/*
 * Empty interface whose only contract is the inherited System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISQLDetailsSQLInformationView : System.Waf.Applications.IView
    {
    }
}
