using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>Images the Oracle pages draw in grid cells (written from their callers).</summary>
    public static class TOracleCommonDraw
    {
        private static byte[] FTransparentGif;

        /// <summary>A one-pixel transparent GIF, for cells that show no image.</summary>
        public static byte[] TransparentGifInByteArray
        {
            get
            {
                if (FTransparentGif == null)
                    using (Bitmap bitmap = new Bitmap(1, 1))
                    using (MemoryStream stream = new MemoryStream())
                    {
                        bitmap.SetPixel(0, 0, Color.Transparent);
                        bitmap.Save(stream, ImageFormat.Gif);
                        FTransparentGif = stream.ToArray();
                    }
                return FTransparentGif;
            }
        }
    }
}
