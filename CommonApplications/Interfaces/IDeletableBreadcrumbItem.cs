// ZenmeMex.Common.Applications.Interfaces.IDeletableBreadcrumbItem (written from its users in 012): a breadcrumb
// node whose object can be deleted, after which the bar drops it.
namespace ZenmeMex.Common.Applications.Interfaces
{
    public interface IDeletableBreadcrumbItem : IBreadcrumbItem
    {
        bool Deleted { get; }
    }
}
