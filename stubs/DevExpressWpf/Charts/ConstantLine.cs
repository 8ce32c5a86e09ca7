// Stand-in for DevExpress.Xpf.Charts.ConstantLine: a line across the diagram at an axis value (null: not shown).
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    public class ConstantLine : FrameworkContentElement
    {
        public object Value { get; set; }
        public Brush Brush { get; set; }
        public LineStyle LineStyle { get; set; } = new LineStyle();
        public ConstantLineTitle Title { get; set; }
    }
}
