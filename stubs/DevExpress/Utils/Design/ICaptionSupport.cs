// Stand-in for DevExpress.Utils.Design.ICaptionSupport (DevExpress, not served): an object that has a caption.
namespace DevExpress.Utils.Design
{
    public interface ICaptionSupport
    {
        string Caption { get; }
    }
}
