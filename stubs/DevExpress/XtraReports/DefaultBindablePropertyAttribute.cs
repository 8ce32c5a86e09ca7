// Stand-in for DevExpress.XtraReports.DefaultBindablePropertyAttribute (DevExpress, not served): names the property a
// report control binds to by default.
using System;

namespace DevExpress.XtraReports
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultBindablePropertyAttribute : Attribute
    {
        public DefaultBindablePropertyAttribute(string name) { Name = name; }

        public string Name { get; private set; }
    }
}
