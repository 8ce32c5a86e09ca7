// Stand-in for DevExpress.XtraLayout.OptionsFocus (DevExpress, not served).
namespace DevExpress.XtraLayout
{
    public class OptionsFocus
    {
        public bool AllowFocusControlOnActivatedTabPage { get; set; }
        public bool AllowFocusControlOnLabelClick { get; set; }
        public bool EnableAutoTabOrder { get; set; } = true;
    }
}
