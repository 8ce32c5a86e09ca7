// ZenmeMex.Common.Applications.Interfaces.IModuleService (written from its callers in 012): a module's main
// service; its commands report progress through the status bar it holds.
using ZenmeMex.Common.Business.StatusBar;

namespace ZenmeMex.Common.Applications.Interfaces
{
    public interface IModuleService
    {
        IStatusBarNotificationService StatusBarNotificationService { get; }
    }
}
