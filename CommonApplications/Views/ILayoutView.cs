// ZenmeMex.Common.Applications.Views.ILayoutView (written from its callers in 012): a view that keeps its layout.
namespace ZenmeMex.Common.Applications.Views
{
    public interface ILayoutView
    {
        void LoadLayout();
        void SaveLayout();
    }
}
