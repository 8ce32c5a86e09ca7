// Stand-in for DevExpress.XtraGrid.Views.Card.CardView (DevExpress, not served): a view that shows each row as a card
// of "caption: value" lines, side by side; a click focuses a card.
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView : ColumnView
    {
        public CardView() : this(null) { }
        public CardView(GridControl ownerGrid) { if (ownerGrid != null) GridControl = ownerGrid; }

        public int CardWidth { get; set; } = 200;

        /// <summary>Shows every field of every card (cards are never collapsed here).</summary>
        public void ExpandAll() { LayoutChanged(); }

        protected internal override string ViewName { get { return "CardView"; } }
        internal override BaseInfoRegistrator DefaultRegistrator() { return new CardInfoRegistrator(); }

        internal override ViewDrawArgs CreateDrawArgs(GraphicsCache cache, PaintEventArgs e)
        {
            return new ViewDrawArgs(cache, ViewInfo, GridControl.ClientRectangle) { PaintArgs = e };
        }
    }
}
