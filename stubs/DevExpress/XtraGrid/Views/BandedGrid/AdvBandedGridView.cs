// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView (DevExpress, not served): a banded grid view
// whose columns may sit in several header rows (RowIndex).
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView() : this(null) { }
        public AdvBandedGridView(GridControl ownerGrid) : base(ownerGrid) { }

        public new AdvBandedGridOptionsView OptionsView { get { return (AdvBandedGridOptionsView)base.OptionsView; } }

        protected internal override string ViewName { get { return "AdvBandedGridView"; } }
        internal override BaseInfoRegistrator DefaultRegistrator() { return new AdvBandedGridInfoRegistrator(); }
        protected override ColumnViewOptionsView CreateOptionsView() { return new AdvBandedGridOptionsView(); }
    }
}
