// Stand-in for DevExpress.Xpf.Charts.AxisRange: an axis's shown range in internal (numeric) values; NaN = automatic.
using System.Windows;

namespace DevExpress.Xpf.Charts
{
    public class AxisRange : FrameworkContentElement
    {
        public double MinValueInternal { get; set; } = double.NaN;
        public double MaxValueInternal { get; set; } = double.NaN;
        public double ActualMinValueInternal { get { return double.IsNaN(MinValueInternal) ? 0 : MinValueInternal; } }

        public void SetAuto()
        {
            MinValueInternal = double.NaN;
            MaxValueInternal = double.NaN;
        }
    }
}
