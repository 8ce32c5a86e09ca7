// ZenmeMex.Common.Applications.Interfaces.IDeletableBreadcrumbInfo (written from its callers in 012): a breadcrumb
// item whose object can be deleted, after which the breadcrumb drops it.
namespace ZenmeMex.Common.Applications.Interfaces
{
    public interface IDeletableBreadcrumbInfo : IBreadcrumbInfo
    {
        bool Deleted { get; }
    }
}
