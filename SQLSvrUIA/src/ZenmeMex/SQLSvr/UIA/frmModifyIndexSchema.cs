// Written from its caller (ucUIAGenIndexScriptMidUI.btnSchema_ItemClick); no file held it. Asks for the schema that the
// selected recommended indexes go to.
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.SQLSvr.UIA
{
    public class frmModifyIndexSchema : XtraForm
    {
        public readonly ComboBoxEdit cmbSchema = new ComboBoxEdit { Dock = DockStyle.Top };

        public frmModifyIndexSchema()
        {
            Text = "Schema";
            UIAFormButtons.Add(this, cmbSchema);
        }
    }

    /// <summary>The OK and Cancel buttons the small dialogs of this module share.</summary>
    internal static class UIAFormButtons
    {
        public static void Add(Form aForm, Control aInput)
        {
            Button vOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button vCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel vButtons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            vButtons.Controls.AddRange(new Control[] { vOK, vCancel });
            aForm.Controls.AddRange(new Control[] { vButtons, aInput });
            aForm.AcceptButton = vOK;
            aForm.CancelButton = vCancel;
            aForm.ClientSize = new System.Drawing.Size(320, 70);
            aForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            aForm.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
