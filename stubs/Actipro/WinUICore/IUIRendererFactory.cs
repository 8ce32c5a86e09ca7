// Stand-in for Actipro WinUICore (not served by any registry): a factory of renderers.
namespace ActiproSoftware.WinUICore
{
    public interface IUIRendererFactory
    {
        IUIRenderer CreateRenderer();
    }
}
