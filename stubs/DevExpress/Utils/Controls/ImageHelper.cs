// Stand-in for DevExpress.Utils.Controls.ImageHelper (DevExpress, not served): image helpers.
using System.Drawing;

namespace DevExpress.Utils.Controls
{
    public static class ImageHelper
    {
        /// <summary>A copy of image whose bottom-left pixel colour is transparent (null for null).</summary>
        public static Image MakeTransparent(Image image)
        {
            if (image == null) return null;
            var bmp = new Bitmap(image);
            bmp.MakeTransparent(bmp.GetPixel(0, bmp.Height - 1));
            return bmp;
        }
    }
}
