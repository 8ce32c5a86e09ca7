/*
 * Preferences page that edits the application data directory and five per-module data directories,
 * reading and writing them through the shared TParaComm.Instance settings. LoadSetting fills the
 * boxes, and SaveSetting writes them back, with one rule for the module directories. When a
 * message handler is registered for that module's location, the pending (_New) value is used;
 * otherwise the active value is used. Text-change handlers keep each path ending in a directory
 * separator, and while the checkbox is checked they derive the five module paths from the
 * application directory. ValidateInput checks all six boxes in a fixed order and stops at the
 * first failure.
 */
using System;
using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;
using System.IO;
using System.Drawing;
using ZenmeMex.Preferences;
using System.Xml;
using System.Windows.Forms;
using ZenmeMex.MessageBox;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public partial class ucPrefCommDataDir : ucPrefBase
    {

        public ucPrefCommDataDir()
            : base()
        {
            InitializeComponent();

            // The per-module detail table starts hidden; lnkShowDetails_LinkClicked toggles it and
            // swaps the link text.
            tblDataDirectory.Visible = false;
        }

        /// <summary>
        /// Sets the data directory values in the edit boxes based on the registry values.
        /// </summary>
        public override bool LoadSetting(out string aErrMsg)
        {
            try
            {
                TBaseLogMessage.SendLog(LogCategory.Preferences, "Data Directory: Load Setting");

                // Each flag records whether a message handler exists for one module's location.
                // The flags choose between pending and active values below and decide which
                // restart labels are shown.
                bool success = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_Scanner);
                bool success2 = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_TuningLab); 
                bool success3 = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_ManagePlanGuides); 
                bool success4 = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_UIA);
                bool success5 = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_FindSQL);

                // The application directory shows its pending value whenever one is set and
                // differs from the active one, with no handler check, unlike the module
                // directories below.
                if ((TParaComm.Instance.ApplicationDataDirectory_New != String.Empty) && (TParaComm.Instance.ApplicationDataDirectory_New != TParaComm.Instance.ApplicationDataDirectory))
                {
                    // Assigning Text runs the designer-wired TextChanged handler, which appends a
                    // trailing separator and, when the checkbox is checked, rewrites the module
                    // boxes; the module assignments that follow then overwrite those derived
                    // values.
                    edtApplicationDataDirectory.Text = TParaComm.Instance.ApplicationDataDirectory_New;
                }
                else
                {
                    edtApplicationDataDirectory.Text = TParaComm.Instance.ApplicationDataDirectory;
                }

                // A module's pending value is shown only when its handler exists, the pending
                // value is non-empty and it differs from the active value; otherwise the active
                // value is shown. Example: with a handler, active C:\A\ and pending D:\B\, the box
                // shows D:\B\; with no handler it shows C:\A\ even though D:\B\ is pending.
                if ((success2 == true) && (TParaComm.Instance.SQLabDataDirectory_New != String.Empty) && (TParaComm.Instance.SQLabDataDirectory_New != TParaComm.Instance.SQLabDataDirectory))
                {
                    edtSQLabDir.Text = TParaComm.Instance.SQLabDataDirectory_New;
                }
                else
                {
                    edtSQLabDir.Text = TParaComm.Instance.SQLabDataDirectory;
                }

                if ((success == true) && (TParaComm.Instance.ScanDataDirectory_New != String.Empty) && (TParaComm.Instance.ScanDataDirectory_New != TParaComm.Instance.ScanDataDirectory))
                {
                    edtScannerDir.Text = TParaComm.Instance.ScanDataDirectory_New;
                }
                else
                {
                    edtScannerDir.Text = TParaComm.Instance.ScanDataDirectory;
                }

                if ((success3 == true) && (TParaComm.Instance.PlanGuidesDataDirectory_New != String.Empty) && (TParaComm.Instance.PlanGuidesDataDirectory_New != TParaComm.Instance.PlanGuidesDataDirectory))
                {
                    edtPlanGuidesDir.Text = TParaComm.Instance.PlanGuidesDataDirectory_New;
                }
                else
                {
                    edtPlanGuidesDir.Text = TParaComm.Instance.PlanGuidesDataDirectory;
                }

                if ((success4 == true) && (TParaComm.Instance.UIADataDirectory_New != String.Empty) && (TParaComm.Instance.UIADataDirectory_New != TParaComm.Instance.UIADataDirectory))
                {
                    edtUIADir.Text = TParaComm.Instance.UIADataDirectory_New;
                }
                else
                {
                    edtUIADir.Text = TParaComm.Instance.UIADataDirectory;
                }

                if ((success5 == true) && (TParaComm.Instance.FindSQLDataDirectory_New != String.Empty) && (TParaComm.Instance.FindSQLDataDirectory_New != TParaComm.Instance.FindSQLDataDirectory))
                {
                    edtFindSQLDir.Text = TParaComm.Instance.FindSQLDataDirectory_New;
                }
                else
                {
                    edtFindSQLDir.Text = TParaComm.Instance.FindSQLDataDirectory;
                }


                // Tooltips are refreshed only after every text is final, since the decision
                // depends on the width of the text.
                ShowHideTooltip(edtPlanGuidesDir);
                ShowHideTooltip(edtScannerDir);
                ShowHideTooltip(edtSQLabDir);
                ShowHideTooltip(edtUIADir);
                ShowHideTooltip(edtFindSQLDir);

                // These are set after the texts are assigned, so they override whatever the
                // EditValueChanged handlers set while the boxes were being filled; a label shows
                // only for a module whose handler exists.
                lblScannerWarningLoad.Visible = success;
                lblSQLabWarningLoad.Visible = success2;
                lblPlanGuidesWarningLoad.Visible = success3;
                lblUIADirWarningLoad.Visible = success4;
                lblFindSQLDirWarningLoad.Visible = success5;

                // Help is attached on each load, not in the constructor.
                initHelp();

                aErrMsg = "";
                return true;
            }
            catch (Exception err)
            {
                // Any failure is logged and returned through aErrMsg with false, and the boxes
                // keep whatever was assigned before the exception.
                TBaseLogMessage.SendException(LogCategory.Preferences, err);
                aErrMsg = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Saves the value in the directory text boxes to the registry.
        /// </summary>
        public override bool SaveSetting(out string aErrMsg)
        {
            TBaseLogMessage.SendLog(LogCategory.Preferences, "Data Directory: Save settings");

            try
            {
                // Nothing is written when every edit already matches its active value and any
                // pending value. The comparison trims the text, so changes made only in whitespace
                // are also ignored.
                if (!SettingChanged())
                {
                    aErrMsg = "";
                    return true;
                }

                // This comparison uses the untrimmed text, unlike SettingChanged. When the box
                // matches the active directory, the else branch writes it back and clears any
                // pending value, so going back to the active path cancels a pending move. Example:
                // active C:\A\, pending D:\B\, box C:\A\ takes the else branch and the pending
                // value becomes empty.
                bool appDataDirChange = edtApplicationDataDirectory.Text != TParaComm.Instance.ApplicationDataDirectory;
                
                bool success  = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_Scanner);
                bool success2 = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_TuningLab);
                bool success3 = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_ManagePlanGuides);
                bool success4 = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_UIA);
                bool success5 = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_FindSQL);

                if (appDataDirChange)
                {
                    TParaComm.Instance.ApplicationDataDirectory_New = edtApplicationDataDirectory.Text;
                    // The pending log path is the new directory followed directly by
                    // TCommon.c_Log_dir, with no separator added here; the box normally already
                    // ends in one because of AddEndingSlashToDirectory.
                    TParaComm.Instance.LogFilePath_New = edtApplicationDataDirectory.Text + TCommon.c_Log_dir;
                }
                else
                {
                    TParaComm.Instance.ApplicationDataDirectory = edtApplicationDataDirectory.Text;
                    TParaComm.Instance.ApplicationDataDirectory_New = String.Empty;
                }

                // With a handler present, the box value is only stored as pending, even when it
                // equals the active value. Without one, it becomes active at once and any pending
                // value is cleared. The same rule repeats for each module below.
                if (success2 == true)
                {
                    TParaComm.Instance.SQLabDataDirectory_New = edtSQLabDir.Text;
                }
                else
                {
                    TParaComm.Instance.SQLabDataDirectory = edtSQLabDir.Text;
                    TParaComm.Instance.SQLabDataDirectory_New = String.Empty;
                }

                if (success == true)
                {
                    TParaComm.Instance.ScanDataDirectory_New = edtScannerDir.Text;
                }
                else
                {
                    TParaComm.Instance.ScanDataDirectory = edtScannerDir.Text;
                    TParaComm.Instance.ScanDataDirectory_New = String.Empty;
                }

                if (success3 == true)
                {
                    TParaComm.Instance.PlanGuidesDataDirectory_New = edtPlanGuidesDir.Text;
                }
                else
                {
                    TParaComm.Instance.PlanGuidesDataDirectory = edtPlanGuidesDir.Text;
                    TParaComm.Instance.PlanGuidesDataDirectory_New = String.Empty;
                }

                if (success4 == true)
                {
                    TParaComm.Instance.UIADataDirectory_New = edtUIADir.Text;
                }
                else
                {
                    TParaComm.Instance.UIADataDirectory = edtUIADir.Text;
                    TParaComm.Instance.UIADataDirectory_New = String.Empty;
                }

                if (success5 == true)
                {
                    TParaComm.Instance.FindSQLDataDirectory_New = edtFindSQLDir.Text;
                }
                else
                {
                    TParaComm.Instance.FindSQLDataDirectory = edtFindSQLDir.Text;
                    TParaComm.Instance.FindSQLDataDirectory_New = String.Empty;
                }

                // The flags are passed in the order app-change, TuningLab, Scanner, PlanGuides,
                // UIA, FindSQL, which does not follow the numbering of the local variables; keep
                // this order if the call changes.
                TParaComm.Instance.SaveDataDirectoryValuesToReg(appDataDirChange, success2, success, success3, success4, success5);

                aErrMsg = "";
                return true;
            }
            catch (Exception err)
            {
                // Values already assigned to TParaComm.Instance before the exception stay
                // assigned; nothing is rolled back.
                TBaseLogMessage.SendException(LogCategory.Preferences, err);
                aErrMsg = err.Message;
                return false;
            }
        }
    
        // overwrite the base parseXml, when only the PlanGuidesDataDirectory is not Empty, parse it.
        protected override void ParseControlXml(XmlNode aXmlNode, System.Windows.Forms.Control theControl)
        {
            // Only the plan-guides box gets this handling; every other control goes straight to
            // the base parser.
            if (theControl.Name == edtPlanGuidesDir.Name)
            {
                string backUpText = edtPlanGuidesDir.Text;
                // The backup is the box text, or the active plan-guides directory when the box is
                // empty. Example: box empty, active E:\PG\, and the base parser leaves the box
                // empty, so it ends as E:\PG\.
                if (String.IsNullOrEmpty(edtPlanGuidesDir.Text))
                    backUpText = TParaComm.Instance.PlanGuidesDataDirectory; // if the inpu of the user is empty, we back up the original test.
                
                // parseXml base on the input is not empty, other wise parseXml base on the TParaComm.Instance.PlanGuidesDataDirectory
                base.ParseControlXml(aXmlNode, theControl);

                // Text set by the base parser is kept; only an empty result is replaced by the
                // backup.
                if (String.IsNullOrEmpty(edtPlanGuidesDir.Text))
                    edtPlanGuidesDir.Text = backUpText;
            }
            else
            {
                base.ParseControlXml(aXmlNode, theControl);
            }
        }

        /// <summary>
        /// Check if contents in data directory box has changed
        /// </summary>
        private bool SettingChanged()
        {
            // Returns true if any trimmed box differs from its active value, or from its pending
            // value when one is set. A box showing a pending value therefore always counts as
            // changed. Example: active C:\S\, pending D:\S\, box D:\S\ differs from the active
            // value and gives true.
            return
              ((edtScannerDir.Text.Trim() != TParaComm.Instance.ScanDataDirectory)
                || (edtSQLabDir.Text.Trim() != TParaComm.Instance.SQLabDataDirectory)
                || (edtPlanGuidesDir.Text.Trim() != TParaComm.Instance.PlanGuidesDataDirectory)
                || (edtApplicationDataDirectory.Text.Trim() != TParaComm.Instance.ApplicationDataDirectory)
                || (edtUIADir.Text.Trim() != TParaComm.Instance.UIADataDirectory)
                || (edtFindSQLDir.Text.Trim() != TParaComm.Instance.FindSQLDataDirectory)
                || ((TParaComm.Instance.ScanDataDirectory_New != String.Empty) && (edtScannerDir.Text.Trim() != TParaComm.Instance.ScanDataDirectory_New))
                || ((TParaComm.Instance.SQLabDataDirectory_New != String.Empty) && (edtSQLabDir.Text.Trim() != TParaComm.Instance.SQLabDataDirectory_New))
                || ((TParaComm.Instance.PlanGuidesDataDirectory_New != String.Empty) && (edtPlanGuidesDir.Text.Trim() != TParaComm.Instance.PlanGuidesDataDirectory_New))
                || ((TParaComm.Instance.ApplicationDataDirectory_New != String.Empty) && (edtApplicationDataDirectory.Text.Trim() != TParaComm.Instance.ApplicationDataDirectory_New))
                || ((TParaComm.Instance.UIADataDirectory_New != String.Empty) && (edtUIADir.Text.Trim() != TParaComm.Instance.UIADataDirectory_New))
                || ((TParaComm.Instance.FindSQLDataDirectory_New != String.Empty) && (edtFindSQLDir.Text.Trim() != TParaComm.Instance.FindSQLDataDirectory_New)));
        }

        private void btnScannerBrowse_Click(object sender, EventArgs e)
        {
            // The module browse handlers share one pattern. The dialog starts at the box path when
            // that directory exists, otherwise with no preset path, and on OK the chosen path is
            // copied back, where TextChanged appends the trailing separator.
            fbdDirectory.Description = rcCommon.PrefCommDataDirSelectFolderToScanForDataFolder;
            if (Directory.Exists(edtScannerDir.Text))
            {
                // Path.GetFullPath runs only after Directory.Exists has accepted the text, and it
                // hands the dialog a normalized absolute path.
                fbdDirectory.SelectedPath = Path.GetFullPath(edtScannerDir.Text);
            }
            else
            {
                fbdDirectory.SelectedPath = "";
            }

            if (fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                edtScannerDir.Text = fbdDirectory.SelectedPath;
                // The chosen path may be wider than the box, so the tooltip decision is redone.
                ShowHideTooltip(edtScannerDir);
            }
        }

        /// <summary>
        /// Same pattern as the scanner browse handler, applied to the Optimize SQL box.
        /// </summary>
        private void btnSQLabBrowse_Click(object sender, EventArgs e)
        {
            fbdDirectory.Description = rcCommon.PrefCommDataDirSelectFolderToOptimizeForDataFolder;
            if (Directory.Exists(edtSQLabDir.Text))
            {
                fbdDirectory.SelectedPath = Path.GetFullPath(edtSQLabDir.Text);
            }
            else
            {
                fbdDirectory.SelectedPath = "";
            }

            if (fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                edtSQLabDir.Text = fbdDirectory.SelectedPath;
                ShowHideTooltip(edtSQLabDir);
            }
        }

        /// <summary>
        /// Same pattern, applied to the plan-guides box.
        /// </summary>
        private void btnPlanGuidesBrowse_Click(object sender, EventArgs e)
        {
            fbdDirectory.Description = rcCommon.PrefCommDataDirSelectFolderToPlanGuidesForDataFolder;
            if (Directory.Exists(edtPlanGuidesDir.Text))
            {
                fbdDirectory.SelectedPath = Path.GetFullPath(edtPlanGuidesDir.Text);
            }
            else
            {
                fbdDirectory.SelectedPath = "";
            }

            if (fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                edtPlanGuidesDir.Text = fbdDirectory.SelectedPath;
                ShowHideTooltip(edtPlanGuidesDir);
            }
        }

        /// <summary>
        /// Same pattern, applied to the Optimize Indexes box.
        /// </summary>
        private void btnUIADir_Click(object sender, EventArgs e)
        {
            fbdDirectory.Description = rcCommon.PrefCommDataDirSelectFolderToOptimizeIndexesForDataFolder;
            if (Directory.Exists(edtUIADir.Text))
            {
                fbdDirectory.SelectedPath = Path.GetFullPath(edtUIADir.Text);
            }
            else
            {
                fbdDirectory.SelectedPath = "";
            }

            if (fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                edtUIADir.Text = fbdDirectory.SelectedPath;
                ShowHideTooltip(edtUIADir);
            }
        }
        
        /// <summary>
        /// Same pattern, applied to the Find SQL box.
        /// </summary>
        private void btnFindSQLDir_Click(object sender, EventArgs e)
        {
            fbdDirectory.Description = rcCommon.PrefCommDataDirSelectFolderToFindSQLForDataFolder;
            if (Directory.Exists(edtFindSQLDir.Text))
            {
                fbdDirectory.SelectedPath = Path.GetFullPath(edtFindSQLDir.Text);
            }
            else
            {
                fbdDirectory.SelectedPath = "";
            }

            if (fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                edtFindSQLDir.Text = fbdDirectory.SelectedPath;
                ShowHideTooltip(edtFindSQLDir);
            }
        }
        
        private void ShowHideTooltip(DevExpress.XtraEditors.TextEdit aTextEdit)
        {
            // show the tooltip only when the text is too long
            using (Graphics g = CreateGraphics())
            {
                // The text is measured in the control's font, and the width is rounded away from
                // zero and padded by 5 pixels before it is compared with the box width. Example:
                // 346.5 rounds to 347, plus 5 gives 352, which exceeds a 350-pixel box, so the
                // tooltip is enabled.
                SizeF stringSize = g.MeasureString(aTextEdit.Text.ToString(), aTextEdit.Font);
                int labelWidth = Convert.ToInt32(Math.Round((decimal)stringSize.Width, MidpointRounding.AwayFromZero)) + 5;
                if (labelWidth > aTextEdit.Width)
                {
                    aTextEdit.ShowToolTips = true;
                    // The tooltip string is reassigned only when it differs. When the tooltip is
                    // turned off, it keeps its last text and only ShowToolTips changes.
                    if (!aTextEdit.ToolTip.Equals(aTextEdit.Text))
                    {
                        aTextEdit.ToolTip = aTextEdit.Text;
                    }
                }
                else
                {
                    aTextEdit.ShowToolTips = false;
                }
            }
        }

        #region Directory Validation

        private ValidateResult DirectoryValidation(DevExpress.XtraEditors.TextEdit aTextEdit, out string aErrMsg)
        {
            // Checks run in this order: not blank, no invalid path characters, already an absolute
            // normalized path, existing or created on request, then writable. Each failure focuses
            // the box and returns ErrorPopErrorWindow with a message. The one exception is
            // declining to create the folder, which returns ErrorDoNotPopErrorWindow with an empty
            // message.
            string directory = "";
            try
            {
                // Text of only whitespace counts as empty.
                if (aTextEdit.Text.Trim().Length == 0)
                {
                    aErrMsg = @"The data directory box must contain a directory.";
                    aTextEdit.Focus();
                    return ValidateResult.ErrorPopErrorWindow;
                }

                if (aTextEdit.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    aErrMsg = rcCommon.Options_InvalidPath;
                    aTextEdit.Focus();
                    return ValidateResult.ErrorPopErrorWindow;
                }

                // The text must equal its own full path, so relative or non-normalized entries
                // fail. Example: Data\ resolves against the current directory to a longer path and
                // is rejected.
                directory = Path.GetFullPath(aTextEdit.Text);

                if (!directory.Equals(aTextEdit.Text))
                {
                    aErrMsg = @"Directory path is invalid!";
                    aTextEdit.Focus();
                    return ValidateResult.ErrorPopErrorWindow;
                }

                // The user is asked whether to create a missing folder; if creation throws, the
                // exception is logged and its message returned.
                if (!Directory.Exists(aTextEdit.Text))
                {
                    aTextEdit.Focus();
                    if (ShowMessage.Information(rcCommon.PrefDataDirConfirmToCreateFolder, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            Directory.CreateDirectory(aTextEdit.Text);
                        }
                        catch (Exception err)
                        {
                            aErrMsg = err.Message;
                            TBaseLogMessage.SendException(LogCategory.Preferences, err);
                            return ValidateResult.ErrorPopErrorWindow;
                        }
                    }
                    else
                    {
                        aErrMsg = "";
                        return ValidateResult.ErrorDoNotPopErrorWindow;
                    }
                }

                // On success this call also sets aErrMsg, which is the message handed back with
                // NoError.
                if (!TCommon.DirectoryCanWrite(aTextEdit.Text, out aErrMsg))
                {
                    aTextEdit.Focus();
                    return ValidateResult.ErrorPopErrorWindow;
                }
            }
            catch (ArgumentException err)
            {
                // Malformed paths that raise ArgumentException get the generic invalid-path
                // message; any other exception returns its own message.
                aErrMsg = rcCommon.Options_InvalidPath;
                TBaseLogMessage.SendException(LogCategory.Preferences, err);
                aTextEdit.Focus();
                return ValidateResult.ErrorPopErrorWindow;
            }
            catch (Exception err)
            {
                aErrMsg = err.Message;
                TBaseLogMessage.SendException(LogCategory.Preferences, err);
                aTextEdit.Focus();
                return ValidateResult.ErrorPopErrorWindow;
            }

            return ValidateResult.NoError;
        }

        public override ValidateResult ValidateInput(out string aErrMsg)
        {
            aErrMsg = "";
            TBaseLogMessage.SendLog(LogCategory.Preferences, "Data Directory: Validate input");

            // The application directory is checked first, then the module boxes, and the loop
            // stops at the first result other than NoError. All six boxes are checked even while
            // the detail table is hidden.
            DevExpress.XtraEditors.TextEdit[] directoryControls = new DevExpress.XtraEditors.TextEdit[] { edtApplicationDataDirectory, edtSQLabDir, edtScannerDir, edtPlanGuidesDir, edtUIADir, edtFindSQLDir };
            ValidateResult retResult = ValidateResult.NoError;

            foreach (DevExpress.XtraEditors.TextEdit tmpControl in directoryControls)
            {
                retResult = DirectoryValidation(tmpControl, out aErrMsg);
                if (retResult != ValidateResult.NoError)
                {
                    break;
                }
            }

            // aErrMsg holds the message from the last box checked, which is the failing box
            // whenever the result is not NoError.
            return retResult;
        }

        #endregion //Directory Validation 
 
        #region Help

        private void initHelp()
        {
            // The help namespace comes from TSqlsvrCommon.GetSqlHelpFile, and the page is bound to
            // the directory-setup topic.
            hpOptions.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(this.hpOptions, this, HelpTopics.Pref_Directory_Setup_Options);
        }

        private void edtDir_Leave(object sender, EventArgs e)
        {
            // The cast assumes every event wired to this handler is raised with a TextEdit as
            // sender.
            DevExpress.XtraEditors.TextEdit tmpTextEdit = (DevExpress.XtraEditors.TextEdit)sender;
            ShowHideTooltip(tmpTextEdit);
        }
 
        #endregion //Help

        #region Application User Data

        private void edtApplicationDataDirectory_Leave(object sender, EventArgs e)
        {
            // Leaving the box repeats the TextChanged work, so the separator and the derived
            // module paths are applied again when focus is lost.
            AddEndingSlashToDirectory(edtApplicationDataDirectory);
            UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        private void edtApplicationDataDirectory_TextChanged(object sender, EventArgs e)
        {
            // Every text change, typed or assigned, appends a missing separator and, while the
            // checkbox is checked, rederives the module paths.
            AddEndingSlashToDirectory(edtApplicationDataDirectory);
            UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        private void btnApplicationDataDirectoryBrowse_Click(object sender, EventArgs e)
        {
            fbdDirectory.Description = "Select the path for Application Data Directory.";
            if (Directory.Exists(edtApplicationDataDirectory.Text))
            {
                fbdDirectory.SelectedPath = Path.GetFullPath(edtApplicationDataDirectory.Text);
            }
            else
            {
                fbdDirectory.SelectedPath = "";
            }

            if (fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                // No tooltip refresh is made here; TextChanged adds the separator and updates the
                // module boxes.
                edtApplicationDataDirectory.Text = fbdDirectory.SelectedPath;
            }
        }

        private void btnUseDefault_Click(object sender, EventArgs e)
        {
            // The explicit update also covers a click that leaves the text unchanged, when
            // TextChanged would not fire.
            edtApplicationDataDirectory.Text = TCommon.GetApplicationData();
            UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        private void btnUseLocalDefault_Click(object sender, EventArgs e)
        {
            // Same as the default button, but with the local application data location from
            // TCommon.
            edtApplicationDataDirectory.Text = TCommon.GetLocalApplicationData();
            UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        private void chkUseApplicationDataDirectory_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box disables the five module boxes and their browse buttons so they
            // follow the application directory. Unchecking enables them again but leaves the
            // derived paths in place.
            edtSQLabDir.Enabled = edtScannerDir.Enabled = edtPlanGuidesDir.Enabled = edtUIADir.Enabled = edtFindSQLDir.Enabled = 
                btnSQLabBrowse.Enabled = btnPlanGuidesBrowse.Enabled = btnScannerBrowse.Enabled = btnUIADir.Enabled = btnFindSQLDir.Enabled = !chkUseApplicationDataDirectory.Checked;
            UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        private void lnkShowDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggles the detail table that the constructor hid and keeps the link text in step
            // with it.
            tblDataDirectory.Visible = !tblDataDirectory.Visible;
            lnkShowDetails.Text = tblDataDirectory.Visible ? "(Hide Details)" : "(Show Details)";
        }

        private void UpdateDataFileDirectoryAccordingToApplicationDataDirectory()
        {
            // Nothing happens while the box is unchecked. Each module path is the application
            // directory text with a TCommon suffix appended directly, so it relies on that text
            // already ending in a separator. Each assignment then fires the module box's
            // TextChanged, which adds a trailing separator if the result lacks one.
            if (chkUseApplicationDataDirectory.Checked)
            {
                edtPlanGuidesDir.Text = edtApplicationDataDirectory.Text + TCommon.C_D_PLANGUIDES_DIR;
                edtScannerDir.Text = edtApplicationDataDirectory.Text + TCommon.c_Scanner_dir;
                edtSQLabDir.Text = edtApplicationDataDirectory.Text + TCommon.c_SQLab_dir;
                edtUIADir.Text = edtApplicationDataDirectory.Text + TCommon.c_UIA_dir;
                edtFindSQLDir.Text = edtApplicationDataDirectory.Text + TCommon.c_FindSQL_dir;
            }
        }

        private void AddEndingSlashToDirectory(DevExpress.XtraEditors.TextEdit aTextEdit)
        {
            // The String.IsNullOrEmpty test already covers Length > 0. Empty text is left
            // unchanged, so an empty box stays empty instead of becoming a lone separator.
            if (!String.IsNullOrEmpty(aTextEdit.Text) && (aTextEdit.Text.Length > 0) && aTextEdit.Text[aTextEdit.Text.Length - 1] != Path.DirectorySeparatorChar)
            {
                // Assigning Text raises TextChanged again; the second pass finds the separator and
                // stops. Example: C:\Data becomes C:\Data\.
                aTextEdit.Text += Path.DirectorySeparatorChar;
            }
        }
        
        private void edtSQLabDir_EditValueChanged(object sender, EventArgs e)
        {
            // On any change to this box, the restart notice appears only when the module's handler
            // exists, the same rule LoadSetting applies.
            lblSQLabWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_TuningLab);
        }
        
        private void edtScannerDir_EditValueChanged(object sender, EventArgs e)
        {
            lblScannerWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_Scanner);
        }

        private void edtPlanGuidesDir_EditValueChanged(object sender, EventArgs e)
        {
            lblPlanGuidesWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_ManagePlanGuides);
        }

        private void edtApplicationDataDirectory_EditValueChanged(object sender, EventArgs e)
        {
            // The application directory notice appears on any change, with no handler check.
            lblApplicationDataDirectoryWarningLoad.Visible = true;
        }

        private void edtUIADir_EditValueChanged(object sender, EventArgs e)
        {
            lblUIADirWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_UIA);
        }

        private void edtFindSQLDir_EditValueChanged(object sender, EventArgs e)
        {
            lblFindSQLDirWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLsvr_FindSQL);
        }

        private void edtSQLabDir_TextChanged(object sender, EventArgs e)
        {
            // Each module box normalizes its own text to end in a separator, like the application
            // directory box, but does not rederive other boxes.
            AddEndingSlashToDirectory(edtSQLabDir);
        }

        private void edtScannerDir_TextChanged(object sender, EventArgs e)
        {
            AddEndingSlashToDirectory(edtScannerDir);      
        }

        private void edtPlanGuidesDir_TextChanged(object sender, EventArgs e)
        {
            AddEndingSlashToDirectory(edtPlanGuidesDir);
        }

        private void edtUIADir_TextChanged(object sender, EventArgs e)
        {
            AddEndingSlashToDirectory(edtUIADir);
        }
    
        private void edtFindSQLDir_TextChanged(object sender, EventArgs e)
        {
            AddEndingSlashToDirectory(edtFindSQLDir);
        }
        #endregion
    }
}
