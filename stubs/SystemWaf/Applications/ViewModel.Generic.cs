// Stand-in for System.Waf.Applications.ViewModel<TView>: a ViewModel that reaches its view through the view's own
// interface (ViewCore).
namespace System.Waf.Applications
{
    public abstract class ViewModel<TView> : ViewModel where TView : IView
    {
        protected ViewModel(TView view) : base(view)
        {
            ViewCore = view;
        }

        protected TView ViewCore { get; }
    }
}
