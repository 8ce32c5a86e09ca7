/*
 * Lets a component receive the status bar service it should use.
 */
namespace Torritix.Tuning.Common.Business.StatusBar
{
	public interface IStatusBarProvider
	{
		void ActivateStatusBarNotificationService(IStatusBarNotificationService aService);
	}
}
