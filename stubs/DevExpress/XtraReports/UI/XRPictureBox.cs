// Stand-in for DevExpress.XtraReports.UI.XRPictureBox (DevExpress, not served): an image on a report.
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }

        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks) { return new ImageBrick(); }

        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            base.PutStateToBrick(brick, ps);
            if (brick is ImageBrick i) i.Image = Image;
        }
    }
}
