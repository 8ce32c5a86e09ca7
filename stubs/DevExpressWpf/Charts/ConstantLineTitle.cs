// Stand-in for DevExpress.Xpf.Charts.ConstantLineTitle: the text shown at a constant line.
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
    public class ConstantLineTitle : ContentControl
    {
        public ConstantLineTitleAlignment Alignment { get; set; }
        public bool ShowBelowLine { get; set; }
    }
}
