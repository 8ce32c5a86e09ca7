// Stand-in for DevExpress.XtraGrid.Views.Card.Drawing.CardPainter (DevExpress, not served): draws each card: the row's
// "caption: value" lines in a frame, the focused card highlighted.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Card.ViewInfo;

namespace DevExpress.XtraGrid.Views.Card.Drawing
{
    public class CardPainter : BaseViewPainter
    {
        public CardPainter(CardView view) : base(view) { }

        /// <summary>
        /// Each call recalculates the layout and paints every card with system colors and plain
        /// "caption: value" text, whereas the DevExpress painter draws cards with appearances and a
        /// card caption and shows each field's caption and value separately.
        /// </summary>
        public override void Draw(ViewDrawArgs e)
        {
            var v = (CardView)View;
            Font f = v.GridControl.Font;
            var vi = (CardViewInfo)e.ViewInfo;
            vi.Calc(f);
            e.Graphics.Clear(v.GridControl.BackColor);
            foreach (var card in vi.Cards)
            {
                bool focused = card.Key == v.FocusedRowHandle;
                e.Graphics.FillRectangle(focused ? SystemBrushes.Highlight : SystemBrushes.Window, card.Value);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, card.Value);
                int y = card.Value.Y + 2;
                foreach (GridColumn c in v.VisibleColumns)
                {
                    TextRenderer.DrawText(e.Graphics, c.GetCaption() + ": " + v.GetRowCellDisplayText(card.Key, c), f,
                        new Rectangle(card.Value.X + 4, y, card.Value.Width - 8, f.Height), focused ? SystemColors.HighlightText : SystemColors.WindowText, TextFormatFlags.EndEllipsis);
                    y += f.Height + 2;
                }
            }
        }
    }
}
