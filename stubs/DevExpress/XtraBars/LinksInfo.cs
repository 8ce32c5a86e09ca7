// Stand-in for DevExpress.XtraBars.LinksInfo (DevExpress, not served): the stored links of a bar or menu; adding one
// adds its link.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection FLinks;

        internal LinksInfo(BarItemLinkCollection links) { FLinks = links; }

        public void AddRange(LinkPersistInfo[] infos) { foreach (LinkPersistInfo i in infos) Add(i); }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            BarItemLink link = FLinks.Add(item.Item);
            link.BeginGroup = item.BeginGroup;
            link.Visible = item.Visible;
            if ((item.UserDefines & BarLinkUserDefines.PaintStyle) != 0) link.UserPaintStyle = item.PaintStyle;
        }
    }
}
