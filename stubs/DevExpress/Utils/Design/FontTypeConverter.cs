// Stand-in for DevExpress.Utils.Design.FontTypeConverter (DevExpress, not served): the design-time converter named on
// font properties; WinForms' font converter.
using System.Drawing;

namespace DevExpress.Utils.Design
{
    public class FontTypeConverter : FontConverter
    {
    }
}
