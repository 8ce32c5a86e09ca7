// Stand-in for DevExpress.Xpf.Docking.LayoutGroup: lays its items (groups and panels) out in a row or a column.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Docking
{
    public class LayoutGroup : ItemsControl
    {
        private Orientation FOrientation;

        public LayoutGroup()
        {
            Orientation = Orientation.Horizontal;
        }

        public Orientation Orientation
        {
            get { return FOrientation; }
            set
            {
                FOrientation = value;
                var lPanel = new FrameworkElementFactory(typeof(StackPanel));
                lPanel.SetValue(StackPanel.OrientationProperty, value);
                ItemsPanel = new ItemsPanelTemplate(lPanel);
            }
        }
    }
}
