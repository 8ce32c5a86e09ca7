// Stand-in for ActiproSoftware.Windows.Controls.Navigation.BreadcrumbConvertItemEventArgs (the argument of the
// breadcrumb's ConvertItem event; Find SQL's handler reads none of it).
using System;

namespace ActiproSoftware.Windows.Controls.Navigation
{
    public class BreadcrumbConvertItemEventArgs : EventArgs { }
}
