// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItem (DevExpress, not served): an image combo box item: a
// value shown as its description.
namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description) : this(description, description, -1) { }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;

        public override string ToString() { return Description; }
    }
}
