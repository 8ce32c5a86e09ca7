// Stand-in for System.Waf.Applications.IView: a view whose DataContext its view model sets to itself (every WPF
// FrameworkElement already has this property, so a UserControl or Window implements it as it stands).
namespace System.Waf.Applications
{
    public interface IView
    {
        object DataContext { get; set; }
    }
}
