/*
 * Backs a preferences page where the user picks either custom or predefined SQL Lab batch-run
 * settings. LoadSetting reads the stored choice from TParaSQLab and selects the matching radio
 * item. For the predefined choice, both loading and a user change send the item value to
 * SQLabBatchRunSettingChange and pass the set name from rcSQLab to RestorePredefinedValues.
 * SaveSetting writes the selected value back and persists it only when it differs from the stored
 * one.
 */
using System;
using System.Windows.Forms;
using ZenmeMex.Preferences;
using ZenmeMex.Common;
using ZenmeMex.Common.DebugLog;
using ZenmeMex.Oracle.Common; 

namespace ZenmeMex.Oracle.SQLab
{
    public partial class ucPrefSQLLabBatchRunSettings : ucPrefBase
    {
        /// <summary>
        /// Value of radio item 0; the other item, at index 1, carries "Predefined".
        /// </summary>
        public const string C_CUSTOM = "Custom";

        /// <summary>
        /// Result of the last SettingChanged comparison.
        /// </summary>
        private bool FSettingChanged;
        private string FModule = "SQL Lab - Batch Run - Main";

        /// <summary>
        /// Receives the selected item's value, either "Custom" or "Predefined", not its caption.
        /// </summary>
        public SQLabBatchRunSettingChangeHandler SQLabBatchRunSettingChange;
        /// <summary>
        /// Receives the set name read from rcSQLab.SQLabBatchRunSetting. It is called without a
        /// null check, so it must be assigned before a predefined selection is loaded or chosen.
        /// </summary>
        public RestorePredefinedParaHandler RestorePredefinedValues;

        public ucPrefSQLLabBatchRunSettings()
        {
            InitializeComponent();
        }

        private void rdgCustomOptzBatchRun_SelectedIndexChanged(object sender, EventArgs e)
        {
            string aSetName = rcSQLab.SQLabBatchRunSetting;
            if (SQLabBatchRunSettingChange != null)
                SQLabBatchRunSettingChange(rdgCustomOptzBatchRun.Properties.Items[rdgCustomOptzBatchRun.SelectedIndex].Value.ToString());

            // Index 1 is the "Predefined" item, so only that choice reloads the named set's
            // values.
            if (rdgCustomOptzBatchRun.SelectedIndex == 1)
            {
                RestorePredefinedValues(aSetName);
            }
        }

        public override bool LoadSetting(out string aErrMsg)
        {
            string aSetName = rcSQLab.SQLabBatchRunSetting;

            try
            {
                TLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.ProductFu, FModule + ": Load Setting");
                // Any stored value other than "Custom" falls through to the predefined branch.
                if (TParaSQLab.Instance.BatchRunSettings.Value == C_CUSTOM)
                {
                    rdgCustomOptzBatchRun.SelectedIndex = 0;
                }
                else
                {
                    // The group starts on "Predefined", so this assignment may leave the selection
                    // unchanged. The listener and the restore are therefore called directly below
                    // rather than through the change handler.
                    rdgCustomOptzBatchRun.SelectedIndex = 1;
                    if (SQLabBatchRunSettingChange != null)
                        SQLabBatchRunSettingChange(rdgCustomOptzBatchRun.Properties.Items[rdgCustomOptzBatchRun.SelectedIndex].Value.ToString());

                    RestorePredefinedValues(aSetName);
                }

                initHelp();
                aErrMsg = "";
                return true;
            }
            catch (Exception e)
            {
                TLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.ProductFu, e);
                aErrMsg = e.Message;
                return false;
            }
        }

        public override ValidateResult ValidateInput(out string aErrMsg)
        {
            try
            {
                // No checks are made; any selection is valid, so NoError is returned.
                TLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.ProductFu, FModule + ": Validate input.");
                aErrMsg = "";
                return ValidateResult.NoError;
            }
            catch (Exception e)
            {
                aErrMsg = e.Message;
                TLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.ProductFu, e);
                return ValidateResult.ErrorPopErrorWindow;
            }
        }

        public override bool SaveSetting(out string aErrMsg)
        {
            TLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.ProductFu, FModule + ": Save setting.");

            try
            {
                // An unchanged selection skips the write and the persist, and still reports
                // success.
                if (!SettingChanged())
                {
                    aErrMsg = "";
                    return true;
                }

                TParaSQLab.Instance.BatchRunSettings.Value = rdgCustomOptzBatchRun.Properties.Items[rdgCustomOptzBatchRun.SelectedIndex].Value.ToString();
                // Persists the value assigned just above, so the two calls must stay in this
                // order.
                TParaSQLab.Instance.SaveBatchRunValuesToReg();

                aErrMsg = "";
                return true;
            }
            catch (Exception e)
            {
                TLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.ProductFu, e);
                aErrMsg = e.Message;
                return false;
            }
        }

        private bool SettingChanged()
        {
            // Compares item values as strings; for example, a selected "Custom" against a stored
            // "Predefined" gives true.
            FSettingChanged = (rdgCustomOptzBatchRun.Properties.Items[rdgCustomOptzBatchRun.SelectedIndex].Value.ToString() != Convert.ToString(TParaSQLab.Instance.BatchRunSettings.Value));
            return FSettingChanged;
        }
        
        private void initHelp()
        {
            // The help file must be set before the topic is bound to this control.
            hpOptions.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(hpOptions, this, HelpTopics.SQLLab_BatchRun_Settings);

        }       

        #region SQLabBatchRunSettingChangeHandler

        public delegate void SQLabBatchRunSettingChangeHandler(string aBatchRunSetting);

        #endregion

        #region RestorePredefinedParaHandler

        public delegate void RestorePredefinedParaHandler(string aSetName);

        #endregion
    }
}
