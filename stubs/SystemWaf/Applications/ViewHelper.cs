// Stand-in for System.Waf.Applications.ViewHelper: finds a view's view model, which ViewModel made the view's
// DataContext.
namespace System.Waf.Applications
{
    public static class ViewHelper
    {
        public static ViewModel GetViewModel(this IView view)
        {
            return view.DataContext as ViewModel;
        }

        public static T GetViewModel<T>(this IView view) where T : ViewModel
        {
            return view.DataContext as T;
        }
    }
}
