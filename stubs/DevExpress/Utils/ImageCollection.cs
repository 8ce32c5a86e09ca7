// Stand-in for DevExpress.Utils.ImageCollection (DevExpress, not served): a list of images. No image stream ships, so
// naming a slot that holds no image fills it with a blank image of ImageSize; reading past the end gives null.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { Images = new Images(this); }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }

        public Images Images { get; private set; }
        public Size ImageSize { get; set; } = new Size(16, 16);

        /// <summary>The designer's serialized images; none ship, so the value is only kept.</summary>
        public ImageCollectionStreamer ImageStream { get; set; }

        public void AddImage(Image image) { Images.Add(image); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
