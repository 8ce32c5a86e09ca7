// Written for the build: no copy came with the source. The dialog TCommon shows when the .NET
// Framework the program needs is not installed; its texts are rcCommon's FrameworkWarning*.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    public class frmFrameworkWarning : BaseXtraForm
    {
        public frmFrameworkWarning()
        {
            Text = rcCommon.FrameworkWarningTitle_ForSQLSvr;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            LabelControl label = new LabelControl();
            label.Text = TBaseCommon.DatabaseType == TDatabaseType.DB2ZOS ? rcCommon.FrameworkWarningText_ForDB2zOS : rcCommon.FrameworkWarningText_ForSQLSvr;
            label.Dock = DockStyle.Fill;
            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
