// Stand-in for Actipro WinUICore (not served by any registry): marker of an object that renders a control.
namespace ActiproSoftware.WinUICore
{
    public interface IUIRenderer { }
}
