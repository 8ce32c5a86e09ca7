// Stand-in for ActiproSoftware.Windows.Controls.Navigation.Breadcrumb: shows its items in a row; offers the
// ConvertItem event the view handles.
using System;
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Navigation
{
    public class Breadcrumb : ItemsControl
    {
        public event EventHandler<BreadcrumbConvertItemEventArgs> ConvertItem;

        public Breadcrumb()
        {
            var lPanel = new FrameworkElementFactory(typeof(StackPanel));
            lPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(lPanel);
        }
    }
}
