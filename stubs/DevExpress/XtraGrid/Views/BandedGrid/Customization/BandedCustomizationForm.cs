// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.Customization.BandedCustomizationForm (DevExpress, not served):
// the customization form of a banded view.
using DevExpress.XtraGrid.Views.Grid.Customization;

namespace DevExpress.XtraGrid.Views.BandedGrid.Customization
{
    public class BandedCustomizationForm : CustomizationForm
    {
        public BandedCustomizationForm(BandedGridView view) : base(view) { }
    }
}
