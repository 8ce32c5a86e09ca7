// Stand-in for DevExpress.Xpf.Docking.LayoutPanel: a dock panel showing its content.
using System.Windows.Controls;

namespace DevExpress.Xpf.Docking
{
    public class LayoutPanel : ContentControl
    {
        public bool ShowCaption { get; set; } = true;
    }
}
