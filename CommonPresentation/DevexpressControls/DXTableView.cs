// ZenmeMex.Common.Presentation.DevexpressControls.DXTableView (written from 015's XAML): the product's table view.
namespace ZenmeMex.Common.Presentation.DevexpressControls
{
    public class DXTableView : DevExpress.Xpf.Grid.TableView { }
}
