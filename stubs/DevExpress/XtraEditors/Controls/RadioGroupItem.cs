// Stand-in for DevExpress.XtraEditors.Controls.RadioGroupItem (DevExpress, not served): a choice of a radio group.
namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }

        public object Value { get; set; }
        public string Description { get; set; } = string.Empty;
        public bool Enabled { get; set; } = true;
    }
}
