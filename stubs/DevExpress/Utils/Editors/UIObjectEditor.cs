// Stand-in for DevExpress.Utils.Editors.UIObjectEditor (DevExpress, not served): the design-time editor named on
// object properties; the plain UI type editor.
using System.Drawing.Design;

namespace DevExpress.Utils.Editors
{
    public class UIObjectEditor : UITypeEditor
    {
    }
}
