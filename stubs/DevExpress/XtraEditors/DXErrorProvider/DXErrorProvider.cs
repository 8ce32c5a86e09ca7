// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress, not served): shows an error icon and
// text next to a control (a WinForms ErrorProvider).
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : base(container) { }
    }
}
