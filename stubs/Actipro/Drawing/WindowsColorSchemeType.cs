// Stand-in for Actipro Shared (not served by any registry): the Windows colour scheme a renderer imitates.
namespace ActiproSoftware.Drawing
{
    public enum WindowsColorSchemeType
    {
        WindowsClassic,
    }
}
