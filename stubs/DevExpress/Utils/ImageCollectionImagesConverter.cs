// Stand-in for DevExpress.Utils.ImageCollectionImagesConverter (DevExpress, not served): the design-time converter
// named on image-index properties; the plain type converter's behaviour.
using System.ComponentModel;

namespace DevExpress.Utils
{
    public class ImageCollectionImagesConverter : Int32Converter
    {
    }
}
