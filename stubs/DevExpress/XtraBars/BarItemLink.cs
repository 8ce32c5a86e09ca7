// Stand-in for DevExpress.XtraBars.BarItemLink (DevExpress, not served): an item shown on a bar or menu.
namespace DevExpress.XtraBars
{
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, object owner) { Item = item; Owner = owner; }

        public BarItem Item { get; private set; }
        public BarItem OwnerItem { get { return Owner as BarItem; } }
        internal object Owner { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption { get { return Item.Caption; } }
        public int ImageIndex { get { return Item.ImageIndex; } }
        public object LinkedObject { get { return Owner; } }
        public BarItemPaintStyle PaintStyle { get { return UserPaintStyle == BarItemPaintStyle.Standard ? Item.PaintStyle : UserPaintStyle; } }
        public BarItemPaintStyle UserPaintStyle { get; set; }
    }
}
