// ZenmeMex.Common.Applications.DataModels.BarHyperLinkDataModel (the program's own, written from its callers in
// 012): a link shown in a toolbar.
namespace ZenmeMex.Common.Applications.DataModels
{
    public class BarHyperLinkDataModel : BaseUIDataModel
    {
    }
}
