// Stand-in for DevExpress.XtraReports.UI.XRPictureBox (DevExpress, not served): an image on a report.
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRPictureBox : XRControl
    {
        public Image Image { get { return FImage; } set { FImage = value; if (Sizing == ImageSizeMode.AutoSize && value != null) SizeF = value.Size; } }
        /// <summary>AutoSize makes the box the image's size.</summary>
        public ImageSizeMode Sizing { get { return FSizing; } set { FSizing = value; if (value == ImageSizeMode.AutoSize && FImage != null) SizeF = FImage.Size; } }
        private Image FImage;
        private ImageSizeMode FSizing;

        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks) { return new ImageBrick(); }

        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            base.PutStateToBrick(brick, ps);
            if (brick is ImageBrick i) i.Image = Image;
        }
    }
}
