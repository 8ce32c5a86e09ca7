// ZenmeMex.SQLSvr.Applications.Common.Views.ISelectTraceTableView (written from its callers in 012): a modal dialog view; true when
// the user confirms.
namespace ZenmeMex.SQLSvr.Applications.Common.Views
{
    public interface ISelectTraceTableView : System.Waf.Applications.IView
    {
        bool ShowDialog(object aOwner);
    }
}
