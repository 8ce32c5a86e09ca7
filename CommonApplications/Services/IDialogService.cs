// ZenmeMex.Common.Applications.Services.IDialogService (written from its callers in 012): shows a view model's view
// as a modal dialog over an owner view; true when the user confirms.
using System.Waf.Applications;

namespace ZenmeMex.Common.Applications.Services
{
    public interface IDialogService
    {
        bool ShowDialog(IView aOwner, object aViewModel);
    }
}
