// Stand-in for DevExpress.XtraLayout.OptionsCustomizationForm (DevExpress, not served).
using System.Drawing;

namespace DevExpress.XtraLayout
{
    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }
}
