// ZenmeMex.Common.Applications.Tab.ITabItem (written from its callers in 012): a tab of a tab host.
namespace ZenmeMex.Common.Applications.Tab
{
    public interface ITabItem
    {
        string Header { get; }
        bool IsVisible { get; set; }
    }
}
