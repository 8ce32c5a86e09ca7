// Stand-in for DevExpress.XtraTab.ViewInfo.PageViewInfoCollection (DevExpress, not served): the shown page headers.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraTab.ViewInfo
{
    public class PageViewInfoCollection : Collection<BaseTabPageViewInfo>
    {
        public BaseTabPageViewInfo LastPage { get { return this.LastOrDefault(); } }
    }
}
