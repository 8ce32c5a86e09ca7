// Stand-in for DevExpress.Utils.Serializing.XtraSerializablePropertyAttribute (DevExpress, not served): marks a
// property that layouts save.
using System;

namespace DevExpress.Utils.Serializing
{
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute
    {
    }
}
