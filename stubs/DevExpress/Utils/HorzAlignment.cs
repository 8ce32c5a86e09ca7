// Stand-in for DevExpress.Utils.HorzAlignment (DevExpress, not served): horizontal alignment of text or an image.
namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
}
