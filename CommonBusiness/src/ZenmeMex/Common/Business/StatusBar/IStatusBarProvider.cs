/*
 * Declares a component that is given a status bar notification service to use.
 */
namespace ZenmeMex.Common.Business.StatusBar
{
    public interface IStatusBarProvider
    {
        void ActivateStatusBarNotificationService(IStatusBarNotificationService aService);
    }
}
