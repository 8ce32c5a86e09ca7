// Written from its caller (ucUIAGenIndexScriptMidUI.btnTablespace_ItemClick); no file held it. Asks for the filegroup
// that the selected recommended indexes go to, out of the database's filegroups.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.SQLSvr.UIA
{
    public class frmModifyIndexTablespace : XtraForm
    {
        public readonly ComboBoxEdit comboBoxEdit1 = new ComboBoxEdit { Dock = DockStyle.Top };

        public frmModifyIndexTablespace(List<string> aFileGroups)
        {
            Text = "Filegroup";
            if (aFileGroups != null)
                foreach (string s in aFileGroups)
                    comboBoxEdit1.Properties.Items.Add(s);
            UIAFormButtons.Add(this, comboBoxEdit1);
        }
    }
}
