// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.GridBand (DevExpress, not served): a band (a captioned group of
// columns) of a banded view.
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand
    {
        public GridBand() { Columns = new GridBandColumnCollection(this); }

        public string Caption { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 100;
        public int MinWidth { get; set; } = 10;
        public GridBandColumnCollection Columns { get; private set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public BandedGridView View { get; internal set; }
        public GridBandOptions OptionsBand { get; } = new GridBandOptions();

        /// <summary>The width the band takes as laid out: its shown columns' widths (its own width when it has none).</summary>
        public int VisibleWidth
        {
            get
            {
                var shown = Columns.Where(c => c.Visible).ToList();
                return shown.Count == 0 ? Width : shown.Sum(c => View?.GetVisibleWidth(c) ?? c.Width);
            }
        }
    }
}
