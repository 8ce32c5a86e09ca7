// Stand-in for DevExpress.XtraBars.BarStaticItemSize (DevExpress, not served): how a static item is sized.
namespace DevExpress.XtraBars
{
    public enum BarStaticItemSize { None, Content, Spring }
}
