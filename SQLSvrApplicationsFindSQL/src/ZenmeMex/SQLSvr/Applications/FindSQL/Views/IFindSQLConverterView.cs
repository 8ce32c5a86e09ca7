/*
 * Empty view type whose only contract is the inherited System.Waf IView.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFindSQLConverterView : System.Waf.Applications.IView
    {
    }
}
