// Stand-in for DevExpress.Utils.AppearanceOptions (DevExpress, not served): which appearance values are in use.
namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImageIndex { get; set; }
        public bool UseImageList { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }
}
