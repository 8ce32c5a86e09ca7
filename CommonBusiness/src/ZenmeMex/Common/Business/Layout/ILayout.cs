/*
 * Declares layout persistence for a product module: save, load and restore.
 */
namespace ZenmeMex.Common.Business.Layout
{
    public interface ILayout
    {
        bool IsSupportedModule(TBaseCommon.ProductModule aModule);
        void SaveLayout();
        void LoadLayout();
        void RestoreLayout();
    }
}
