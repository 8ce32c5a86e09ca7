// Stand-in for DevExpress.Xpf.Charts.CrosshairOptions.
using System.Windows;

namespace DevExpress.Xpf.Charts
{
    public class CrosshairOptions : FrameworkContentElement
    {
        public bool ShowCrosshairLabels { get; set; } = true;
        public bool ShowArgumentLine { get; set; }
    }
}
