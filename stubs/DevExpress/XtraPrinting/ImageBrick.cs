// Stand-in for DevExpress.XtraPrinting.ImageBrick (DevExpress, not served): a brick showing an image.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class ImageBrick : VisualBrick
    {
        public Image Image { get; set; }

        internal override void Draw(Graphics g, RectangleF r)
        {
            base.Draw(g, r);
            if (Image != null) g.DrawImage(Image, r);
        }
    }
}
