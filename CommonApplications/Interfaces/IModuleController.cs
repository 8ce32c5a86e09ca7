namespace ZenmeMex.Common.Applications.Interfaces
{
    public interface IModuleController
    {
    }
}
