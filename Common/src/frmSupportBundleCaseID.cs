/*
 * Asks for either a case ID or an SR number through two radio-style check boxes. Only the text box
 * of the checked choice is enabled, and the dialog closes with OK only when the trimmed entry is
 * non-empty. GetID then wraps that entry in a tag naming its kind.
 */
using System;
using ZenmeMex.MessageBox;
namespace ZenmeMex.Common
{
    public partial class frmSupportBundleCaseID : BaseXtraForm
    {
        public frmSupportBundleCaseID()
        {
            InitializeComponent();
            // Starting in case-ID mode means one box is enabled from the start.
            chkCaseID.Checked = true;
            Endisable();
        }

        void Endisable()
        {
            textEditCase.Enabled = chkCaseID.Checked;
            textEditSR.Enabled = chkSRID.Checked;
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only entry shows an error and leaves the dialog open.
            if (!string.IsNullOrEmpty(GetValue()))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                ShowMessage.Error(rcCommon.InvalidValue, System.Windows.Forms.MessageBoxButtons.OK);   
            }
        }

        string GetValue()
        {
            string str=null;

            if (chkCaseID.Checked)
            {
                str=textEditCase.Text;
            }
            // Checked after the case box, so SR text wins if both are checked.
            if (chkSRID.Checked)
            {
                str=textEditSR.Text;
            }
            str= str??string.Empty;
            return str.Trim();
        }

        public string GetID()
        {
            if (chkCaseID.Checked)
            {
                // For an entry of " 123 " this yields "|CaseID:123|".
                return string.Format("|CaseID:{0}|",GetValue());
            }
            else if(chkSRID.Checked)
            {
                return string.Format("|SR Number:{0}|", GetValue()); ;
            }
            return string.Empty;
        }

        private void chkCaseID_CheckedChanged(object sender, EventArgs e)
        {
            Endisable();
        }

        private void chkSRID_CheckedChanged(object sender, EventArgs e)
        {
            Endisable();
        }
    }
}
