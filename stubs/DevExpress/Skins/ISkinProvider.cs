// Stand-in for DevExpress.Skins.ISkinProvider (DevExpress, not served): what names a skin.
namespace DevExpress.Skins
{
    public interface ISkinProvider
    {
        string SkinName { get; }
    }
}
