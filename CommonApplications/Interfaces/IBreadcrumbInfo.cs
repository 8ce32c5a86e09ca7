// ZenmeMex.Common.Applications.Interfaces.IBreadcrumbInfo (written from its callers in 012): what a breadcrumb item
// shows, and sorts by.
namespace ZenmeMex.Common.Applications.Interfaces
{
    public interface IBreadcrumbInfo
    {
        string BreadcrumbName { get; }
    }
}
