// Stand-in for DevExpress.Xpf.Charts.Axis2D: an axis with its ranges and constant lines.
using System.Windows;

namespace DevExpress.Xpf.Charts
{
    public class Axis2D : FrameworkContentElement
    {
        public AxisRange Range { get; set; } = new AxisRange();
        public AxisRange ScrollingRange { get; set; } = new AxisRange();
        public ConstantLineCollection ConstantLinesBehind { get; } = new ConstantLineCollection();
        public ConstantLineCollection ConstantLinesInFront { get; } = new ConstantLineCollection();
    }
}
