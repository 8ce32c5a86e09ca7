// ZenmeMex.Common.Presentation.ActiproControls.APBreadcrumb (written from 015's XAML): the product's breadcrumb.
namespace ZenmeMex.Common.Presentation.ActiproControls
{
    public class APBreadcrumb : ActiproSoftware.Windows.Controls.Navigation.Breadcrumb { }
}
