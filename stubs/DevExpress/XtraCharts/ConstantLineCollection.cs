// Stand-in for DevExpress.XtraCharts.ConstantLineCollection (DevExpress, not served): the constant lines of an axis.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class ConstantLineCollection : Collection<ConstantLine>
    {
        /// <summary>The axis holding the lines.</summary>
        internal AxisBase Axis { get; set; }

        public void AddRange(ConstantLine[] lines) { foreach (ConstantLine l in lines) Add(l); }

        protected override void InsertItem(int index, ConstantLine item) { item.Collection = this; base.InsertItem(index, item); }
        protected override void SetItem(int index, ConstantLine item) { item.Collection = this; base.SetItem(index, item); }
    }
}
