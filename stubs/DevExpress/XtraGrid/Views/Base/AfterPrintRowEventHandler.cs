// Stand-in for DevExpress.XtraGrid.Views.Base.AfterPrintRowEventHandler (DevExpress, not served).
using DevExpress.XtraGrid.Views.Printing;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void AfterPrintRowEventHandler(object sender, PrintRowEventArgs e);
}
