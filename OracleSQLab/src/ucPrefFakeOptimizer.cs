/*
 * A preferences page with no settings of its own: it shows text pointing to the optimization
 * options kept elsewhere and a link-styled label whose click raises GoToOptimizer so the host can
 * switch pages, while LoadSetting only attaches context help and reports success.
 */
using System;

using System.Windows.Forms;
using ZenmeMex.Preferences;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.DebugLog;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.SQLab
{
    public partial class ucPrefFakeOptimizer : ucPrefBase
    {
        #region page design
        public delegate void GoToOptimizerHandler();
        public event GoToOptimizerHandler GoToOptimizer;

        public ucPrefFakeOptimizer()
        {
            InitializeComponent();
        }

        private void hyperLinkEdit1_Click(object sender, EventArgs e)
        {
            GoToOptimizer();
        }

        private void labViewoptimization_Click(object sender, EventArgs e)
        {
            // The event is invoked without a null check, so a handler must be subscribed before
            // the label is clicked.
            GoToOptimizer();
        }

        private void labViewoptimization_MouseHover(object sender, EventArgs e)
        {
            // The plain Label has no link behaviour, so hover and leave swap the cursor to look
            // like a hyperlink.
            this.labViewoptimization.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void labViewoptimization_MouseLeave(object sender, EventArgs e)
        {
            this.labViewoptimization.Cursor = System.Windows.Forms.Cursors.Default;
        }

        #endregion page design

        /// <summary>
        /// Initialize the help text of ucControls
        /// </summary>
        private void initHelp()
        {
            this.hpOptions.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(this.hpOptions, this, HelpTopics.HID_INTERGRATION_HIDE);
        }

        #region Load settings

        public override Boolean LoadSetting(out String aErrMsg)
        {
            TLogMessage.SendLog(LogCategory.Debug, "Loading Tuning Lab - Optimizer Option settings");
            // Any exception from help setup is logged and its message returned through aErrMsg
            // with false; on success the message is empty.
            try
            {
                // init UI's values  
                initHelp();
                aErrMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                TLogMessage.SendException(LogCategory.Debug, ex);
                aErrMsg = ex.Message;
                return false;
            }
        }

        #endregion Load settings
    }
}
