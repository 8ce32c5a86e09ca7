/*
 * Lets the user pick the application data directory and five module data directories, reading them
 * from and writing them to the shared TParaComm.Instance settings. LoadSetting fills each box with
 * either the stored value or a pending "_New" value. ValidateInput checks each box as a full path
 * that exists (or is created on request) and can be written. SaveSetting then applies each path at
 * once or queues it as pending, depending on whether that module's message handler exists at that
 * moment, and persists everything through SaveDataDirectoryValuesToReg. Text-change handlers keep
 * a trailing backslash on every path, derive the module paths from the application directory while
 * the checkbox is set, and add tooltips for paths too wide to show.
 */
namespace ZenmeMex.SQLSvr.Common
{
    using DevExpress.XtraEditors;
    using ZenmeMex.Common;
    using ZenmeMex.Common.Business;
    using ZenmeMex.Common.Business.DebugLog;
    using ZenmeMex.Common.Foundation.Catalog;
    using ZenmeMex.MessageBox;
    using ZenmeMex.Preferences;
    using ZenmeMex.SQLSvr.Business.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Preferences page for the application data directory and the per-module data directories.
    /// Each module path is saved either as its current value or, while that module is open, as a
    /// pending "_New" value that needs a restart to take effect.
    /// </summary>
    public class ucPrefCommDataDir : ucPrefBase
    {
        private GroupControl grpApplicationDataDirectory;
        /// <summary>
        /// Restart notice for the application directory. The designer hides it and any edit of that
        /// box shows it; no code in this class hides it again.
        /// </summary>
        private Label lblApplicationDataDirectoryWarningLoad;
        private SimpleButton btnUseLocalDefault;
        private SimpleButton btnUseDefault;
        /// <summary>
        /// While this is checked, the five module boxes are disabled and overwritten from the
        /// application directory. SaveSetting does not store its state.
        /// </summary>
        private CheckEdit chkUseApplicationDataDirectory;
        private LabelControl lblApplicationDataDirectoryDescription;
        private PanelControl pnlUseApplicationDataDirectory;
        public LinkLabel lnkShowDetails;
        /// <summary>
        /// One folder dialog serves all six browse buttons. Each handler sets its Description and
        /// SelectedPath before showing it, so nothing carries over from the previous use.
        /// </summary>
        private FolderBrowserDialog fbdDirectory;
        private TableLayoutPanel tableLayoutPanel5;
        /// <summary>
        /// Help provider whose help file and topic are assigned by initHelp on each load, not in
        /// the designer.
        /// </summary>
        private HelpProvider hpOptions;
        private TableLayoutPanel tableLayoutPanel2;
        private SimpleButton btnApplicationDataDirectoryBrowse;
        private TextEdit edtApplicationDataDirectory;
        private TableLayoutPanel tableLayoutPanel3;
        private IContainer components;
        /// <summary>
        /// Table of the five module label, notice and editor rows. The constructor hides it and
        /// lnkShowDetails_LinkClicked toggles it.
        /// </summary>
        private TableLayoutPanel tblDataDirectory;
        private TableLayoutPanel tableLayoutPanel4;
        private SimpleButton btnFindSQLDir;
        private TextEdit edtFindSQLDir;
        private Label lblFindSQLDirWarningLoad;
        private Label lblFindSQLDataDir;
        private Label lblSQLabDir;
        private TableLayoutPanel tableLayoutPanel1;
        private SimpleButton btnUIADir;
        private TextEdit edtUIADir;
        private Label lblSQLabWarningLoad;
        private Label lblUIADirWarningLoad;
        private TableLayoutPanel tblLayoutOptimize;
        private SimpleButton btnSQLabBrowse;
        private TextEdit edtSQLabDir;
        private Label lblUIADataDir;
        private Label lblScannerDir;
        private TableLayoutPanel tblPlanGuide;
        private SimpleButton btnPlanGuidesBrowse;
        private TextEdit edtPlanGuidesDir;
        private Label lblScannerWarningLoad;
        private Label lblPlanGuidesWarningLoad;
        private TableLayoutPanel tblLayoutScanner;
        private SimpleButton btnScannerBrowse;
        private TextEdit edtScannerDir;
        private Label lblPlanGuidesDir;
        private TableLayoutPanel tableLayoutPanel6;

        public ucPrefCommDataDir()
        {
            // InitializeComponent wires every TextChanged, EditValueChanged and Leave handler
            // below. Those handlers therefore also fire for the Text assignments that LoadSetting
            // makes.
            this.InitializeComponent();
            // The per-module details are hidden until the user clicks the Show Details link.
            tblDataDirectory.Visible = false;
        }

        /// <summary>
        /// Returns true with an empty message after filling the boxes, tooltips, restart notices
        /// and help. On any exception it returns false with the exception text.
        /// </summary>
        public override bool LoadSetting(out string aErrMsg)
        {
            try
            {
                TBaseLogMessage.SendLog(LogCategory.PrefCommDir, "Data Directory: Load Setting");
                // The five handler checks are read once and drive both the shown value and the
                // restart notice, so both reflect the moment of loading.
                bool QualityScannerPath = MessageEventLink.IsMessageHandlerExists(TMessageLocation.QualityScanner);
                bool SQLabPath = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLab);
                bool ApplicationDataDir = MessageEventLink.IsMessageHandlerExists(TMessageLocation.ApplicationData);
                bool UIAPath = MessageEventLink.IsMessageHandlerExists(TMessageLocation.UniversalAdvisor);
                bool FindSQLPath = MessageEventLink.IsMessageHandlerExists(TMessageLocation.FindSQL);

                // A pending "_New" value that is non-empty and differs from the current value is
                // shown instead of the current one. This lets the user see the choice that is
                // waiting for a restart.
                if (TParaComm.Instance.ApplicationDataDirectory_New != string.Empty && TParaComm.Instance.ApplicationDataDirectory_New != TParaComm.Instance.ApplicationDataDirectory)
                {
                    // Assigning Text raises TextChanged, which appends a missing backslash and, if
                    // the checkbox is set, rewrites the module boxes. The module boxes are filled
                    // after this line, so the stored module paths replace any values derived here.
                    // A stored value without a trailing backslash gains one as it is shown, so it
                    // no longer equals the stored value when SettingChanged compares them.
                    edtApplicationDataDirectory.Text = TParaComm.Instance.ApplicationDataDirectory_New;
                }
                else
                {
                    edtApplicationDataDirectory.Text = TParaComm.Instance.ApplicationDataDirectory;
                }

                // The pending value is only shown while the module's message handler exists.
                // Otherwise the current value is shown.
                if (SQLabPath && TParaComm.Instance.SQLabDataDirectory_New != string.Empty && TParaComm.Instance.SQLabDataDirectory_New != TParaComm.Instance.SQLabDataDirectory)
                {
                    edtSQLabDir.Text = TParaComm.Instance.SQLabDataDirectory_New;
                }
                else
                {
                    edtSQLabDir.Text = TParaComm.Instance.SQLabDataDirectory;
                }

                if (QualityScannerPath && TParaComm.Instance.ScanDataDirectory_New != string.Empty && TParaComm.Instance.ScanDataDirectory_New != TParaComm.Instance.ScanDataDirectory)
                {
                    edtScannerDir.Text = TParaComm.Instance.ScanDataDirectory_New;
                }
                else
                {
                    edtScannerDir.Text = TParaComm.Instance.ScanDataDirectory;
                }

                // Plan Guides is gated by the ApplicationData handler rather than one of its own.
                // SaveSetting and edtPlanGuidesDir_EditValueChanged use the same pairing.
                if (ApplicationDataDir && TParaComm.Instance.PlanGuidesDataDirectory_New != string.Empty && TParaComm.Instance.PlanGuidesDataDirectory_New != TParaComm.Instance.PlanGuidesDataDirectory)
                {
                    edtPlanGuidesDir.Text = TParaComm.Instance.PlanGuidesDataDirectory_New;
                }
                else
                {
                    edtPlanGuidesDir.Text = TParaComm.Instance.PlanGuidesDataDirectory;
                }
                
                if (UIAPath && TParaComm.Instance.UIADataDirectory_New != string.Empty && TParaComm.Instance.UIADataDirectory_New != TParaComm.Instance.UIADataDirectory)
                {
                    edtUIADir.Text = TParaComm.Instance.UIADataDirectory_New;
                }
                else
                {
                    edtUIADir.Text = TParaComm.Instance.UIADataDirectory;
                }

                if (FindSQLPath && TParaComm.Instance.FindSQLDataDirectory_New != string.Empty && TParaComm.Instance.FindSQLDataDirectory_New != TParaComm.Instance.FindSQLDataDirectory)
                {
                    edtFindSQLDir.Text = TParaComm.Instance.FindSQLDataDirectory_New;
                }
                else
                {
                    edtFindSQLDir.Text = TParaComm.Instance.FindSQLDataDirectory;
                }

                // Tooltips are refreshed only after every box has its final text, because
                // ShowHideTooltip measures that text. The application directory box gets no
                // tooltip.
                ShowHideTooltip(edtPlanGuidesDir);
                ShowHideTooltip(edtScannerDir);
                ShowHideTooltip(edtSQLabDir);
                ShowHideTooltip(edtUIADir);
                ShowHideTooltip(edtFindSQLDir);

                // Each restart notice is visible exactly when that module's message handler exists
                // at load time.
                lblScannerWarningLoad.Visible = QualityScannerPath;
                lblSQLabWarningLoad.Visible = SQLabPath;
                lblPlanGuidesWarningLoad.Visible = ApplicationDataDir;
                lblUIADirWarningLoad.Visible = UIAPath;
                lblFindSQLDirWarningLoad.Visible = FindSQLPath;

                initHelp();

                aErrMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                // Load errors are logged and returned as the error message rather than thrown.
                TBaseLogMessage.SendException(LogCategory.PrefCommDir, ex);
                aErrMsg = ex.Message;
                return false;
            }
        }
        
        /// <summary>
        /// Writes the box text to TParaComm as typed, untrimmed and unchecked. Paths are only
        /// checked in ValidateInput.
        /// </summary>
        public override bool SaveSetting(out string aErrMsg)
        {
            TBaseLogMessage.SendLog(LogCategory.PrefCommDir, "Data Directory: Save settings");

            try
            {   
                // When nothing differs from the stored values and any pending values, nothing is
                // written.
                if (!SettingChanged())
                {
                    aErrMsg = "";
                    return true;
                }

                // A change to the application data directory is always stored as pending and never
                // applied live, whichever modules are open.
                bool boolAppDataDirectoryChanged = edtApplicationDataDirectory.Text != TParaComm.Instance.ApplicationDataDirectory;

                // The handler checks are repeated rather than reused from LoadSetting. A module
                // that was opened or closed since loading therefore decides its branch by its
                // state now.
                bool QualityScanner = MessageEventLink.IsMessageHandlerExists(TMessageLocation.QualityScanner);
                bool SQLabPath = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLab);
                bool ApplicationDataDir = MessageEventLink.IsMessageHandlerExists(TMessageLocation.ApplicationData);
                bool UIAPath = MessageEventLink.IsMessageHandlerExists(TMessageLocation.UniversalAdvisor);
                bool FindSQLPath = MessageEventLink.IsMessageHandlerExists(TMessageLocation.FindSQL);

                // Example: current "C:\A\", box "C:\B\". The pending value becomes "C:\B\" and the
                // pending log path "C:\B\logfiles\", and the current value stays "C:\A\".
                if (boolAppDataDirectoryChanged)
                {
                    TParaComm.Instance.ApplicationDataDirectory_New = edtApplicationDataDirectory.Text;
                    // The log path is built by plain concatenation, so it depends on the trailing
                    // backslash that AddEndingSlashToDirectory adds. For example, "D:\Tune\" gives
                    // "D:\Tune\logfiles\".
                    TParaComm.Instance.LogFilePath_New = edtApplicationDataDirectory.Text + "logfiles\\";
                }
                else
                {
                    // Here the box already equals the current value, so only the clearing of _New
                    // has an effect. Setting the box back to the current directory therefore drops
                    // any change that was queued earlier.
                    TParaComm.Instance.ApplicationDataDirectory = edtApplicationDataDirectory.Text;
                    TParaComm.Instance.ApplicationDataDirectory_New = string.Empty;
                }

                // While a module is open its new path is only queued as "_New". When the module is
                // closed the path is applied at once and any pending value is cleared.
                if (SQLabPath)
                {
                    // The _New value is written even when it equals the current value. LoadSetting
                    // then shows the current value, because it only prefers a _New that differs.
                    TParaComm.Instance.SQLabDataDirectory_New = edtSQLabDir.Text;
                }
                else
                {
                    TParaComm.Instance.SQLabDataDirectory = edtSQLabDir.Text;
                    TParaComm.Instance.SQLabDataDirectory_New = string.Empty;
                }
                
                if (QualityScanner)
                {
                    TParaComm.Instance.ScanDataDirectory_New = edtScannerDir.Text;
                }
                else
                {
                    TParaComm.Instance.ScanDataDirectory = edtScannerDir.Text;
                    TParaComm.Instance.ScanDataDirectory_New = string.Empty;
                }

                if (ApplicationDataDir)
                {
                    TParaComm.Instance.PlanGuidesDataDirectory_New = edtPlanGuidesDir.Text;
                }
                else
                {
                    TParaComm.Instance.PlanGuidesDataDirectory = edtPlanGuidesDir.Text;
                    TParaComm.Instance.PlanGuidesDataDirectory_New = string.Empty;
                }

                if (UIAPath)
                {
                    TParaComm.Instance.UIADataDirectory_New = edtUIADir.Text;
                }
                else
                {
                    TParaComm.Instance.UIADataDirectory = edtUIADir.Text;
                    TParaComm.Instance.UIADataDirectory_New = string.Empty;
                }
                if (FindSQLPath)
                {
                    TParaComm.Instance.FindSQLDataDirectory_New = edtFindSQLDir.Text;
                }
                else
                {
                    TParaComm.Instance.FindSQLDataDirectory = edtFindSQLDir.Text;
                    TParaComm.Instance.FindSQLDataDirectory_New = string.Empty;
                }

                // All values are persisted in one call. The flags tell it which fields were queued
                // as pending rather than applied.
                TParaComm.Instance.SaveDataDirectoryValuesToReg(boolAppDataDirectoryChanged, SQLabPath, QualityScanner, ApplicationDataDir, UIAPath, FindSQLPath);

                aErrMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                // A failure here can happen after some values have already been assigned to
                // TParaComm and before they are persisted.
                TBaseLogMessage.SendException(LogCategory.PrefCommDir, ex);
                aErrMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns DoNothing when all six boxes pass. Otherwise it returns the first non-DoNothing
        /// result with its message. A Cancel from the create-folder prompt also ends the loop, so
        /// later boxes are left unchecked.
        /// </summary>
        public override ValidateResult ValidateInput(out string aErrMsg)
        {
            aErrMsg = "";
            TBaseLogMessage.SendLog(LogCategory.PrefCommDir, "Data Directory: Validate input");

            TextEdit[] arrTextEdit = { edtApplicationDataDirectory, edtSQLabDir, edtScannerDir, edtPlanGuidesDir, edtUIADir, edtFindSQLDir };
            ValidateResult validateResult = ValidateResult.DoNothing;
            // Validation stops at the first box that does not return DoNothing. The array order
            // therefore decides which error is reported and which box gets focus.
            foreach (TextEdit edtDirectory in arrTextEdit)
            {
                validateResult = DirectoryValidation(edtDirectory, out aErrMsg);
                if (validateResult != ValidateResult.DoNothing)
                {
                    break;
                }
            }
            return validateResult;
        }

        /// <summary>
        /// Called for each control by the base parser. Only the Plan Guides box gets special
        /// handling and every other control goes straight to the base.
        /// </summary>
        protected override void ParseControlXml(XmlNode aXmlNode, Control theControl)
        {
            if (theControl.Name == edtPlanGuidesDir.Name)
            {
                // Example: box "D:\PG\" → saved as "D:\PG\" → base parse leaves "" → restored to
                // "D:\PG\". If the box was empty before, the stored PlanGuidesDataDirectory is
                // restored instead.
                string PlanGuidesDataDirectory = edtPlanGuidesDir.Text;

                // The base parser can leave this box empty. The previous text, or the stored
                // directory if the box was already empty, is restored afterwards so the box is
                // never left blank.
                if (string.IsNullOrEmpty(edtPlanGuidesDir.Text))
                {
                    PlanGuidesDataDirectory = TParaComm.Instance.PlanGuidesDataDirectory;
                }
                base.ParseControlXml(aXmlNode, theControl);

                if (string.IsNullOrEmpty(edtPlanGuidesDir.Text))
                {
                    edtPlanGuidesDir.Text = PlanGuidesDataDirectory;
                }
            }
            else
            {
                base.ParseControlXml(aXmlNode, theControl);
            }
        }

        /// <summary>
        /// True when any trimmed box differs from its current value, or from a non-empty pending
        /// value. Example: current "C:\A\", pending "C:\B\", box "C:\A\" gives true through the
        /// pending test, so SaveSetting runs and clears or rewrites the pending value.
        /// </summary>
        private bool SettingChanged()
        {
            // Text is trimmed here but saved untrimmed. A value that differs only by spaces
            // therefore counts as a change.
            return (this.edtScannerDir.Text.Trim() != TParaComm.Instance.ScanDataDirectory)
                || (this.edtSQLabDir.Text.Trim() != TParaComm.Instance.SQLabDataDirectory)
                || (this.edtPlanGuidesDir.Text.Trim() != TParaComm.Instance.PlanGuidesDataDirectory) 
                || (this.edtApplicationDataDirectory.Text.Trim() != TParaComm.Instance.ApplicationDataDirectory)
                || (this.edtUIADir.Text.Trim() != TParaComm.Instance.UIADataDirectory)
                || (this.edtFindSQLDir.Text.Trim() != TParaComm.Instance.FindSQLDataDirectory)
                || ((TParaComm.Instance.ScanDataDirectory_New != string.Empty) && (this.edtScannerDir.Text.Trim() != TParaComm.Instance.ScanDataDirectory_New))
                || ((TParaComm.Instance.SQLabDataDirectory_New != string.Empty) && (this.edtSQLabDir.Text.Trim() != TParaComm.Instance.SQLabDataDirectory_New))
                || ((TParaComm.Instance.PlanGuidesDataDirectory_New != string.Empty) && (this.edtPlanGuidesDir.Text.Trim() != TParaComm.Instance.PlanGuidesDataDirectory_New))
                || ((TParaComm.Instance.ApplicationDataDirectory_New != string.Empty) && (this.edtApplicationDataDirectory.Text.Trim() != TParaComm.Instance.ApplicationDataDirectory_New))
                || ((TParaComm.Instance.UIADataDirectory_New != string.Empty) && (this.edtUIADir.Text.Trim() != TParaComm.Instance.UIADataDirectory_New))
                || ((TParaComm.Instance.FindSQLDataDirectory_New != string.Empty) && (this.edtFindSQLDir.Text.Trim() != TParaComm.Instance.FindSQLDataDirectory_New));
        }

        /// <summary>
        /// The dialog returns a path that usually has no trailing backslash. Assigning it to Text
        /// fires TextChanged, which appends one, so "D:\Scan" becomes "D:\Scan\" before the tooltip
        /// is measured.
        /// </summary>
        private void btnScannerBrowse_Click(object sender, EventArgs e)
        {
            fbdDirectory.Description = rcCommon.PrefCommDataDirSelectFolderToScanForDataFolder;

            // The dialog only opens at the current path if that path exists. Otherwise it opens
            // with no selection.
            if (Directory.Exists(edtScannerDir.Text))
            {
                fbdDirectory.SelectedPath = Path.GetFullPath(edtScannerDir.Text);
            }
            else
            {
                fbdDirectory.SelectedPath = "";
            }
            if (fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                edtScannerDir.Text = fbdDirectory.SelectedPath;
                ShowHideTooltip(edtScannerDir);
            }
        }

        /// <summary>
        /// Same steps as btnScannerBrowse_Click, for the Optimize SQL box.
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
        /// Same steps as btnScannerBrowse_Click, for the Plan Guides box.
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
        /// Same steps as btnScannerBrowse_Click, for the Optimize Indexes box.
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
        /// Same steps as btnScannerBrowse_Click, for the Find SQL box.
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
        
        /// <summary>
        /// Measures with a Graphics object from this control but with the box's own Font, so the
        /// estimate follows the box's font. The Graphics is disposed after each call.
        /// </summary>
        private void ShowHideTooltip(TextEdit aTextEdit)
        {
            using (Graphics g = CreateGraphics())
            {
                SizeF size = g.MeasureString(aTextEdit.Text.ToString(), aTextEdit.Font);
                // The measured width is rounded half away from zero and padded by 5 pixels. For
                // example, 120.5 becomes 121 + 5 = 126, which is compared with the editor width.
                Int32 i32Width = Convert.ToInt32((Math.Round((decimal)size.Width, MidpointRounding.AwayFromZero))) + 5;

                // The tooltip is shown only when the path would be clipped by the editor.
                if (i32Width > aTextEdit.Width)
                {
                    aTextEdit.ShowToolTips = true;
                    // The tooltip is only reassigned when its text actually differs from the box.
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
        
        /// <summary>
        /// Runs its checks in a fixed order: blank, invalid characters, full-path match, existence
        /// (with an offer to create the folder), then writability. It focuses the box before each
        /// failing return, so the user sees which box failed.
        /// </summary>
        private ValidateResult DirectoryValidation(TextEdit aTextEdit, out string aErrMsg)
        {
            string strFullPath = "";
            try
            {
                // A box that is blank, or contains only spaces, is rejected before any path API is
                // called.
                if (aTextEdit.Text.Trim().Length == 0)
                {
                    aErrMsg = "The data directory box must contain a directory.";
                    aTextEdit.Focus();
                    return ValidateResult.InputError;
                }

                // This check comes before GetFullPath, so a box with invalid characters gets the
                // localized invalid-path message rather than reaching the path call.
                if (aTextEdit.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    aErrMsg = rcCommon.Options_InvalidPath;
                    aTextEdit.Focus();
                    return ValidateResult.InputError;
                }

                // The resolved full path must match the typed text exactly, so relative or
                // non-normalised input is rejected. For example, "data\" resolves to something
                // like "C:\work\data\" and fails this check.
                strFullPath = Path.GetFullPath(aTextEdit.Text);
                // Example: "C:\a\..\b\" resolves to "C:\b\". The strings differ, so the box is
                // rejected even though it names a valid folder.
                if (!strFullPath.Equals(aTextEdit.Text))
                {
                    aErrMsg = "Directory path is invalid!";
                    aTextEdit.Focus();
                    return ValidateResult.InputError;
                }

                // A missing folder is created only if the user agrees. Answering No returns Cancel
                // rather than InputError, and leaves the message empty.
                if (!Directory.Exists(aTextEdit.Text))
                {
                    aTextEdit.Focus();
                    // The box is focused before the prompt so the user knows which folder the
                    // question is about.
                    if (ShowMessage.Information(rcCommon.PrefDataDirConfirmToCreateFolder, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        try
                        {
                            // Any failure to create the folder is reported as an input error with
                            // the exception's message.
                            Directory.CreateDirectory(aTextEdit.Text);
                        }
                        catch(Exception ex)
                        {
                            aErrMsg = ex.Message;
                            TBaseLogMessage.SendException(LogCategory.PrefCommDir, ex);
                            return ValidateResult.InputError;
                        }
                    }
                    else
                    {
                        aErrMsg = "";
                        return ValidateResult.Cancel;
                    }
                }

                // A folder that exists but cannot be written to is rejected. DirectoryCanWrite
                // supplies the message.
                if (!TCommon.DirectoryCanWrite(aTextEdit.Text, out aErrMsg))
                {
                    aTextEdit.Focus();
                    return ValidateResult.InputError;
                }
            }
            catch (ArgumentException ex)
            {
                // ArgumentException and its subclasses map to the shared invalid-path message.
                // Other exceptions, such as a path that is too long, report their own text.
                aErrMsg = rcCommon.Options_InvalidPath;
                TBaseLogMessage.SendException(LogCategory.PrefCommDir, ex);
                aTextEdit.Focus();
                return ValidateResult.InputError;
            }
            catch (Exception ex)
            {
                aErrMsg = ex.Message;
                TBaseLogMessage.SendException(LogCategory.PrefCommDir, ex);
                aTextEdit.Focus();
                return ValidateResult.InputError;
            }
            // Reached only when every check passed, including for a folder just created at the
            // user's request.
            return ValidateResult.DoNothing;
        }
        
        /// <summary>
        /// Called at the end of each successful LoadSetting.
        /// </summary>
        private void initHelp()
        {
            // The help file is assigned on every load, after the fields have been filled in.
            hpOptions.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(this.hpOptions, this, HelpTopics.Pref_Directory_Setup_Options);
        }
                
        private void edtDir_Leave(object sender, EventArgs e)
        {
            // The sender is always a TextEdit, because this handler is only wired to the module
            // directory editors.
            TextEdit edtDir = (TextEdit)sender;
            ShowHideTooltip(edtDir);
        }

        /// <summary>
        /// Repeats the TextChanged work when focus leaves the box. The text already ends in '\', so
        /// the slash step does nothing, and the module paths are derived again only if the checkbox
        /// is set.
        /// </summary>
        private void edtApplicationDataDirectory_Leave(object sender, EventArgs e)
        {
            AddEndingSlashToDirectory(edtApplicationDataDirectory);
            this.UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        /// <summary>
        /// Runs on every text change, so a backslash is appended as soon as the text stops ending
        /// in one. For example, typing "D" into an empty box gives "D\".
        /// </summary>
        private void edtApplicationDataDirectory_TextChanged(object sender, EventArgs e)
        {
            AddEndingSlashToDirectory(edtApplicationDataDirectory);
            this.UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        private void btnApplicationDataDirectoryBrowse_Click(object sender, EventArgs e)
        {
            // Unlike the module browse handlers, this one uses a literal description rather than
            // an rcCommon resource.
            this.fbdDirectory.Description = "Select the path for Application Data Directory.";
            if (Directory.Exists(edtApplicationDataDirectory.Text))
            {
                this.fbdDirectory.SelectedPath = Path.GetFullPath(edtApplicationDataDirectory.Text);
            }
            else
            {
                this.fbdDirectory.SelectedPath = "";
            }
            if (this.fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                // Assigning Text raises TextChanged, which appends the trailing backslash and
                // refreshes the derived module paths.
                this.edtApplicationDataDirectory.Text = this.fbdDirectory.SelectedPath;
            }
        }

        private void btnUseDefault_Click(object sender, EventArgs e)
        {
            // The derived module paths are refreshed immediately. The TextChanged handler does
            // this too, so the refresh runs twice.
            edtApplicationDataDirectory.Text = TCommon.GetApplicationData();
            this.UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        /// <summary>
        /// Same as btnUseDefault_Click, but with the path from TCommon.GetLocalApplicationData. The
        /// refresh likewise runs twice.
        /// </summary>
        private void btnUseLocalDefault_Click(object sender, EventArgs e)
        {
            edtApplicationDataDirectory.Text = TCommon.GetLocalApplicationData();
            this.UpdateDataFileDirectoryAccordingToApplicationDataDirectory();
        }

        private void chkUseApplicationDataDirectory_CheckedChanged(object sender, EventArgs e)
        {
            // While the checkbox is set, every module box and browse button is disabled, because
            // the paths are derived from the application directory.
            this.edtSQLabDir.Enabled = this.edtScannerDir.Enabled = this.edtPlanGuidesDir.Enabled = this.edtUIADir.Enabled = this.edtFindSQLDir.Enabled =
                this.btnSQLabBrowse.Enabled = this.btnPlanGuidesBrowse.Enabled = this.btnScannerBrowse.Enabled = this.btnUIADir.Enabled = this.btnFindSQLDir.Enabled = !this.chkUseApplicationDataDirectory.Checked;

            // The derived paths are refreshed as soon as the checkbox changes.
            this.UpdateDataFileDirectoryAccordingToApplicationDataDirectory();

        }

        /// <summary>
        /// Toggles the module table and keeps the link caption in step with its visibility.
        /// </summary>
        private void lnkShowDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tblDataDirectory.Visible = !tblDataDirectory.Visible;
            this.lnkShowDetails.Text = tblDataDirectory.Visible ? "(Hide Details)" : "(Show Details)";
        }

        /// <summary>
        /// With an empty application box the derived paths are relative, such as "Scan SQL Data\".
        /// DirectoryValidation then rejects them, because GetFullPath changes them.
        /// </summary>
        private void UpdateDataFileDirectoryAccordingToApplicationDataDirectory()
        {
            // When the checkbox is clear, the module boxes keep whatever the user typed.
            if (this.chkUseApplicationDataDirectory.Checked)
            {
                // The module folders are derived by appending to the application directory, which
                // already ends in '\'. For example, "D:\Tune\" gives "D:\Tune\Scan SQL Data\".
                this.edtPlanGuidesDir.Text = this.edtApplicationDataDirectory.Text + "Manage Plan Guides Data\\";
                this.edtScannerDir.Text = this.edtApplicationDataDirectory.Text + "Scan SQL Data\\";
                this.edtSQLabDir.Text = this.edtApplicationDataDirectory.Text + "Optimize SQL Data\\";
                this.edtUIADir.Text = this.edtApplicationDataDirectory.Text + "Optimize Indexes Data\\";
                this.edtFindSQLDir.Text = this.edtApplicationDataDirectory.Text + "Find SQL Data\\";
            }
        }

        /// <summary>
        /// Empty text is left empty, so DirectoryValidation's blank check still sees it.
        /// </summary>
        private void AddEndingSlashToDirectory(TextEdit aTextEdit)
        {
            // Setting Text here raises TextChanged again, which calls this method a second time.
            // On that second call the text already ends with '\', so the recursion stops after one
            // level.
            if (!string.IsNullOrEmpty(aTextEdit.Text) && aTextEdit.Text.Length > 0 && aTextEdit.Text[aTextEdit.Text.Length - 1] != '\\')
            {
                aTextEdit.Text = aTextEdit.Text + '\\';
            }
        }

        /// <summary>
        /// The notice follows whether the module is currently open, not whether the value actually
        /// changed.
        /// </summary>
        private void edtSQLabDir_EditValueChanged(object sender, EventArgs e)
        {
            this.lblSQLabWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.SQLab);
        }

        /// <summary>
        /// Same rule as edtSQLabDir_EditValueChanged, for the Scan SQL box and the QualityScanner
        /// handler.
        /// </summary>
        private void edtScannerDir_EditValueChanged(object sender, EventArgs e)
        {
            this.lblScannerWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.QualityScanner);
        }

        private void edtPlanGuidesDir_EditValueChanged(object sender, EventArgs e)
        {
            // Uses the ApplicationData handler, matching LoadSetting and SaveSetting for Plan
            // Guides.
            this.lblPlanGuidesWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.ApplicationData);
        }

        private void edtUIADir_EditValueChanged(object sender, EventArgs e)
        {
            // Same rule, for the Optimize Indexes box and the UniversalAdvisor handler.
            this.lblUIADirWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.UniversalAdvisor);
        }

        private void edtFindSQLDir_EditValueChanged(object sender, EventArgs e)
        {
            // Same rule, for the Find SQL box and the FindSQL handler.
            this.lblFindSQLDirWarningLoad.Visible = MessageEventLink.IsMessageHandlerExists(TMessageLocation.FindSQL);
        }

        private void edtApplicationDataDirectory_EditValueChanged(object sender, EventArgs e)
        {
            // The restart notice for the application directory is shown on any edit, because that
            // change is always pending until a restart.
            this.lblApplicationDataDirectoryWarningLoad.Visible = true;
        }

        /// <summary>
        /// Each module box keeps its trailing backslash through its own handler. Paths derived from
        /// the application directory already end in '\', so these calls leave them unchanged.
        /// </summary>
        private void edtSQLabDir_TextChanged(object sender, EventArgs e)
        {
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
        
        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       
        /// <summary>
        /// Builds the layout. The application directory group sits at the top, with the inherited
        /// grpContent holding the checkbox, the Show Details link and tblDataDirectory. The rows
        /// run Optimize SQL, Scan SQL, Plan Guides, Optimize Indexes and Find SQL. Every module box
        /// wires EditValueChanged to its notice handler and TextChanged to its slash handler.
        /// edtDir_Leave is attached to Leave for the Scan SQL and Optimize SQL boxes and to
        /// Properties.MouseLeave for Plan Guides. The Optimize Indexes and Find SQL boxes get no
        /// Leave handler, so their tooltips refresh only on load and after browsing.
        /// </summary>
        private void InitializeComponent()
        {
            this.hpOptions = new System.Windows.Forms.HelpProvider();
            this.btnApplicationDataDirectoryBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.edtApplicationDataDirectory = new DevExpress.XtraEditors.TextEdit();
            this.lblPlanGuidesDir = new System.Windows.Forms.Label();
            this.edtScannerDir = new DevExpress.XtraEditors.TextEdit();
            this.btnScannerBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.lblPlanGuidesWarningLoad = new System.Windows.Forms.Label();
            this.lblScannerWarningLoad = new System.Windows.Forms.Label();
            this.edtPlanGuidesDir = new DevExpress.XtraEditors.TextEdit();
            this.btnPlanGuidesBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.lblScannerDir = new System.Windows.Forms.Label();
            this.edtSQLabDir = new DevExpress.XtraEditors.TextEdit();
            this.btnSQLabBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.lblSQLabWarningLoad = new System.Windows.Forms.Label();
            this.lblSQLabDir = new System.Windows.Forms.Label();
            this.fbdDirectory = new System.Windows.Forms.FolderBrowserDialog();
            this.grpApplicationDataDirectory = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblApplicationDataDirectoryDescription = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnUseLocalDefault = new DevExpress.XtraEditors.SimpleButton();
            this.btnUseDefault = new DevExpress.XtraEditors.SimpleButton();
            this.lblApplicationDataDirectoryWarningLoad = new System.Windows.Forms.Label();
            this.pnlUseApplicationDataDirectory = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseApplicationDataDirectory = new DevExpress.XtraEditors.CheckEdit();
            this.tblDataDirectory = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnFindSQLDir = new DevExpress.XtraEditors.SimpleButton();
            this.edtFindSQLDir = new DevExpress.XtraEditors.TextEdit();
            this.lblFindSQLDirWarningLoad = new System.Windows.Forms.Label();
            this.lblFindSQLDataDir = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnUIADir = new DevExpress.XtraEditors.SimpleButton();
            this.edtUIADir = new DevExpress.XtraEditors.TextEdit();
            this.lblUIADirWarningLoad = new System.Windows.Forms.Label();
            this.tblLayoutOptimize = new System.Windows.Forms.TableLayoutPanel();
            this.lblUIADataDir = new System.Windows.Forms.Label();
            this.tblPlanGuide = new System.Windows.Forms.TableLayoutPanel();
            this.tblLayoutScanner = new System.Windows.Forms.TableLayoutPanel();
            this.lnkShowDetails = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtApplicationDataDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtScannerDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPlanGuidesDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSQLabDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpApplicationDataDirectory)).BeginInit();
            this.grpApplicationDataDirectory.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUseApplicationDataDirectory)).BeginInit();
            this.pnlUseApplicationDataDirectory.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseApplicationDataDirectory.Properties)).BeginInit();
            this.tblDataDirectory.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFindSQLDir.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtUIADir.Properties)).BeginInit();
            this.tblLayoutOptimize.SuspendLayout();
            this.tblPlanGuide.SuspendLayout();
            this.tblLayoutScanner.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.AutoSize = true;
            this.grpContent.Controls.Add(this.pnlUseApplicationDataDirectory);
            this.grpContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpContent.Location = new System.Drawing.Point(0, 126);
            this.grpContent.Padding = new System.Windows.Forms.Padding(6);
            this.hpOptions.SetShowHelp(this.grpContent, true);
            this.grpContent.Size = new System.Drawing.Size(451, 359);
            this.grpContent.Text = "Data Directories";
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            this.pnlSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpace.Location = new System.Drawing.Point(0, 120);
            this.hpOptions.SetShowHelp(this.pnlSpace, true);
            this.pnlSpace.Size = new System.Drawing.Size(451, 6);
            // 
            // btnApplicationDataDirectoryBrowse
            // 
            this.btnApplicationDataDirectoryBrowse.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplicationDataDirectoryBrowse.Appearance.Options.UseFont = true;
            this.btnApplicationDataDirectoryBrowse.AutoWidthInLayoutControl = true;
            this.btnApplicationDataDirectoryBrowse.Location = new System.Drawing.Point(382, 3);
            this.btnApplicationDataDirectoryBrowse.Name = "btnApplicationDataDirectoryBrowse";
            this.hpOptions.SetShowHelp(this.btnApplicationDataDirectoryBrowse, true);
            this.btnApplicationDataDirectoryBrowse.Size = new System.Drawing.Size(23, 23);
            this.btnApplicationDataDirectoryBrowse.TabIndex = 9;
            this.btnApplicationDataDirectoryBrowse.Text = "...";
            this.btnApplicationDataDirectoryBrowse.Click += new System.EventHandler(this.btnApplicationDataDirectoryBrowse_Click);
            // 
            // edtApplicationDataDirectory
            // 
            this.edtApplicationDataDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtApplicationDataDirectory.Location = new System.Drawing.Point(20, 5);
            this.edtApplicationDataDirectory.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.edtApplicationDataDirectory.Name = "edtApplicationDataDirectory";
            this.edtApplicationDataDirectory.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtApplicationDataDirectory.Properties.Appearance.Options.UseFont = true;
            this.edtApplicationDataDirectory.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtApplicationDataDirectory.Properties.AppearanceDisabled.Options.UseFont = true;
            this.edtApplicationDataDirectory.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtApplicationDataDirectory.Properties.AppearanceFocused.Options.UseFont = true;
            this.edtApplicationDataDirectory.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtApplicationDataDirectory.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.hpOptions.SetShowHelp(this.edtApplicationDataDirectory, true);
            this.edtApplicationDataDirectory.Size = new System.Drawing.Size(356, 20);
            this.edtApplicationDataDirectory.TabIndex = 8;
            this.edtApplicationDataDirectory.EditValueChanged += new System.EventHandler(this.edtApplicationDataDirectory_EditValueChanged);
            this.edtApplicationDataDirectory.TextChanged += new System.EventHandler(this.edtApplicationDataDirectory_TextChanged);
            this.edtApplicationDataDirectory.Leave += new System.EventHandler(this.edtApplicationDataDirectory_Leave);
            // 
            // lblPlanGuidesDir
            // 
            this.lblPlanGuidesDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblPlanGuidesDir.AutoSize = true;
            this.lblPlanGuidesDir.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblPlanGuidesDir.Location = new System.Drawing.Point(3, 121);
            this.lblPlanGuidesDir.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblPlanGuidesDir.Name = "lblPlanGuidesDir";
            this.hpOptions.SetShowHelp(this.lblPlanGuidesDir, true);
            this.lblPlanGuidesDir.Size = new System.Drawing.Size(178, 13);
            this.lblPlanGuidesDir.TabIndex = 11;
            this.lblPlanGuidesDir.Text = "Manage Plan Guides data directory:";
            // 
            // edtScannerDir
            // 
            this.edtScannerDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtScannerDir.Location = new System.Drawing.Point(20, 5);
            this.edtScannerDir.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.edtScannerDir.Name = "edtScannerDir";
            this.edtScannerDir.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtScannerDir.Properties.Appearance.Options.UseFont = true;
            this.edtScannerDir.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtScannerDir.Properties.AppearanceDisabled.Options.UseFont = true;
            this.edtScannerDir.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtScannerDir.Properties.AppearanceFocused.Options.UseFont = true;
            this.edtScannerDir.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtScannerDir.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.hpOptions.SetShowHelp(this.edtScannerDir, true);
            this.edtScannerDir.Size = new System.Drawing.Size(350, 20);
            this.edtScannerDir.TabIndex = 0;
            this.edtScannerDir.EditValueChanged += new System.EventHandler(this.edtScannerDir_EditValueChanged);
            this.edtScannerDir.TextChanged += new System.EventHandler(this.edtScannerDir_TextChanged);
            this.edtScannerDir.Leave += new System.EventHandler(this.edtDir_Leave);
            // 
            // btnScannerBrowse
            // 
            this.btnScannerBrowse.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScannerBrowse.Appearance.Options.UseFont = true;
            this.btnScannerBrowse.AutoWidthInLayoutControl = true;
            this.btnScannerBrowse.Location = new System.Drawing.Point(376, 3);
            this.btnScannerBrowse.Name = "btnScannerBrowse";
            this.hpOptions.SetShowHelp(this.btnScannerBrowse, true);
            this.btnScannerBrowse.Size = new System.Drawing.Size(23, 23);
            this.btnScannerBrowse.TabIndex = 1;
            this.btnScannerBrowse.Text = "...";
            this.btnScannerBrowse.Click += new System.EventHandler(this.btnScannerBrowse_Click);
            // 
            // lblPlanGuidesWarningLoad
            // 
            this.lblPlanGuidesWarningLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblPlanGuidesWarningLoad.AutoSize = true;
            this.lblPlanGuidesWarningLoad.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblPlanGuidesWarningLoad.ForeColor = System.Drawing.Color.Blue;
            this.lblPlanGuidesWarningLoad.Location = new System.Drawing.Point(187, 121);
            this.lblPlanGuidesWarningLoad.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblPlanGuidesWarningLoad.Name = "lblPlanGuidesWarningLoad";
            this.hpOptions.SetShowHelp(this.lblPlanGuidesWarningLoad, true);
            this.lblPlanGuidesWarningLoad.Size = new System.Drawing.Size(239, 13);
            this.lblPlanGuidesWarningLoad.TabIndex = 12;
            this.lblPlanGuidesWarningLoad.Text = "(Restart the application to apply this change)";
            this.lblPlanGuidesWarningLoad.Visible = false;
            // 
            // lblScannerWarningLoad
            // 
            this.lblScannerWarningLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblScannerWarningLoad.AutoSize = true;
            this.lblScannerWarningLoad.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblScannerWarningLoad.ForeColor = System.Drawing.Color.Blue;
            this.lblScannerWarningLoad.Location = new System.Drawing.Point(187, 63);
            this.lblScannerWarningLoad.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblScannerWarningLoad.Name = "lblScannerWarningLoad";
            this.hpOptions.SetShowHelp(this.lblScannerWarningLoad, true);
            this.lblScannerWarningLoad.Size = new System.Drawing.Size(239, 13);
            this.lblScannerWarningLoad.TabIndex = 10;
            this.lblScannerWarningLoad.Text = "(Restart the application to apply this change)";
            this.lblScannerWarningLoad.Visible = false;
            // 
            // edtPlanGuidesDir
            // 
            this.edtPlanGuidesDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtPlanGuidesDir.Location = new System.Drawing.Point(20, 5);
            this.edtPlanGuidesDir.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.edtPlanGuidesDir.Name = "edtPlanGuidesDir";
            this.edtPlanGuidesDir.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtPlanGuidesDir.Properties.Appearance.Options.UseFont = true;
            this.edtPlanGuidesDir.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtPlanGuidesDir.Properties.AppearanceDisabled.Options.UseFont = true;
            this.edtPlanGuidesDir.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtPlanGuidesDir.Properties.AppearanceFocused.Options.UseFont = true;
            this.edtPlanGuidesDir.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtPlanGuidesDir.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.edtPlanGuidesDir.Properties.MouseLeave += new System.EventHandler(this.edtDir_Leave);
            this.hpOptions.SetShowHelp(this.edtPlanGuidesDir, true);
            this.edtPlanGuidesDir.Size = new System.Drawing.Size(350, 20);
            this.edtPlanGuidesDir.TabIndex = 13;
            this.edtPlanGuidesDir.EditValueChanged += new System.EventHandler(this.edtPlanGuidesDir_EditValueChanged);
            this.edtPlanGuidesDir.TextChanged += new System.EventHandler(this.edtPlanGuidesDir_TextChanged);
            // 
            // btnPlanGuidesBrowse
            // 
            this.btnPlanGuidesBrowse.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlanGuidesBrowse.Appearance.Options.UseFont = true;
            this.btnPlanGuidesBrowse.AutoWidthInLayoutControl = true;
            this.btnPlanGuidesBrowse.Location = new System.Drawing.Point(376, 3);
            this.btnPlanGuidesBrowse.Name = "btnPlanGuidesBrowse";
            this.hpOptions.SetShowHelp(this.btnPlanGuidesBrowse, true);
            this.btnPlanGuidesBrowse.Size = new System.Drawing.Size(23, 23);
            this.btnPlanGuidesBrowse.TabIndex = 14;
            this.btnPlanGuidesBrowse.Text = "...";
            this.btnPlanGuidesBrowse.Click += new System.EventHandler(this.btnPlanGuidesBrowse_Click);
            // 
            // lblScannerDir
            // 
            this.lblScannerDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblScannerDir.AutoSize = true;
            this.lblScannerDir.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblScannerDir.Location = new System.Drawing.Point(3, 63);
            this.lblScannerDir.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblScannerDir.Name = "lblScannerDir";
            this.hpOptions.SetShowHelp(this.lblScannerDir, true);
            this.lblScannerDir.Size = new System.Drawing.Size(178, 13);
            this.lblScannerDir.TabIndex = 4;
            this.lblScannerDir.Text = "Scan SQL data directory:";
            // 
            // edtSQLabDir
            // 
            this.edtSQLabDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtSQLabDir.Location = new System.Drawing.Point(20, 5);
            this.edtSQLabDir.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.edtSQLabDir.Name = "edtSQLabDir";
            this.edtSQLabDir.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtSQLabDir.Properties.Appearance.Options.UseFont = true;
            this.edtSQLabDir.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtSQLabDir.Properties.AppearanceDisabled.Options.UseFont = true;
            this.edtSQLabDir.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtSQLabDir.Properties.AppearanceFocused.Options.UseFont = true;
            this.edtSQLabDir.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtSQLabDir.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.hpOptions.SetShowHelp(this.edtSQLabDir, true);
            this.edtSQLabDir.Size = new System.Drawing.Size(350, 20);
            this.edtSQLabDir.TabIndex = 8;
            this.edtSQLabDir.EditValueChanged += new System.EventHandler(this.edtSQLabDir_EditValueChanged);
            this.edtSQLabDir.TextChanged += new System.EventHandler(this.edtSQLabDir_TextChanged);
            this.edtSQLabDir.Leave += new System.EventHandler(this.edtDir_Leave);
            // 
            // btnSQLabBrowse
            // 
            this.btnSQLabBrowse.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSQLabBrowse.Appearance.Options.UseFont = true;
            this.btnSQLabBrowse.AutoWidthInLayoutControl = true;
            this.btnSQLabBrowse.Location = new System.Drawing.Point(376, 3);
            this.btnSQLabBrowse.Name = "btnSQLabBrowse";
            this.hpOptions.SetShowHelp(this.btnSQLabBrowse, true);
            this.btnSQLabBrowse.Size = new System.Drawing.Size(23, 23);
            this.btnSQLabBrowse.TabIndex = 9;
            this.btnSQLabBrowse.Text = "...";
            this.btnSQLabBrowse.Click += new System.EventHandler(this.btnSQLabBrowse_Click);
            // 
            // lblSQLabWarningLoad
            // 
            this.lblSQLabWarningLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblSQLabWarningLoad.AutoSize = true;
            this.lblSQLabWarningLoad.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSQLabWarningLoad.ForeColor = System.Drawing.Color.Blue;
            this.lblSQLabWarningLoad.Location = new System.Drawing.Point(187, 6);
            this.lblSQLabWarningLoad.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblSQLabWarningLoad.Name = "lblSQLabWarningLoad";
            this.hpOptions.SetShowHelp(this.lblSQLabWarningLoad, true);
            this.lblSQLabWarningLoad.Size = new System.Drawing.Size(239, 13);
            this.lblSQLabWarningLoad.TabIndex = 7;
            this.lblSQLabWarningLoad.Text = "(Restart the application to apply this change)";
            this.lblSQLabWarningLoad.Visible = false;
            // 
            // lblSQLabDir
            // 
            this.lblSQLabDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblSQLabDir.AutoSize = true;
            this.lblSQLabDir.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSQLabDir.Location = new System.Drawing.Point(3, 6);
            this.lblSQLabDir.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblSQLabDir.Name = "lblSQLabDir";
            this.hpOptions.SetShowHelp(this.lblSQLabDir, true);
            this.lblSQLabDir.Size = new System.Drawing.Size(178, 13);
            this.lblSQLabDir.TabIndex = 6;
            this.lblSQLabDir.Text = "Optimize SQL data directory:";
            // 
            // grpApplicationDataDirectory
            // 
            this.grpApplicationDataDirectory.Controls.Add(this.tableLayoutPanel5);
            this.grpApplicationDataDirectory.Controls.Add(this.lblApplicationDataDirectoryWarningLoad);
            this.grpApplicationDataDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpApplicationDataDirectory.Location = new System.Drawing.Point(0, 0);
            this.grpApplicationDataDirectory.Name = "grpApplicationDataDirectory";
            this.grpApplicationDataDirectory.Padding = new System.Windows.Forms.Padding(6);
            this.grpApplicationDataDirectory.Size = new System.Drawing.Size(451, 120);
            this.grpApplicationDataDirectory.TabIndex = 27;
            this.grpApplicationDataDirectory.Text = "Application Data Directory";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblApplicationDataDirectoryDescription, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(8, 27);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(435, 85);
            this.tableLayoutPanel5.TabIndex = 9;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnApplicationDataDirectoryBrowse, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.edtApplicationDataDirectory, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 22);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(429, 29);
            this.tableLayoutPanel2.TabIndex = 19;
            // 
            // lblApplicationDataDirectoryDescription
            // 
            this.lblApplicationDataDirectoryDescription.Location = new System.Drawing.Point(3, 3);
            this.lblApplicationDataDirectoryDescription.Name = "lblApplicationDataDirectoryDescription";
            this.lblApplicationDataDirectoryDescription.Size = new System.Drawing.Size(343, 13);
            this.lblApplicationDataDirectoryDescription.TabIndex = 0;
            this.lblApplicationDataDirectoryDescription.Text = "Select the application data directory to keep the user files and settings:";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.btnUseLocalDefault, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnUseDefault, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(21, 54);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(21, 0, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(414, 29);
            this.tableLayoutPanel3.TabIndex = 7;
            // 
            // btnUseLocalDefault
            // 
            this.btnUseLocalDefault.Location = new System.Drawing.Point(109, 3);
            this.btnUseLocalDefault.Name = "btnUseLocalDefault";
            this.btnUseLocalDefault.Size = new System.Drawing.Size(100, 23);
            this.btnUseLocalDefault.TabIndex = 6;
            this.btnUseLocalDefault.Text = "Use &local default";
            this.btnUseLocalDefault.Click += new System.EventHandler(this.btnUseLocalDefault_Click);
            // 
            // btnUseDefault
            // 
            this.btnUseDefault.Location = new System.Drawing.Point(3, 3);
            this.btnUseDefault.Name = "btnUseDefault";
            this.btnUseDefault.Size = new System.Drawing.Size(100, 23);
            this.btnUseDefault.TabIndex = 5;
            this.btnUseDefault.Text = "Use &default";
            this.btnUseDefault.Click += new System.EventHandler(this.btnUseDefault_Click);
            // 
            // lblApplicationDataDirectoryWarningLoad
            // 
            this.lblApplicationDataDirectoryWarningLoad.AutoSize = true;
            this.lblApplicationDataDirectoryWarningLoad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplicationDataDirectoryWarningLoad.ForeColor = System.Drawing.Color.Blue;
            this.lblApplicationDataDirectoryWarningLoad.Location = new System.Drawing.Point(193, 5);
            this.lblApplicationDataDirectoryWarningLoad.Name = "lblApplicationDataDirectoryWarningLoad";
            this.lblApplicationDataDirectoryWarningLoad.Size = new System.Drawing.Size(234, 13);
            this.lblApplicationDataDirectoryWarningLoad.TabIndex = 4;
            this.lblApplicationDataDirectoryWarningLoad.Text = "(Restart application for change to be effective)";
            this.lblApplicationDataDirectoryWarningLoad.Visible = false;
            // 
            // pnlUseApplicationDataDirectory
            // 
            this.pnlUseApplicationDataDirectory.AutoSize = true;
            this.pnlUseApplicationDataDirectory.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlUseApplicationDataDirectory.Controls.Add(this.tableLayoutPanel6);
            this.pnlUseApplicationDataDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUseApplicationDataDirectory.Location = new System.Drawing.Point(8, 27);
            this.pnlUseApplicationDataDirectory.Name = "pnlUseApplicationDataDirectory";
            this.pnlUseApplicationDataDirectory.Size = new System.Drawing.Size(435, 324);
            this.pnlUseApplicationDataDirectory.TabIndex = 28;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.chkUseApplicationDataDirectory, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tblDataDirectory, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.lnkShowDetails, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(435, 324);
            this.tableLayoutPanel6.TabIndex = 25;
            // 
            // chkUseApplicationDataDirectory
            // 
            this.chkUseApplicationDataDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.chkUseApplicationDataDirectory.Location = new System.Drawing.Point(3, 3);
            this.chkUseApplicationDataDirectory.Name = "chkUseApplicationDataDirectory";
            this.chkUseApplicationDataDirectory.Properties.Caption = "&Use Application Data Directory";
            this.chkUseApplicationDataDirectory.Size = new System.Drawing.Size(173, 19);
            this.chkUseApplicationDataDirectory.TabIndex = 0;
            this.chkUseApplicationDataDirectory.CheckedChanged += new System.EventHandler(this.chkUseApplicationDataDirectory_CheckedChanged);
            // 
            // tblDataDirectory
            // 
            this.tblDataDirectory.ColumnCount = 2;
            this.tableLayoutPanel6.SetColumnSpan(this.tblDataDirectory, 2);
            this.tblDataDirectory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblDataDirectory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDataDirectory.Controls.Add(this.tableLayoutPanel4, 0, 9);
            this.tblDataDirectory.Controls.Add(this.lblFindSQLDirWarningLoad, 1, 8);
            this.tblDataDirectory.Controls.Add(this.lblFindSQLDataDir, 0, 8);
            this.tblDataDirectory.Controls.Add(this.lblSQLabDir, 0, 0);
            this.tblDataDirectory.Controls.Add(this.tableLayoutPanel1, 0, 7);
            this.tblDataDirectory.Controls.Add(this.lblSQLabWarningLoad, 1, 0);
            this.tblDataDirectory.Controls.Add(this.lblUIADirWarningLoad, 1, 6);
            this.tblDataDirectory.Controls.Add(this.tblLayoutOptimize, 0, 1);
            this.tblDataDirectory.Controls.Add(this.lblUIADataDir, 0, 6);
            this.tblDataDirectory.Controls.Add(this.lblScannerDir, 0, 2);
            this.tblDataDirectory.Controls.Add(this.tblPlanGuide, 0, 5);
            this.tblDataDirectory.Controls.Add(this.lblScannerWarningLoad, 1, 2);
            this.tblDataDirectory.Controls.Add(this.lblPlanGuidesWarningLoad, 1, 4);
            this.tblDataDirectory.Controls.Add(this.tblLayoutScanner, 0, 3);
            this.tblDataDirectory.Controls.Add(this.lblPlanGuidesDir, 0, 4);
            this.tblDataDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblDataDirectory.Location = new System.Drawing.Point(3, 28);
            this.tblDataDirectory.Name = "tblDataDirectory";
            this.tblDataDirectory.RowCount = 10;
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDataDirectory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblDataDirectory.Size = new System.Drawing.Size(429, 293);
            this.tblDataDirectory.TabIndex = 24;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tblDataDirectory.SetColumnSpan(this.tableLayoutPanel4, 2);
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel4.Controls.Add(this.btnFindSQLDir, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.edtFindSQLDir, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 251);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(423, 29);
            this.tableLayoutPanel4.TabIndex = 31;
            // 
            // btnFindSQLDir
            // 
            this.btnFindSQLDir.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFindSQLDir.Appearance.Options.UseFont = true;
            this.btnFindSQLDir.Location = new System.Drawing.Point(376, 3);
            this.btnFindSQLDir.Name = "btnFindSQLDir";
            this.btnFindSQLDir.Size = new System.Drawing.Size(23, 23);
            this.btnFindSQLDir.TabIndex = 24;
            this.btnFindSQLDir.Text = "...";
            this.btnFindSQLDir.Click += new System.EventHandler(this.btnFindSQLDir_Click);
            // 
            // edtFindSQLDir
            // 
            this.edtFindSQLDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtFindSQLDir.Location = new System.Drawing.Point(20, 5);
            this.edtFindSQLDir.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.edtFindSQLDir.Name = "edtFindSQLDir";
            this.edtFindSQLDir.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtFindSQLDir.Properties.Appearance.Options.UseFont = true;
            this.edtFindSQLDir.Size = new System.Drawing.Size(350, 20);
            this.edtFindSQLDir.TabIndex = 0;
            this.edtFindSQLDir.EditValueChanged += new System.EventHandler(this.edtFindSQLDir_EditValueChanged);
            this.edtFindSQLDir.TextChanged += new System.EventHandler(this.edtFindSQLDir_TextChanged);
            // 
            // lblFindSQLDirWarningLoad
            // 
            this.lblFindSQLDirWarningLoad.AutoSize = true;
            this.lblFindSQLDirWarningLoad.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblFindSQLDirWarningLoad.ForeColor = System.Drawing.Color.Blue;
            this.lblFindSQLDirWarningLoad.Location = new System.Drawing.Point(187, 235);
            this.lblFindSQLDirWarningLoad.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblFindSQLDirWarningLoad.Name = "lblFindSQLDirWarningLoad";
            this.lblFindSQLDirWarningLoad.Size = new System.Drawing.Size(224, 13);
            this.lblFindSQLDirWarningLoad.TabIndex = 30;
            this.lblFindSQLDirWarningLoad.Text = "(Restart the application to apply this change)";
            this.lblFindSQLDirWarningLoad.Visible = false;
            // 
            // lblFindSQLDataDir
            // 
            this.lblFindSQLDataDir.AutoSize = true;
            this.lblFindSQLDataDir.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblFindSQLDataDir.Location = new System.Drawing.Point(3, 235);
            this.lblFindSQLDataDir.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblFindSQLDataDir.Name = "lblFindSQLDataDir";
            this.lblFindSQLDataDir.Size = new System.Drawing.Size(127, 13);
            this.lblFindSQLDataDir.TabIndex = 29;
            this.lblFindSQLDataDir.Text = "Find SQL data directory: ";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tblDataDirectory.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnUIADir, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.edtUIADir, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 194);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(423, 29);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // btnUIADir
            // 
            this.btnUIADir.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUIADir.Appearance.Options.UseFont = true;
            this.btnUIADir.Location = new System.Drawing.Point(376, 3);
            this.btnUIADir.Name = "btnUIADir";
            this.btnUIADir.Size = new System.Drawing.Size(23, 23);
            this.btnUIADir.TabIndex = 24;
            this.btnUIADir.Text = "...";
            this.btnUIADir.Click += new System.EventHandler(this.btnUIADir_Click);
            // 
            // edtUIADir
            // 
            this.edtUIADir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtUIADir.Location = new System.Drawing.Point(20, 5);
            this.edtUIADir.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.edtUIADir.Name = "edtUIADir";
            this.edtUIADir.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtUIADir.Properties.Appearance.Options.UseFont = true;
            this.edtUIADir.Size = new System.Drawing.Size(350, 20);
            this.edtUIADir.TabIndex = 0;
            this.edtUIADir.EditValueChanged += new System.EventHandler(this.edtUIADir_EditValueChanged);
            this.edtUIADir.TextChanged += new System.EventHandler(this.edtUIADir_TextChanged);
            // 
            // lblUIADirWarningLoad
            // 
            this.lblUIADirWarningLoad.AutoSize = true;
            this.lblUIADirWarningLoad.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblUIADirWarningLoad.ForeColor = System.Drawing.Color.Blue;
            this.lblUIADirWarningLoad.Location = new System.Drawing.Point(187, 178);
            this.lblUIADirWarningLoad.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblUIADirWarningLoad.Name = "lblUIADirWarningLoad";
            this.lblUIADirWarningLoad.Size = new System.Drawing.Size(224, 13);
            this.lblUIADirWarningLoad.TabIndex = 22;
            this.lblUIADirWarningLoad.Text = "(Restart the application to apply this change)";
            this.lblUIADirWarningLoad.Visible = false;
            // 
            // tblLayoutOptimize
            // 
            this.tblLayoutOptimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tblLayoutOptimize.ColumnCount = 2;
            this.tblDataDirectory.SetColumnSpan(this.tblLayoutOptimize, 2);
            this.tblLayoutOptimize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutOptimize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblLayoutOptimize.Controls.Add(this.btnSQLabBrowse, 1, 0);
            this.tblLayoutOptimize.Controls.Add(this.edtSQLabDir, 0, 0);
            this.tblLayoutOptimize.Location = new System.Drawing.Point(3, 22);
            this.tblLayoutOptimize.Name = "tblLayoutOptimize";
            this.tblLayoutOptimize.RowCount = 1;
            this.tblLayoutOptimize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutOptimize.Size = new System.Drawing.Size(423, 29);
            this.tblLayoutOptimize.TabIndex = 18;
            // 
            // lblUIADataDir
            // 
            this.lblUIADataDir.AutoSize = true;
            this.lblUIADataDir.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblUIADataDir.Location = new System.Drawing.Point(3, 178);
            this.lblUIADataDir.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblUIADataDir.Name = "lblUIADataDir";
            this.lblUIADataDir.Size = new System.Drawing.Size(168, 13);
            this.lblUIADataDir.TabIndex = 21;
            this.lblUIADataDir.Text = "Optimize Indexes data directory: ";
            // 
            // tblPlanGuide
            // 
            this.tblPlanGuide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tblPlanGuide.ColumnCount = 2;
            this.tblDataDirectory.SetColumnSpan(this.tblPlanGuide, 2);
            this.tblPlanGuide.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPlanGuide.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblPlanGuide.Controls.Add(this.btnPlanGuidesBrowse, 1, 0);
            this.tblPlanGuide.Controls.Add(this.edtPlanGuidesDir, 0, 0);
            this.tblPlanGuide.Location = new System.Drawing.Point(3, 137);
            this.tblPlanGuide.Name = "tblPlanGuide";
            this.tblPlanGuide.RowCount = 1;
            this.tblPlanGuide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPlanGuide.Size = new System.Drawing.Size(423, 29);
            this.tblPlanGuide.TabIndex = 20;
            // 
            // tblLayoutScanner
            // 
            this.tblLayoutScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tblLayoutScanner.ColumnCount = 2;
            this.tblDataDirectory.SetColumnSpan(this.tblLayoutScanner, 2);
            this.tblLayoutScanner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutScanner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblLayoutScanner.Controls.Add(this.btnScannerBrowse, 1, 0);
            this.tblLayoutScanner.Controls.Add(this.edtScannerDir, 0, 0);
            this.tblLayoutScanner.Location = new System.Drawing.Point(3, 79);
            this.tblLayoutScanner.Name = "tblLayoutScanner";
            this.tblLayoutScanner.RowCount = 1;
            this.tblLayoutScanner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutScanner.Size = new System.Drawing.Size(423, 30);
            this.tblLayoutScanner.TabIndex = 19;
            // 
            // lnkShowDetails
            // 
            this.lnkShowDetails.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkShowDetails.AutoSize = true;
            this.lnkShowDetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lnkShowDetails.Location = new System.Drawing.Point(182, 6);
            this.lnkShowDetails.Name = "lnkShowDetails";
            this.lnkShowDetails.Size = new System.Drawing.Size(76, 13);
            this.lnkShowDetails.TabIndex = 12;
            this.lnkShowDetails.TabStop = true;
            this.lnkShowDetails.Text = "(Show Details)";
            this.lnkShowDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowDetails_LinkClicked);
            // 
            // ucPrefCommDataDir
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(430, 432);
            this.Controls.Add(this.grpApplicationDataDirectory);
            this.Name = "ucPrefCommDataDir";
            this.hpOptions.SetShowHelp(this, true);
            this.Controls.SetChildIndex(this.grpApplicationDataDirectory, 0);
            this.Controls.SetChildIndex(this.pnlSpace, 0);
            this.Controls.SetChildIndex(this.grpContent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            this.grpContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtApplicationDataDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtScannerDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPlanGuidesDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSQLabDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpApplicationDataDirectory)).EndInit();
            this.grpApplicationDataDirectory.ResumeLayout(false);
            this.grpApplicationDataDirectory.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlUseApplicationDataDirectory)).EndInit();
            this.pnlUseApplicationDataDirectory.ResumeLayout(false);
            this.pnlUseApplicationDataDirectory.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseApplicationDataDirectory.Properties)).EndInit();
            this.tblDataDirectory.ResumeLayout(false);
            this.tblDataDirectory.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtFindSQLDir.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtUIADir.Properties)).EndInit();
            this.tblLayoutOptimize.ResumeLayout(false);
            this.tblPlanGuide.ResumeLayout(false);
            this.tblLayoutScanner.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
