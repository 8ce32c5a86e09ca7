// Stand-in for DevExpress.XtraCharts.SecondaryAxisXCollection (DevExpress, not served).
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class SecondaryAxisXCollection : Collection<SecondaryAxisX>
    {
        public void AddRange(SecondaryAxisX[] axes) { foreach (SecondaryAxisX a in axes) Add(a); }
    }
}
