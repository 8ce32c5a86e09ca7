// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection (DevExpress, not served).
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items) { foreach (ImageComboBoxItem i in items) Add(i); }
    }
}
