// Stand-in for DevExpress.XtraBars.BarItemPaintStyle (DevExpress, not served): whether an item shows its caption, its
// glyph or both.
namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
}
