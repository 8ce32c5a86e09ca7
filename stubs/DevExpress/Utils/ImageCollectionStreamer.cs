// Stand-in for DevExpress.Utils.ImageCollectionStreamer (DevExpress, not served): the serialized images of an
// ImageCollection as a designer stores them.
namespace DevExpress.Utils
{
    public class ImageCollectionStreamer
    {
    }
}
