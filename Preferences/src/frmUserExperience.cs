/*
 * Shows a fixed dialog that asks whether the user joins a product improvement program, and stores
 * the answer. On load it fills the heading and the read-only description, then sets the two
 * radio-style boxes from the saved choice. OK stays disabled until a choice exists. Help from the
 * help link, the F1 key or a link inside the description all goes through ShowHelp. ShowHelp
 * prefers a subscriber of OnShowUserExperienceHelp over the built-in help files. Clicking OK saves
 * the choice to TParaBase as "T" or "F".
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Preferences;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
namespace ZenmeMex.Preferences
{
    public partial class frmUserExperience : BaseXtraForm
    {
        public delegate void delegate_ShowUserExperienceHelp();
        /// <summary>
        /// When a handler is attached, ShowHelp calls it and returns without opening any help file.
        /// </summary>
        public event delegate_ShowUserExperienceHelp OnShowUserExperienceHelp; 

        // ========================================================================
        // Public Subs, Properties and Functions
        // ========================================================================
        #region "Public Functions"

        public frmUserExperience()
        {
            InitializeComponent();
            ControlBox = false;
        } // end constructor

        #endregion

        #region Event Handlers

        private void frmUserExperience_Load(object sender, EventArgs e)
        {
            Icon = TCommon.GetProductIcon();

            // The caption loaded from resources is used as a format string, so any {0} in it
            // receives the product display name.
            lblHelpImprove.Text = string.Format(lblHelpImprove.Text, TCommon.SQLOPTIMIZER_PRODUCT_DISPLANYNAME);

            string vShortText = rcCommon.PRODUCT_Improvement_Program;
            rchDesc.Clear();

            // The text is wrapped in an RTF header and shown with a link, and clicking that link
            // raises LinkClicked, which opens help.
            rchDesc.RtfFormatWithLink(RTF.WrapInHeader(vShortText), new RichEditLink(rcCommon.Warning_Here, string.Empty));

            // This is to make sure that the entire Resource is saved and loaded properly.
            rchDesc.Tag = vShortText;

            // Any result other than Yes or No means no answer yet, so both boxes are cleared and
            // OK is disabled to force a choice.
            TParaBase.TUserExperienceFeedback vUserExperience = TParaBase.CollectUserExperienceCheck();
            if (TParaBase.TUserExperienceFeedback.Yes == vUserExperience)
            {
                chkYes.Checked = true;
                chkNo.Checked = false;
                btnOK.Enabled = true;
            }
            else if (TParaBase.TUserExperienceFeedback.No == vUserExperience)
            {
                chkYes.Checked = false;
                chkNo.Checked = true;
                btnOK.Enabled = true;
            }
            else
            {
                chkYes.Checked = false;
                chkNo.Checked = false;
                btnOK.Enabled = false;
            }
        } // end frmUserExperience_Load()

        #endregion

        /// <summary>
        /// Both boxes share RadioGroupIndex 1, so checking one clears the other, and a choice only
        /// ever enables OK, never disables it.
        /// </summary>
        private void chkYes_CheckedChanged(object sender, EventArgs e)
        {
            if (chkYes.Checked)
            {
                btnOK.Enabled = true;
            }
        }

        private void chkNo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNo.Checked)
            {
                btnOK.Enabled = true;
            }
        }

        private void lnkHelp_OpenLink(object sender, OpenLinkEventArgs e)
        {
            ShowHelp();
            // Marking the event handled stops the link control from running its own default link
            // action after help is shown.
            e.Handled = true;
        }

        private void lnkPrivacyPolicy_OpenLink(object sender, OpenLinkEventArgs e)
        {
            Process.Start(TCommon.PrivacyPolicyURL);
        }

        private void frmUserExperience_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            if (OnShowUserExperienceHelp != null)
            {
                OnShowUserExperienceHelp();
                return;
            }

            // Database types not listed here show no help at all.
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    string helpFileName = "QSOO_Help.chm";
                    Help.ShowHelp(this, TCommon.GetHelpLocation() + helpFileName, HelpNavigator.TopicId, "450941");
                    break;
                case TDatabaseType.Sybase:
                    Help.ShowHelp(this, TCommon.GetHelpLocation() + "QSOSS_Help.chm", HelpNavigator.TopicId, "1152");
                    break;
                case TDatabaseType.DB2ZOS:
                    Help.ShowHelp(this, TCommon.GetHelpLocation() + "QSODB2ZOS_Help.chm", HelpNavigator.TopicId, "1152");
                    break;
            }
        }

        private void rchDesc_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            ShowHelp();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK is enabled only after a box is checked, so an unchecked Yes here means No was
            // chosen.
            TParaBase.UserExperienceFeedback = chkYes.Checked ? "T" : "F";
            TParaBase.ShowUserExperienceFeedbackOnNextStartup = "F";
        } // end btnOK_Click()




    }  // end Class Definition
}
