// ZenmeMex.Common.Applications.Interfaces.IModuleController (written from its callers: 012's ModuleController and the
// SQL Server start): a module's entry, which its host gets from MEF and initializes (the module adds its tab).
namespace ZenmeMex.Common.Applications.Interfaces
{
    public interface IModuleController
    {
        void Initialize();
    }
}
