// Stand-in for DevExpress.XtraCharts.SecondaryAxisYCollection (DevExpress, not served).
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class SecondaryAxisYCollection : Collection<SecondaryAxisY>
    {
        public void AddRange(SecondaryAxisY[] axes) { foreach (SecondaryAxisY a in axes) Add(a); }
    }
}
