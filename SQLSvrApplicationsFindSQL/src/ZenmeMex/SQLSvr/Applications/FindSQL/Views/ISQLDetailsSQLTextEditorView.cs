/*
 * Memberless marker view deriving from System.Waf IView and adding nothing.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface ISQLDetailsSQLTextEditorView : System.Waf.Applications.IView
    {
    }
}
