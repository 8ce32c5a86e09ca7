// Stand-in for DevExpress.XtraGrid.Views.Card.ViewInfo.CardViewInfo (DevExpress, not served): the card of each row
// (CardWidth wide, one line per visible column), laid out left to right.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraGrid.Views.Card.ViewInfo
{
    public class CardViewInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo
    {
        public CardViewInfo(CardView view) : base(view) { }

        public new CardView View { get { return (CardView)base.View; } }

        /// <summary>The bounds of each row's card, by row handle.</summary>
        public Dictionary<int, Rectangle> Cards { get; } = new Dictionary<int, Rectangle>();

        public void Calc(Font font)
        {
            Cards.Clear();
            int h = (View.VisibleColumns.Count + 1) * (font.Height + 2) + 4, x = 4;
            for (int r = 0; r < View.RowCount; r++, x += View.CardWidth + 8) Cards[r] = new Rectangle(x, 4, View.CardWidth, h);
            IsReady = true;
        }

        public int RowAt(Point p) { return Cards.Where(c => c.Value.Contains(p)).Select(c => c.Key).DefaultIfEmpty(GridControl.InvalidRowHandle).First(); }
    }
}
