// Stand-in for DevExpress.Utils.VertAlignment (DevExpress, not served): vertical alignment of text.
namespace DevExpress.Utils
{
    public enum VertAlignment { Default, Top, Center, Bottom }
}
