// Stand-in for DevExpress.Utils.Editors.ObjectEditorTypeConverter (DevExpress, not served): the design-time converter
// named on object properties; the expandable object converter.
using System.ComponentModel;

namespace DevExpress.Utils.Editors
{
    public class ObjectEditorTypeConverter : ExpandableObjectConverter
    {
    }
}
