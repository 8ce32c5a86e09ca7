// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridView (DevExpress, not served): a grid view whose columns
// belong to bands; the columns show in one header row, in order.
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid.Customization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Customization;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// Factory overrides hand the base grid view banded columns, banded options, a banded
    /// customization form and registrator, and Bands is created with this view as owner.
    /// </summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() : this(null) { }
        public BandedGridView(GridControl ownerGrid) : base(ownerGrid) { Bands = new GridBandCollection(this); }

        public GridBandCollection Bands { get; private set; }
        public new BandedGridColumnCollection Columns { get { return (BandedGridColumnCollection)base.Columns; } }
        public new BandedGridOptionsView OptionsView { get { return (BandedGridOptionsView)base.OptionsView; } }

        protected internal override string ViewName { get { return "BandedGridView"; } }
        internal override BaseInfoRegistrator DefaultRegistrator() { return new BandedGridInfoRegistrator(); }
        internal override GridColumnCollection CreateColumnCollection() { return new BandedGridColumnCollection(this); }
        internal override GridColumn CreateColumn() { return new BandedGridColumn(); }
        protected override ColumnViewOptionsView CreateOptionsView() { return new BandedGridOptionsView(); }
        protected override CustomizationForm CreateCustomizationForm() { return new BandedCustomizationForm(this); }
    }
}
