// Written for the build: no copy came with the source. The classification page's "New" dialog: the
// user picks one of the rule manager's templates and names the rule; a blank name or one already used
// is refused, and the rule is built by the manager for the chosen template type.
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Business.Common.SQLClassification;

namespace ZenmeMex.SQLSvr.Common.SQLClassification
{
    public class frmSCNewRule : BaseXtraForm
    {
        private readonly ListBox lstTemplates = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox edtName = new TextBox { Dock = DockStyle.Top };

        private frmSCNewRule(TSCRulesManager aRulesManager)
        {
            Text = "New Rule";
            Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { lstTemplates, edtName, btnOK, btnCancel });
            CancelButton = btnCancel;
            foreach (TSCRuleTemplate template in aRulesManager.Templates)
                lstTemplates.Items.Add(template);
            lstTemplates.SelectedIndexChanged += (s, e) => edtName.Text = ((TSCRuleTemplate)lstTemplates.SelectedItem).DefaultName;
            if (lstTemplates.Items.Count > 0)
                lstTemplates.SelectedIndex = 0;
            btnOK.Click += (s, e) =>
            {
                if (edtName.Text.Trim().Length == 0 || aRulesManager.RuleNameExists(edtName.Text.Trim()))
                    ShowMessage.Warning("Enter a rule name that is not used yet.", MessageBoxButtons.OK);
                else
                    DialogResult = DialogResult.OK;
            };
        }

        public static bool Show(out TSCRule aRule, TSCRulesManager aRulesManager)
        {
            aRule = null;
            using (frmSCNewRule form = new frmSCNewRule(aRulesManager))
            {
                if (form.ShowDialog() != DialogResult.OK || form.lstTemplates.SelectedItem == null)
                    return false;
                aRule = aRulesManager.BuildRule(((TSCRuleTemplate)form.lstTemplates.SelectedItem).Type, "");
                aRule.Name = form.edtName.Text.Trim();
                return true;
            }
        }
    }
}
