// Stand-in for DevExpress.XtraEditors.Controls.ByteImageConverter (DevExpress, not served): converts images to and
// from byte arrays (image file bytes).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DevExpress.XtraEditors.Controls
{
    public static class ByteImageConverter
    {
        public static Image FromByteArray(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return null;
            using (var ms = new MemoryStream(bytes)) return new Bitmap(Image.FromStream(ms));
        }

        public static byte[] ToByteArray(Image image, ImageFormat format)
        {
            if (image == null) return null;
            using (var ms = new MemoryStream()) { image.Save(ms, format); return ms.ToArray(); }
        }
    }
}
