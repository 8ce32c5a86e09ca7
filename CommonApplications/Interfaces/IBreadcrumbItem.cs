// ZenmeMex.Common.Applications.Interfaces.IBreadcrumbItem (written from its users in 012): a node of the breadcrumb
// bar: the name it shows and the sub-items its drop-down lists.
using System.Collections;

namespace ZenmeMex.Common.Applications.Interfaces
{
    public interface IBreadcrumbItem
    {
        string BreadcrumbName { get; }
        IList BreadcrumbSubItemList { get; }
    }
}
