// Stand-in for DevExpress.XtraGrid.Registrator.CardInfoRegistrator (DevExpress, not served): the parts of a CardView.
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Card.Drawing;
using DevExpress.XtraGrid.Views.Card.Handler;
using DevExpress.XtraGrid.Views.Card.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    public class CardInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "CardView"; } }
        public override BaseView CreateView(GridControl grid) { return new CardView(grid); }
        public override BaseViewInfo CreateViewInfo(BaseView view) { return new CardViewInfo((CardView)view); }
        public override BaseViewHandler CreateHandler(BaseView view) { return new CardHandler((CardView)view); }
        public override BaseViewPainter CreatePainter(BaseView view) { return new CardPainter((CardView)view); }
    }
}
