// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonPreferredConstructorAttribute (DevExpress, not served): marks
// the constructor a designer uses for an editor button.
using System;

namespace DevExpress.XtraEditors.Controls
{
    [AttributeUsage(AttributeTargets.Constructor)]
    public class EditorButtonPreferredConstructorAttribute : Attribute
    {
    }
}
