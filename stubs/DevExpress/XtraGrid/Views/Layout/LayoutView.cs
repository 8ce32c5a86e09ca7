// Stand-in for the DevExpress.XtraGrid.Views.Layout namespace (DevExpress, not served): the code only imports the
// namespace, so it holds this one type (a card-like view) and nothing calls it.
using DevExpress.XtraGrid.Views.Card;

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView : CardView
    {
    }
}
