// Stand-in for DevExpress.XtraBars.LinkPersistInfo (DevExpress, not served): a link as a designer stores it.
namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
    }
}
