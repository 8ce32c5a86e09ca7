// Stand-in for DevExpress.XtraGrid.Views.Card.Handler.CardHandler (DevExpress, not served): a click focuses the card
// under the mouse.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Card.ViewInfo;

namespace DevExpress.XtraGrid.Views.Card.Handler
{
    public class CardHandler : BaseViewHandler
    {
        public CardHandler(CardView view) : base(view) { }

        protected internal override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var v = (CardView)View;
            int row = ((CardViewInfo)v.GetViewInfo()).RowAt(e.Location);
            if (v.IsValidRowHandle(row)) v.FocusedRowHandle = row;
        }
    }
}
