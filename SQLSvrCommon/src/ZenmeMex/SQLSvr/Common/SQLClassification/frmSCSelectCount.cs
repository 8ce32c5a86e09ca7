// Written for the build: no copy came with the source. The rule description's "<more>" dialog: it asks
// for a custom number for the clicked rule value (a count, or a decimal for the row-size value).
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common.SQLClassification
{
    public class frmSCSelectCount : BaseXtraForm
    {
        private readonly NumericUpDown edtValue = new NumericUpDown { Dock = DockStyle.Top, Maximum = decimal.MaxValue };

        private frmSCSelectCount(HtmlLinkActions aAction, decimal aValue)
        {
            Text = aAction.ToString();
            edtValue.DecimalPlaces = aAction == HtmlLinkActions.SelectEstRowsAvgRowsSize ? 2 : 0;
            edtValue.Value = aValue < 0 ? 0 : aValue;
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { edtValue, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>True with the entered value when the user confirms; the value is left as it was on cancel.</summary>
        public static bool Show(HtmlLinkActions aAction, ref decimal aValue)
        {
            using (frmSCSelectCount form = new frmSCSelectCount(aAction, aValue))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                aValue = form.edtValue.Value;
                return true;
            }
        }
    }
}
