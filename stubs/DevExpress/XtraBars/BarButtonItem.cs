// Stand-in for DevExpress.XtraBars.BarButtonItem (DevExpress, not served): a button on a bar or menu.
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : this(manager, caption, -1) { }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) { Manager = manager; Caption = caption; ImageIndex = imageIndex; }
    }
}
