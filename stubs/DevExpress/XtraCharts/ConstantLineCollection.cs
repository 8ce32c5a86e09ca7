// Stand-in for DevExpress.XtraCharts.ConstantLineCollection (DevExpress, not served): the constant lines of an axis.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class ConstantLineCollection : Collection<ConstantLine>
    {
        public void AddRange(ConstantLine[] lines) { foreach (ConstantLine l in lines) Add(l); }
    }
}
