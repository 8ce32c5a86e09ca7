// Stand-in for DevExpress.XtraBars.LinkPersistInfo (DevExpress, not served): a link as a designer stores it, with the
// settings (UserDefines) that the link keeps for itself instead of taking the item's.
using System.Drawing;

namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item)
        {
            UserDefines = userDefines; PaintStyle = paintStyle;
        }

        /// <summary>
        /// mostRecentlyUsed is accepted and then dropped in this stub, while DevExpress keeps it as
        /// the link's MostRecentlyUsed setting.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
            : this(item, beginGroup)
        {
            UserDefines = userDefines; Caption = caption; Visible = visible; Width = width;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(userDefines, item, caption, beginGroup, mostRecentlyUsed, visible, width)
        {
            Glyph = glyph; PaintStyle = paintStyle;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public BarLinkUserDefines UserDefines { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public string Caption { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public Image Glyph { get; set; }
    }
}
