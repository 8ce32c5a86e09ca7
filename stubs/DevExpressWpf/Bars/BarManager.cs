// Stand-in for DevExpress.Xpf.Bars.BarManager: shows its content; keeps the bar items declared in its Items.
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class BarManager : ContentControl
    {
        public Collection<BarItem> Items { get; } = new Collection<BarItem>();
    }
}
