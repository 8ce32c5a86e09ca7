// ZenmeMex.Common.Applications.Services.IShellService (written from its callers in 012): the window that hosts the
// module (owner of its dialogs) and the view shown in it.
namespace ZenmeMex.Common.Applications.Services
{
    public interface IShellService
    {
        object ShellView { get; }
        object ContentView { get; set; }
    }
}
