using System.Windows.Forms;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// The small dialog that ucVirtualIndex moves its add-available-index panel into and shows at the
    /// mouse (written from ucVirtualIndex, its only caller).
    /// </summary>
    public class frmAddAvailableIndex : DevExpress.XtraEditors.XtraForm
    {
        public frmAddAvailableIndex()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Size = new System.Drawing.Size(420, 300);
        }
    }
}
