// Stand-in for System.Waf.Applications.ViewModel: a Model bound to one view; it makes itself the view's
// DataContext, so the view's bindings read this view model.
using System.Waf.Foundation;

namespace System.Waf.Applications
{
    public abstract class ViewModel : Model
    {
        private readonly IView FView;

        protected ViewModel(IView view)
        {
            FView = view ?? throw new ArgumentNullException(nameof(view));
            FView.DataContext = this;
        }

        /// <summary>The view this view model drives.</summary>
        public object View => FView;
    }
}
