// Stand-in for DevExpress.XtraReports.UI.DetailReportBand (DevExpress, not served): a report nested in a report band, with
// its own bands, printed where the band stands: its header, then its detail band and nested reports (by Level) once per
// row of its DataSource (once when it has none), then its footer.
using System.Collections;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class DetailReportBand : Band
    {
        private IList FRows;

        public BandCollection Bands { get; } = new BandCollection();
        public int Level { get; set; }
        public string DataMember { get; set; } = string.Empty;
        public object DataSource { get; set; }
        public int CurrentRowIndex { get; private set; }
        internal override int Order { get { return 1; } }

        /// <summary>The DataSource row being printed.</summary>
        public object GetCurrentRow() { return FRows != null && CurrentRowIndex < FRows.Count ? FRows[CurrentRowIndex] : null; }

        internal override float RenderBand(PrintingSystemBase ps, PointF origin)
        {
            RaiseBeforePrint();
            if (!Visible) return 0;
            FRows = DataSource is IEnumerable e && !(DataSource is string) ? e.Cast<object>().ToList() : null;
            float y = origin.Y;
            foreach (Band b in Bands.OfType<ReportHeaderBand>()) y += b.RenderBand(ps, new PointF(origin.X, y));
            for (CurrentRowIndex = 0; CurrentRowIndex < (FRows == null ? 1 : FRows.Count); CurrentRowIndex++)
            {
                foreach (Band b in Bands.OfType<DetailBand>()) y += b.RenderBand(ps, new PointF(origin.X, y));
                foreach (DetailReportBand b in Bands.OfType<DetailReportBand>().OrderBy(d => d.Level)) y += b.RenderBand(ps, new PointF(origin.X, y));
            }
            foreach (Band b in Bands.OfType<ReportFooterBand>()) y += b.RenderBand(ps, new PointF(origin.X, y));
            return y - origin.Y;
        }

        internal override void Render(PrintingSystemBase ps, PointF origin) { RenderBand(ps, origin); }
    }
}
