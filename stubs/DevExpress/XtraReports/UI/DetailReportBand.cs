// Stand-in for DevExpress.XtraReports.UI.DetailReportBand (DevExpress, not served): a report nested in a report band, with
// its own bands, printed where the band stands.
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class DetailReportBand : Band
    {
        public BandCollection Bands { get; } = new BandCollection();
        public int Level { get; set; }
        public string DataMember { get; set; } = string.Empty;
        public object DataSource { get; set; }
        internal override int Order { get { return 1; } }

        internal override void Render(PrintingSystemBase ps, PointF origin)
        {
            if (!Visible) return;
            float y = origin.Y;
            foreach (Band b in Bands.OrderBy(b => b.Order))
            {
                foreach (XRControl c in b) c.Render(ps, new PointF(origin.X, y));
                y += b.HeightF;
            }
        }
    }
}
