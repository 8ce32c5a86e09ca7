/*
 * A Windows Forms panel where the user writes or opens SQL, starts a run, sees the temp tables the
 * run reports, and reads the script of the selected table. Execution and dropping happen in event
 * handlers owned by the host: ExecSQLProc marks the panel busy and raises CreateTable, and the
 * host then calls AddTTableToList and AddTTableToListComplete to list the results and end the busy
 * state. FtemptableData and the lstTempTable tree are filled side by side, so a node's position is
 * also its index in the data list. When a node gets focus, the viewer shows that entry's SQL. If a
 * dependency toggle is on, the SQL of earlier tables it depends on comes first, found by a
 * recursive lookup, unless an OnFocusTempTableChanged handler supplies the text instead.
 * UpdateButton works out every enabled state from the read-only flag, the busy flags, the editor
 * text and the node count, and layout files are saved, loaded and deleted under a shared name
 * prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.UIStudio.Dock;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList.Nodes;

using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Panel that holds a SQL script editor, a list of the temp tables it produced, and a read-only
    /// viewer for the script of the selected table. The SQL is run and the tables are dropped
    /// through the events; the panel itself only tracks and shows the results.
    /// </summary>
    public class ucTempTableManageUI : BaseXtraUserControl
    {
        /// <summary>
        /// These index into iglActions, the image collection of the viewer's bar manager, so
        /// changing either value changes both the picture shown and how ShowDependency reads the
        /// toggle.
        /// </summary>
        private const int C_ImageIndex_ButtonWordWarp_Checked = 1;
        private const int C_ImageIndex_ButtonWordWarp_UnChecked = 0;
        /// <summary>
        /// Each suffix names one saved part: the dock manager, the editor's bar manager, the list's
        /// bar manager and the tree list. GetLayoutFilePreName supplies the part placed in front of
        /// it.
        /// </summary>
        private const string CONST_LayoutDocking = "TempTableDocking.xml";
        private const string CONST_LayoutEditor = "TempTableEditor.xml";
        private const string CONST_LayoutTempList = "TempTableList.xml";
        private const string CONST_LayoutTempTableTreeView = "TempTableTreeView.xml"; 
        /// <summary>
        /// A new dialog is created on every Open click and kept here; nothing reuses it between
        /// clicks.
        /// </summary>
        private OpenFileDialog FOpenFileDialog;       
        /// <summary>
        /// Kept in step with lstTempTable: every item is appended to both in AddTTableToList, so
        /// node index i shows FtemptableData[i]. Removing from one without the other breaks
        /// focusing and lookups by index.
        /// </summary>
        private List<TTempTable> FtemptableData = new List<TTempTable>();
        private bool FIsDropAllTempTable = false;
        /// <summary>
        /// True from BeginExecSQL until EndExecSQL, and one of the three flags read by
        /// IsThreadProcessing.
        /// </summary>
        private bool FIsCreateProcessing = false;
        /// <summary>
        /// Changed only through CustomInProcessing, which lets the host mark the panel busy for
        /// work it runs itself.
        /// </summary>
        private bool FIsCustomInProcessing = false;
        /// <summary>
        /// Enables Input Bind Variables in UpdateButton. It is recomputed from the focused entry,
        /// or from all entries in the combined view.
        /// </summary>
        private bool FhasBindVariable = false;
        private bool FUIReadOnly = false;
        /// <summary>
        /// Starts true, which matches the designer, where the execute button's Visibility is left
        /// at its default. Because the setter acts only on a change, setting true first does
        /// nothing.
        /// </summary>
        private bool FUseSaveAction = true;
        /// <summary>
        /// Read only by ActivateWorkingBar.
        /// </summary>
        private bool FHideProgressBar = false;
        /// <summary>
        /// Last script shown in the viewer, either built here or returned by
        /// OnFocusTempTableChanged.
        /// </summary>
        private string Sqls = "\n";

        /// <summary>
        /// Raised from the Drop All button inside a try block, so an exception from the handler
        /// shows up as an error message and does not reach the caller.
        /// </summary>
        public event DropAllTableHandler DropAllTable;
        /// <summary>
        /// The handler gets the whole editor text and runs on the thread that called ExecSQLProc,
        /// after Invoke has already put the UI into the busy state.
        /// </summary>
        public event CreateTableEventHandler CreateTable;
        /// <summary>
        /// Raised only by the Input Bind Variables click; with no handler attached, that click does
        /// nothing.
        /// </summary>
        public event GetBindVarsEventHandler GetBindVars;
        /// <summary>
        /// When a handler is attached it builds every viewer script, and the dependency logic in
        /// this class is skipped.
        /// </summary>
        public event GetDisplaySQLScript OnFocusTempTableChanged;

        /// <summary>
        /// Returns the live list itself, so a caller that adds or removes items must also change
        /// the tree to keep the indexes aligned.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Quest")]
        [Browsable(false)]
        public List<TTempTable> TemptableData
        {
            get { return FtemptableData; }
        }

        /// <summary>
        /// The setter does not call UpdateButton, so the Input Bind Variables button changes only
        /// on the next UpdateButton call; each assignment in this class is followed by one.
        /// </summary>
        [DefaultValue(false)]
        [Category("Quest")]
        public bool HasBindVariable
        {
            get { return FhasBindVariable; }
            set { FhasBindVariable = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Quest")]
        public bool IsThreadProcessing
        {
            // True while any of the three operations runs. UpdateButton then disables editing and
            // every action button.
            get
            {
                return FIsCustomInProcessing || FIsDropAllTempTable || FIsCreateProcessing;
            }
        }

        /// <summary>
        /// UpdateButton compares this text only with an empty string, so text made only of spaces
        /// still enables Clear and Execute.
        /// </summary>
        [Category("Quest")]
        [DefaultValue("")]
        public String SQLEditorText
        {
            get { return this.syeSQLEditor.SQLText; }
            set { this.syeSQLEditor.SQLText = value; }
        }

        /// <summary>
        /// There is no setter: the state changes only in the toggle's click handler.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Quest")]
        public bool ShowDependency
        {
            // The toggle state is stored only as the button's image index: 1 means on, 0 means
            // off.
            get
            {
                if (this.baredtShowDependency.ImageIndex == C_ImageIndex_ButtonWordWarp_Checked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Quest")]
        public string ExecutSQLScriptCaption
        {
            get { return this.barbtnExecutSQLScript.Caption; }
            // The hint is kept the same as the caption so the tooltip matches the new text.
            set { this.barbtnExecutSQLScript.Caption = value; this.barbtnExecutSQLScript.Hint = value; }
        }

        /// <summary>
        /// Read only when a run starts, so changing it while the bar is showing does not hide the
        /// bar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HideProgressBar
        {
            get { return this.FHideProgressBar; }
            set { this.FHideProgressBar = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CustomInProcessing
        {
            get { return FIsCustomInProcessing; }
            set 
            { 
                // The buttons are refreshed only on a real change, so setting the same value costs
                // nothing.
                if (FIsCustomInProcessing != value)
                {
                    FIsCustomInProcessing = value;
                    this.UpdateButton();
                }
            }
        }

        /// <summary>
        /// Read-only mode disables every action button and locks the editor document. The Show All
        /// check box and the tree stay usable, because UpdateButton ties the check box only to the
        /// node count.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets whether allow to modify editor data.")]
        [DefaultValue(false)]
        public bool UIReadOnly
        {
            get { return FUIReadOnly; }
            set
            {
                if (FUIReadOnly != value)
                {
                    FUIReadOnly = value;
                    this.UpdateButton();
                }
            }
        }

        [DefaultValue(true)]
        [Description("Gets or sets whether use inner execute SQL function.")]
        [Category("Quest")]
        public bool UseSaveAction
        {
            get { return this.FUseSaveAction; }
            set
            {
                if (this.FUseSaveAction != value)
                {
                    this.FUseSaveAction = value;
                    // Hiding the execute button is the only effect; ExecSQLProc can still be
                    // called directly.
                    if (this.FUseSaveAction == false)
                    {
                        this.barbtnExecutSQLScript.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                    else
                    {
                        this.barbtnExecutSQLScript.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    }
                }
            }
        }

        /// <summary>
        /// Changes several designer settings: the designer makes the editor read-only and shows
        /// both toolbars, while here the editor is writable and both editor toolbars are hidden.
        /// </summary>
        public ucTempTableManageUI()
        {
            // Must run first, since every later line uses controls that it creates.
            InitializeComponent();
            this.syeSQLEditor.ShowToolBar = false;
            this.syeSQLEditor.ReadOnly = false;
            // The editor stays writable here; UpdateButton later locks its document while
            // read-only or busy.
            this.syeSQLEditor.AttachCommonPopup(true);
            this.syeSQLEditor.ShowOpenInSQLInspectorMenuItem = false;
            this.syeSQLViewer.ShowToolBar = false;
            this.syeSQLViewer.ReadOnly = true;
            this.syeSQLViewer.ShowOpenInSQLInspectorMenuItem = false;
            syeSQLViewer.AttachCommonPopup(true);
            this.syeSQLEditor.ShowSavetoRepositoryBtn = false;
            this.syeSQLEditor.ShowOptimizeGroupMenuItem = false;
            this.syeSQLViewer.ShowSavetoRepositoryBtn = false;
            this.syeSQLViewer.ShowOptimizeGroupMenuItem = false;
            // Turns on the column headers the designer hides. Their visible order is name,
            // statement type and then execute order.
            this.lstTempTable.OptionsView.ShowColumns = true;
            // Sets the starting button states before any data exists, with an empty editor and an
            // empty list.
            this.UpdateButton();
        }
        #region Private Method
        private void ActivateWorkingBar()
        {
            // With HideProgressBar set, the bar and timer stay off, but DeactivateWorkingBar still
            // resets them.
            if (this.HideProgressBar == false)
            {
                this.bar4.Visible = true;
                // Each Tick of the timer moves barProcess forward. The designer sets no Interval,
                // so the Windows Forms default of 100 ms applies.
                this.timerWorking.Enabled = true;
            }
        }

        /// <summary>
        /// Hides the bar whatever HideProgressBar is set to. EndExecSQL always calls it.
        /// </summary>
        private void DeactivateWorkingBar()
        {
            this.bar4.Visible = false;
            // Resets the value so the next run starts the animation from 0.
            this.barProcess.EditValue = 0;
            this.timerWorking.Enabled = false;
        }

        /// <summary>
        /// Recomputes every enabled state from scratch, so it can be called after any change
        /// without knowing what changed. The Show Dependency toggle is not set here; ShowSQLSript
        /// and the Show All handler set it.
        /// </summary>
        private void UpdateButton()
        {
            // Base rule for every action: not read-only and no operation running. Each button adds
            // its own condition on top of this.
            bool aValue = !this.FUIReadOnly && !this.IsThreadProcessing;
            this.btnInputBindVar.Enabled = aValue && this.HasBindVariable;
            this.barbtnOpen.Enabled = aValue;
            // Clear and Execute also need text in the editor; an empty string disables both.
            this.barbtnClear.Enabled = (this.syeSQLEditor.SQLText != "") && aValue;
            this.barbtnExecutSQLScript.Enabled = (this.syeSQLEditor.SQLText != "") && aValue;
            // Drop All needs at least one listed table, and Show All needs a list to show.
            this.barbtnDropAll.Enabled = (this.lstTempTable.Nodes.Count == 0) ? false : aValue;
            // The only control here not tied to aValue, so it stays usable during a run and in
            // read-only mode.
            this.chkShowAllScript.Enabled = !(this.lstTempTable.Nodes.Count == 0);
            // The document is locked while busy so the script cannot change during a run.
            this.syeSQLEditor.syeSQLText.Document.ReadOnly = !aValue;
        }

        /// <summary>
        /// Only enables or disables the toggle. Its image index, and with it ShowDependency, keeps
        /// its value while the toggle is disabled.
        /// </summary>
        private void UptateCheckDependency(bool Value)
        {
            this.baredtShowDependency.Enabled = Value;
        }

        /// <summary>
        /// Leaves the cursor at Default rather than a wait cursor, so the progress bar and the
        /// disabled buttons are the only busy signals.
        /// </summary>
        private void BeginExecSQL()
        {
            // The flag is set before UpdateButton so the buttons are already disabled when the
            // handler runs.
            this.FIsCreateProcessing = true;
            this.Cursor = Cursors.Default;
            this.ActivateWorkingBar();
            this.UpdateButton();
        }

        /// <summary>
        /// Public because the run finishes outside this class; AddTTableToListComplete calls it
        /// once the tables are added.
        /// </summary>
        public void EndExecSQL()
        {
            // Each step undoes one step of BeginExecSQL. Clearing the flag before UpdateButton is
            // what enables the buttons again.
            this.DeactivateWorkingBar();
            this.Cursor = Cursors.Default;
            this.FIsCreateProcessing = false;
            this.UpdateButton();
        }
      
        /// <summary>
        /// Get All TempTable which exists the TempTable.
        /// </summary>
        /// <param name="aTableName"></param>
        /// <returns></returns>
        private List<TTempTable> GetTemptablesByTableName(string aTableName, int aStepOrder)
        {
            // Returns only entries with this name and a step order strictly below aStepOrder, each
            // entry once. For example, with #t at steps 1, 3 and 5 and aStepOrder 4, the result is
            // steps 1 and 3. The search is strictly earlier, so an entry never matches itself.
            List<TTempTable> aTable = new List<TTempTable>();
            if (this.FtemptableData != null)
            {
                for (int i = 0; i < this.FtemptableData.Count; i++)
                {
                    if (aTableName.Equals(this.FtemptableData[i].Name))
                    {
                        if ((this.FtemptableData[i].StepOrder < aStepOrder) && (!aTable.Contains(this.FtemptableData[i])))
                        {
                            aTable.Add(this.FtemptableData[i]);
                        }
                    }
                }
            }
            return aTable;
        }

        /// <summary>
        /// Get Dependency Script
        /// </summary>
        /// <param name="aTableName"></param>
        /// <returns></returns>
        private string GetDependencyAllScript(string aTableName, int aStepOrder)
        {
            List<TTempTable> aTempTableList = new List<TTempTable>();
            return this.GetDependencyAllScript(aTableName, aStepOrder, aTempTableList);
        }

        /// <summary>
        /// get dependency script again
        /// </summary>
        /// <param name="aTableName"></param>
        /// <param name="aStepOrder"></param>
        /// <param name="aTempTableList"></param>
        /// <returns></returns>
        private string GetDependencyAllScript(string aTableName, int aStepOrder, List<TTempTable> aTempTableList)
        {
            StringBuilder aStr = new StringBuilder();
            foreach (TTempTable aItem in this.TemptableData)
            {
                if ((aItem.Name.Equals(aTableName)) && (aItem.StepOrder == aStepOrder))
                {
                    if ((aItem.DependencyList != null) && (aItem.DependencyList.Count > 0))
                    {
                        foreach (string aTempItem in aItem.DependencyList)
                        {
                            // Only strictly earlier steps are searched, so each deeper level has a
                            // lower step order, and because an entry is visited at most once the
                            // recursion always ends.
                            List<TTempTable> aTableList = this.GetTemptablesByTableName(aTempItem, aStepOrder);
                            StringBuilder aTempStr = new StringBuilder();
                            foreach (TTempTable aTableItem in aTableList)
                            {
                                // The visited list is shared by reference across the whole
                                // recursion, so an entry reached by two paths is written once,
                                // where it is first reached.
                                if (!aTempTableList.Contains(aTableItem))
                                {
                                    aTempTableList.Add(aTableItem);
                                    // Deeper dependencies are appended first, then this table's
                                    // own SQL, so the text reads in creation order.
                                    aTempStr.Append(this.GetDependencyAllScript(aTempItem, aTableItem.StepOrder, aTempTableList));
                                    // AppendLine adds Environment.NewLine after the "\n" that
                                    // GetDependencySQL already ends with, so each script is
                                    // followed by both.
                                    aTempStr.AppendLine(GetDependencySQL(aTempItem, aTableItem.StepOrder));
                                }
                            }

                            // Empty when the name has no earlier entry or all its entries were
                            // already written, and then nothing is added for this dependency.
                            if (!String.IsNullOrEmpty(aTempStr.ToString()))
                            {
                                aStr.Append(aTempStr.ToString());
                            }
                        }
                        // Only the first entry matching both name and step is expanded.
                        break;
                    }
                }
            }

            return aStr.ToString();
        }

        /// <summary>
        /// Get Dependency SQL Script
        /// </summary>
        /// <param name="tmptable"></param>
        /// <returns></returns>
        private string GetDependencySQL(string tmptable, int aStepOrder)
        {
            // Returns an empty string if nothing matches. If several entries share the name and
            // step, the last one wins. A non-empty result always ends with "\n".
            string tempstr = "";

            foreach (TTempTable aItem in this.FtemptableData)
            {
                if (tmptable == aItem.Name && (aItem.StepOrder == aStepOrder))
                {
                    tempstr = aItem.SQL + "\n";
                }
            }

            return tempstr;
        }

        /// <summary>
        /// Drop ALL Temp Table function.
        /// </summary>
        /// <returns></returns>
        private bool DropALLTempTable()
        {
            // Without a DropAllTable handler, the result stays false and nothing is cleared.
            bool aResult = false;
            try
            {
                if (DropAllTable != null)
                {
                    // Runs on the calling thread and does not mark the panel busy, unlike a run
                    // started by ExecSQLProc.
                    aResult = DropAllTable();
                }

                if (aResult)
                {
                    // The local list and tree are cleared only after the handler reports success.
                    // A false result or an exception leaves them as they were.
                    this.FtemptableData.Clear();
                    this.lstTempTable.Nodes.Clear();
                    this.lstTempTable.Refresh();
                    this.ShowSQLSript(String.Empty);
                }
            }
            catch (Exception aex)
            {
                // Only the message is shown, and aResult stays false, so the caller sees a failed
                // drop.
                ShowMessage.Error(aex.Message, System.Windows.Forms.MessageBoxButtons.OK);
            }
            finally
            {
                // Runs on every path, so Drop All is disabled again once the list is empty.
                this.UpdateButton();
            }
            return aResult;
        }

        /// <summary>
        /// Show SQL script in SQLScriptViewer.
        /// </summary>
        /// <param name="aSQLSript"></param>
        public void ShowSQLSript(string aSQLSript)
        {
            // An empty script also disables the Show Dependency toggle, since there is nothing to
            // expand.
            if (aSQLSript != "")
            {
                this.syeSQLViewer.SQLText = aSQLSript;
                this.UptateCheckDependency(true);
            }
            else
            {
                this.syeSQLViewer.SQLText = aSQLSript;
                this.UptateCheckDependency(false);
            }
            this.syeSQLViewer.Refresh();
        }

        /// <summary>
        /// Execute SQL script.
        /// </summary>
        /// <returns></returns>
        public bool ExecSQLProc()
        {
            // Returns true once CreateTable has been raised, even when no handler is attached. It
            // returns false only for an empty editor.
            bool aResult = false;
            if (this.syeSQLEditor.SQLText != "")
            {
                // Invoke runs BeginExecSQL on the control's UI thread, so this method may be
                // called from a worker thread. The busy state stays set until EndExecSQL is
                // called.
                this.Invoke(new GeneralHandler(this.BeginExecSQL));
                if (CreateTable != null)
                {
                    // Invoke waits for BeginExecSQL to finish, so the editor document is already
                    // locked when its text is read for the handler.
                    CreateTable(this.syeSQLEditor.SQLText);
                }
                aResult = true;
            }
            return aResult;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Check the bind vars.
        /// </summary>
        /// <param name="aList"></param>
        /// <returns></returns>
        private bool CheckBindVars(List<TTempTable> aList)
        {
            // True if any entry has at least one bind variable. A null or empty list gives false.
            if (aList != null && aList.Count > 0)
            {
                for (int i = 0; i < aList.Count; i++)
                {
                    TTempTable aItem = aList[i];
                    if (aItem.BindVariablesList != null)
                    {
                        if (aList[i].BindVariablesList.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Restore previous bind vars for the FTemptableData.
        /// </summary>
        /// <param name="aList"></param>
        public void RestoreAllPreviousBindVarValue(List<TTempTable> aList)
        {
            // Entries are matched by name and step order, and the first match in aList wins. Entries with no
            // match are kept unchanged. Each match replaces the whole entry with TTempTable.Clone
            // of the stored one.
            for (int i = 0; i < FtemptableData.Count; i++)
            {
                // A null aList throws here once FtemptableData has any entry; if FtemptableData is
                // empty the loop body never runs.
                foreach (TTempTable aItem in aList)
                {
                    if (aItem.Name.Equals(FtemptableData[i].Name) && (aItem.StepOrder == FtemptableData[i].StepOrder))
                    {
                        // The tree is not touched. Its name and step columns still match, because
                        // only an entry with the same name and step replaces another.
                        FtemptableData[i] = TTempTable.Clone(aItem);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Get BindVars value from all tables.
        /// </summary>
        /// <returns></returns>
        public List<TTempTable> StoreAllPreviousBindVarValue()
        {
            // The snapshot is taken entry by entry through TTempTable.Clone, in list order, for
            // use later by RestoreAllPreviousBindVarValue.
            List<TTempTable> aTempTableList = new List<TTempTable>();
            for (int i = 0; i < this.FtemptableData.Count; i++)
            {
                aTempTableList.Add(TTempTable.Clone(FtemptableData[i]));
            }
            return aTempTableList;
        }

        /// <summary>
        /// Attaches the shared tree popup actions once the control is loaded. emptyPopup is also
        /// the menu that lstTempTable_MouseDown shows.
        /// </summary>
        private void ucTempTableManageUI_Load(object sender, EventArgs e)
        {
            this.UpdateButton();
            TCommonPopupActions.TreeList.AttachMenu(barEmpty, emptyPopup, lstTempTable);
        }

        /// <summary>
        /// Cancelling the dialog leaves the editor as it was, but the buttons are still refreshed.
        /// </summary>
        private void barbtnOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            string aStr = "";
            this.FOpenFileDialog = new OpenFileDialog();
            this.FOpenFileDialog.Multiselect = false;
            this.FOpenFileDialog.Title = rcCommon.strOpenScript;
            this.FOpenFileDialog.Filter = "All SQL files (*.sql)|*.sql|Text Files (*.txt)|*.txt|All files (*.*)|*.*";
            if (this.FOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string aFilename = this.FOpenFileDialog.FileName;
                // Each line is read and rejoined with "\n", so any line ending in the file becomes
                // "\n" in the editor.
                using (StreamReader sr = File.OpenText(aFilename))
                {
                    string aInput = "";
                    while ((aInput = sr.ReadLine()) != null)
                    {
                        aStr = aStr + aInput + "\n";
                    }
                    sr.Close();
                    // The file replaces the editor text and is not appended to it. A file with no
                    // lines leaves the editor empty, which disables Clear and Execute.
                    this.syeSQLEditor.SQLText = aStr;
                }
            }
            this.UpdateButton();
        }

        /// <summary>
        /// The result is ignored; the button is already disabled while the editor is empty.
        /// </summary>
        private void barbtnExecutSQLScript_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ExecSQLProc();
        }

        /// <summary>
        /// Only the editor is cleared; the temp table list and the viewer keep their content.
        /// </summary>
        private void barbtnClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.syeSQLEditor.SQLText = "";
            this.UpdateButton();
        }

        /// <summary>
        /// No progress bar is shown for Drop All, since the handler runs before this returns.
        /// </summary>
        private void barbtnDropAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            DropALLTempTable();
        }

        /// <summary>
        /// Runs on every edit, so Clear and Execute follow the editor text as it is typed.
        /// </summary>
        private void syeSQLEditor_DocumentTextChanged(object sender, DocumentModificationEventArgs e)
        {
            this.UpdateButton();
        }

        private void timerWorking_Tick(object sender, EventArgs e)
        {
            // The edit value can be null before the first tick; it is treated as 0.
            if (barProcess.EditValue == null)
            {
                barProcess.EditValue = 0;
            }

            // The bar moves in steps of 5 and wraps. A tick at 100 shows 5; for example 90 becomes
            // 95, 95 becomes 100, and 100 becomes 5.
            int i = (int)barProcess.EditValue;
            if (i == 100)
            {
                i = 0;
            }
            barProcess.EditValue = i + 5;
            repositoryItemProgressBar1.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
        }

        private void baredtShowDependency_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The toggle flips before the script is rebuilt, so ShowDependency below already reads
            // the new state.
            if (this.baredtShowDependency.ImageIndex == C_ImageIndex_ButtonWordWarp_Checked)
            {
                this.baredtShowDependency.ImageIndex = C_ImageIndex_ButtonWordWarp_UnChecked;
            }
            else
            {
                this.baredtShowDependency.ImageIndex = C_ImageIndex_ButtonWordWarp_Checked;
            }

            // The toggle has already flipped, so with an empty list the new state still applies to
            // the next selection.
            if ((this.FtemptableData == null) || (FtemptableData.Count == 0))
            {
                return;
            }

            // Column 0 holds the name and column 1 the step order, in the same order as the values
            // appended in AddTTableToList. The step order is parsed back from its display text.
            string aTableName = this.lstTempTable.FocusedNode.GetDisplayText(0);
            int aStepOrder = Convert.ToInt32(this.lstTempTable.FocusedNode.GetDisplayText(1));

            if (OnFocusTempTableChanged != null)
            {
                Sqls = this.OnFocusTempTableChanged.Invoke(aTableName, aStepOrder, this.ShowDependency);
                this.ShowSQLSript(Sqls);
                return;
            }


            string aStr = "";
            if (this.ShowDependency)
            {
                // Dependencies come first, then the selected table's own SQL.
                aStr = this.GetDependencyAllScript(aTableName, aStepOrder) + this.GetDependencySQL(aTableName, aStepOrder);
            }
            else
            {
                aStr = this.GetDependencySQL(aTableName, aStepOrder);
            }

            this.ShowSQLSript(aStr);

        }

        /// <summary>
        /// Both chkShowAllScript and repShowAllScripts are wired to this handler, so the new state
        /// is read from the sender cast to CheckEdit.
        /// </summary>
        private void repShowAllScripts_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckEdit)sender).Checked)
            {
                // Clearing the focus raises FocusedNodeChanged with no node, which sets
                // HasBindVariable to false. The values below are assigned after that, so they are
                // the ones that remain.
                this.lstTempTable.FocusedNode = null;
                string aFocusedTableName = rcCommon.strAll;
                // A step order of -1 together with rcCommon.strAll asks the handler for the
                // scripts of all tables.
                int aStepOrder = -1;
                if (OnFocusTempTableChanged != null)
                {
                    Sqls = this.OnFocusTempTableChanged.Invoke(aFocusedTableName, aStepOrder, this.ShowDependency);
                    this.ShowSQLSript(Sqls);
                }
                else
                {
                    Sqls = "";
                    foreach (TTempTable aItem in FtemptableData)
                    {
                        // Scripts are joined in list order, with a blank line after each one.
                        Sqls = Sqls + aItem.SQL + "\n\n";
                    }
                    this.ShowSQLSript(Sqls);
                    // Here HasBindVariable covers every entry, in line with GetBindVars receiving
                    // rcCommon.strAll while this view is checked.
                    this.HasBindVariable = this.CheckBindVars(FtemptableData);
                }
                
                // Dependency display does not apply to the combined view, so the toggle is
                // disabled here after ShowSQLSript enabled it.
                this.UptateCheckDependency(false);
                this.UpdateButton();
            }
            else
            {
                // Unchecking returns to the first table. Its script is loaded by
                // FocusedNodeChanged.
                this.lstTempTable.FocusedNode = this.lstTempTable.Nodes.FirstNode;
                return;
            }
        }

        private void lstTempTable_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // A cleared focus, from Show All or an emptied list, turns off bind-variable input.
            if (e == null||e.Node==null)
            {
                List<TTempTable> tempTables = new List<TTempTable>();
                this.HasBindVariable = CheckBindVars(tempTables);
                this.UpdateButton();
                return;
            }

            // Picking a single table always leaves the Show All view.
            this.chkShowAllScript.Checked = false;
            string aFocusedTableName = this.lstTempTable.FocusedNode.GetDisplayText(0);
            int aStepOrder = Convert.ToInt32(this.lstTempTable.FocusedNode.GetDisplayText(1));
            if (OnFocusTempTableChanged != null)
            {
                Sqls = this.OnFocusTempTableChanged.Invoke(aFocusedTableName, aStepOrder, this.ShowDependency);
                this.ShowSQLSript(Sqls);
            }
            else
            {
                // Entries must match on both name and step order. The same name can occur at
                // several steps.
                if (aFocusedTableName != rcCommon.strAll)
                {
                    for (int i = 0; i < this.FtemptableData.Count; i++)
                    {
                        if (aFocusedTableName == this.FtemptableData[i].Name)
                        {
                            TTempTable cc = this.FtemptableData[i];
                            if (cc.StepOrder == aStepOrder)
                            {
                                Sqls = this.FtemptableData[i].SQL;
                                if (this.ShowDependency)
                                {
                                    Sqls = this.GetDependencyAllScript(this.lstTempTable.FocusedNode.GetDisplayText(0).ToString(), aStepOrder) + Sqls;
                                }

                                this.ShowSQLSript(Sqls);
                                List<TTempTable> a = new List<TTempTable>();
                                a.Add(TTempTable.Clone(FtemptableData[i]));
                                // Only the focused table's bind variables decide whether Input
                                // Bind Variables is enabled.
                                this.HasBindVariable = CheckBindVars(a);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the focused node's name equals rcCommon.strAll. The
                    // combined text is then built the same way as in the Show All handler.
                    Sqls = "";
                    foreach (TTempTable aItem in FtemptableData)
                    {
                        Sqls = Sqls + aItem.SQL + "\n\n";
                    }
                    this.ShowSQLSript(Sqls);
                    this.UptateCheckDependency(false);
                    this.HasBindVariable = this.CheckBindVars(FtemptableData);
                }
            }

            // The viewer is set read-only again after every selection, as the constructor set it.
            this.syeSQLViewer.ReadOnly = true;
            this.UpdateButton();
        }

        private void btnInputBindVar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // In single-table view the name comes from column 0 of the focused node, the same
            // column FocusedNodeChanged uses for its lookups.
            string aTableName =String.Empty;
            // In the Show All view, rcCommon.strAll is passed so the handler covers every table.
            if (!this.chkShowAllScript.Checked)
            {
                aTableName = this.lstTempTable.FocusedNode.GetDisplayText(0);
            }
            else
            {
                aTableName = rcCommon.strAll;
            }
            if (GetBindVars != null)
            {
                if (aTableName == rcCommon.strAll)
                {
                    GetBindVars(rcCommon.strAll);
                }
                else
                {
                    GetBindVars(aTableName);
                }
            }
        }

        /// <summary>
        /// Clears both lists together so they stay in step. It does not clear the viewer, reset
        /// HasBindVariable or call UpdateButton itself.
        /// </summary>
        public void ClearTempTableList()
        {
            this.FtemptableData.Clear();
            this.lstTempTable.Nodes.Clear();
        }

        /// <summary>
        /// Unlike DropALLTempTable, this raises no event and only trims the local data list.
        /// </summary>
        public void DropAllTempTable()
        {
            // Iterates backward so that removing an item does not shift the indexes still to be
            // visited. Entries named rcCommon.strAll are kept.
            for (int i = this.FtemptableData.Count - 1; i >= 0; i--)
            {
                if (this.FtemptableData[i].Name != rcCommon.strAll)
                {
                    this.FtemptableData.Remove(this.FtemptableData[i]);
                }
            }
            // Only the data list changes here; the tree nodes are left as they are.
            this.HasBindVariable = false;
            this.UpdateButton();
        }

        /// <summary>
        /// Has no logic of its own beyond EndExecSQL, so it also ends the busy state when no tables
        /// were added.
        /// </summary>
        public void AddTTableToListComplete()
        {
           
            this.EndExecSQL();
        }

        /// <summary>
        /// Each item is appended to both the data list and the tree, so their indexes stay equal.
        /// Focus moves to the node for the last data entry, which fires FocusedNodeChanged and
        /// shows that table's script. An empty list changes nothing but the viewer text.
        /// </summary>
        public void AddTTableToList(List<TTempTable> aList)
        {
            try
            {
                // The viewer is cleared first, so an empty aList leaves it blank.
                this.syeSQLViewer.syeSQLText.Document.Text = string.Empty;
                // A null aList throws at Count after the viewer has been cleared; the finally
                // block still refreshes the buttons.
                if (aList.Count > 0)
                {
                    foreach (TTempTable aItem in aList)
                    {
                        FtemptableData.Add(aItem);
                        if (this.lstTempTable.Nodes.Count == 0)
                        {
                            // Values go in the order name, step order, statement type, matching
                            // the order of the columns in Columns, so GetDisplayText(0) and
                            // GetDisplayText(1) read back the name and the step.
                            this.lstTempTable.AppendNode(new object[] { aItem.Name, aItem.StepOrder,
                                TTempTable.ConvertStatementTypeToString(aItem.StatementType) 
                            }, -1);
                        }
                        else
                        {
                            this.lstTempTable.AppendNode(new object[] { aItem.Name, aItem.StepOrder,
                                TTempTable.ConvertStatementTypeToString(aItem.StatementType) 
                            }, -1);
                        }
                    }
                    this.lstTempTable.Refresh();
                    // Uses the data count as the node index, which holds only while both lists
                    // have the same length. Example: 2 entries already listed plus 3 new ones
                    // gives index 4, the last new node.
                    this.lstTempTable.FocusedNode = this.lstTempTable.Nodes[this.FtemptableData.Count - 1];
                }
            }
            finally
            {
                this.UpdateButton();
            }
        }

        /// <summary>
        /// Returns true when the tables were dropped. Only then does the panel clear its own list.
        /// </summary>
        public delegate bool DropAllTableHandler();

        /// <summary>
        /// Called with the whole editor text. It returns nothing, so results come back through
        /// AddTTableToList and AddTTableToListComplete.
        /// </summary>
        public delegate void CreateTableEventHandler(string SQLText);

        /// <summary>
        /// Receives either a table name or rcCommon.strAll.
        /// </summary>
        public delegate void GetBindVarsEventHandler(string tabName);

        /// <summary>
        /// delegate function, use to get display SQL script.
        /// </summary>
        /// <param name="aTabName"></param>
        /// <param name="aStepOrder"></param>
        /// <param name="aShowDependency"></param>
        /// <returns></returns>
        public delegate string GetDisplaySQLScript(string aTabName, int aStepOrder, bool aShowDependency);

        #endregion

        #region Layouts
        /// <summary>
        /// Get Prefix 
        /// </summary>
        /// <param name="aModule"></param>
        /// <param name="aSubModule"></param>
        /// <returns></returns>
        private static string GetLayoutFilePreName(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule)
        {
            // With Layouts.None the prefix is empty, so the bare file names are used. Otherwise
            // the prefix is the module name followed by the sub-name text, placed in front of a
            // constant such as "TempTableDocking.xml".
            string aFilePreName = String.Empty;
            if (aModule != TSqlsvrCommon.Layouts.None)
            {
                aFilePreName = aFilePreName + aModule.ToString() + TSqlsvrCommon.LayoutsSubNameToString(aSubModule);
            }
            return aFilePreName;
        }

        /// <summary>
        /// Save Layout.
        /// </summary>
        /// <param name="aModule"></param>
        /// <param name="aSubModule"></param>
        public void SaveLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule)
        {
            // The four files must keep the same names as in LoadLayout and ResetDefaultLayout, or
            // saved layouts will not be found.
            string aFilePreName = GetLayoutFilePreName(aModule, aSubModule);
            SaveLoadLayout.SaveDockManager(dockManager1, aFilePreName + CONST_LayoutDocking);
            SaveLoadLayout.SaveBarManager(barSQLScriptEditor, aFilePreName + CONST_LayoutEditor);
            SaveLoadLayout.SaveBarManager(barTempTableList, aFilePreName + CONST_LayoutTempList);
            SaveLoadLayout.SaveTreeList(lstTempTable, aFilePreName + CONST_LayoutTempTableTreeView);

        }

        /// <summary>
        /// Load Layout.
        /// </summary>
        /// <param name="aModule"></param>
        /// <param name="aSubModule"></param>
        public void LoadLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule)
        {
            // The resource manager is passed in, presumably as a fallback source when no saved
            // file exists.
            System.Resources.ResourceManager aResourceManager = rcLayouts.ResourceManager;
            string aFilePreName = GetLayoutFilePreName(aModule, aSubModule);
            // Loads in the order SaveLayout writes: the dock layout first, then the bar managers
            // inside the tool windows, then the tree.
            SaveLoadLayout.LoadDockManager(aResourceManager, dockManager1, aFilePreName + CONST_LayoutDocking);
            SaveLoadLayout.LoadBarManager(aResourceManager, barSQLScriptEditor, aFilePreName + CONST_LayoutEditor);
            SaveLoadLayout.LoadBarManager(aResourceManager, barTempTableList, aFilePreName + CONST_LayoutTempList);
            SaveLoadLayout.LoadTreeList(aResourceManager, lstTempTable, aFilePreName + CONST_LayoutTempTableTreeView); 
        }

        /// <summary>
        /// delete all layouts
        /// </summary>
        public static void ResetDefaultLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule)
        {
            string aFilePreName = GetLayoutFilePreName(aModule, aSubModule);
            SaveLoadLayout.DeleteLayout(aFilePreName + CONST_LayoutDocking);
            SaveLoadLayout.DeleteLayout(aFilePreName + CONST_LayoutEditor);
            SaveLoadLayout.DeleteLayout(aFilePreName + CONST_LayoutTempList);
            SaveLoadLayout.DeleteLayout(aFilePreName + CONST_LayoutTempTableTreeView);
        }

        #endregion

        private void lstTempTable_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit testing uses the event's coordinates, which are relative to the tree, while the
            // menu is placed at the screen position from Control.MousePosition.
            DevExpress.XtraTreeList.TreeListHitInfo hitInfo = this.lstTempTable.CalcHitInfo(new Point(e.X, e.Y));
            // Only a right click on empty space opens this menu; clicks on rows are left to the
            // tree's own handling.
            if (e.Button == MouseButtons.Right && hitInfo.HitInfoType==DevExpress.XtraTreeList.HitInfoType.Empty)
            {
                TCommonPopupActions.TreeList.ShowPopupMenu(lstTempTable, emptyPopup, Control.MousePosition);
            } 
        }


        #region Method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// A parameterless delegate, so ExecSQLProc can pass BeginExecSQL to Invoke.
        /// </summary>
        private delegate void GeneralHandler();

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
        private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwTempTableList;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQLScriptViewer;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQLScriptEditor;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barSQLScriptEditor;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barbtnOpen;
        private DevExpress.XtraBars.BarButtonItem barbtnExecutSQLScript;
        private DevExpress.XtraBars.BarButtonItem barbtnClear;
        private System.Windows.Forms.ImageList imgIconList;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Public, so a host can reach the editor control directly as well as through
        /// SQLEditorText.
        /// </summary>
        public SQLTextEditorCtrlQSOSS syeSQLEditor;
        /// <summary>
        /// The read-only viewer whose text ShowSQLSript sets.
        /// </summary>
        public SQLTextEditorCtrlQSOSS syeSQLViewer;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarManager barTempTableList;
        private DevExpress.XtraBars.BarManager barSQLScriptViewer;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barbtnDrop;
        private DevExpress.XtraBars.BarButtonItem barbtnDropAll;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarEditItem baredtShowDependency;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Enabled only while the working bar is active; each Tick moves barProcess forward.
        /// </summary>
        private System.Windows.Forms.Timer timerWorking;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarEditItem barProcess;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar3;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpressTreeList lstTempTable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn trlTabName;
        private DevExpress.XtraBars.BarButtonItem btnInputBindVar;
        private DevExpress.XtraTreeList.Columns.TreeListColumn trlStepOrder;
        private DevExpress.XtraTreeList.Columns.TreeListColumn trlSQLType;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repShowAllScripts;
        private DevExpress.XtraEditors.PanelControl panTempTableList;
        private DevExpress.XtraEditors.CheckEdit chkShowAllScript;
        private DevExpress.Utils.ImageCollection iglActions;
        private DevExpress.XtraBars.PopupMenu emptyPopup;
        private DevExpress.XtraBars.BarDockControl barDockControl11;
        private DevExpress.XtraBars.BarDockControl barDockControl12;
        private DevExpress.XtraBars.BarDockControl barDockControl10;
        private DevExpress.XtraBars.BarDockControl barDockControl9;
        private DevExpress.XtraBars.BarManager barEmpty;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer4;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwOriginalSQL;
        /// <summary>
        /// Public and read-only, in its own tool window on the left; no code in this class writes
        /// its text.
        /// </summary>
        public SQLTextEditorCtrlQSOSS syeOriginalSQL;

        /// <summary>
        /// Builds a dock manager with four tool windows: the original SQL on the left, the editor
        /// next to it, and on the right the temp table list above the script viewer. It adds bar
        /// managers for the editor, the list and the viewer toolbars, plus barEmpty for the popup
        /// on the tree's empty area. The progress bar4 starts hidden. It also wires every event
        /// handler used above, including both CheckedChanged hooks for Show All.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTempTableManageUI));
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager(this.components);
            this.tlwSQLScriptViewer = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.syeSQLViewer = new SQLTextEditorCtrlQSOSS();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.tlwSQLScriptEditor = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.syeSQLEditor = new SQLTextEditorCtrlQSOSS();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.tlwTempTableList = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.panTempTableList = new DevExpress.XtraEditors.PanelControl();
            this.lstTempTable = new DevExpressTreeList(this.components);
            this.trlTabName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.trlStepOrder = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.trlSQLType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkShowAllScript = new DevExpress.XtraEditors.CheckEdit();
            this.barSQLScriptEditor = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnInputBindVar = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnExecutSQLScript = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnClear = new DevExpress.XtraBars.BarButtonItem();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barProcess = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar3 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.imgIconList = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            this.barTempTableList = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barbtnDropAll = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnDrop = new DevExpress.XtraBars.BarButtonItem();
            this.repShowAllScripts = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barSQLScriptViewer = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.baredtShowDependency = new DevExpress.XtraBars.BarEditItem();
            this.iglActions = new DevExpress.Utils.ImageCollection(this.components);
            this.timerWorking = new System.Windows.Forms.Timer(this.components);
            this.emptyPopup = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barEmpty = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl9 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl10 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl11 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl12 = new DevExpress.XtraBars.BarDockControl();
            this.tlwOriginalSQL = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.syeOriginalSQL = new SQLTextEditorCtrlQSOSS();
            this.toolWindowContainer4 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.tlwSQLScriptViewer.SuspendLayout();
            this.toolWindowContainer1.SuspendLayout();
            this.tlwSQLScriptEditor.SuspendLayout();
            this.toolWindowContainer2.SuspendLayout();
            this.tlwTempTableList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panTempTableList)).BeginInit();
            this.panTempTableList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTempTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAllScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSQLScriptEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            this.toolWindowContainer3.SuspendLayout();
            this.dockContainerContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barTempTableList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repShowAllScripts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSQLScriptViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iglActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barEmpty)).BeginInit();
            this.tlwOriginalSQL.SuspendLayout();
            this.toolWindowContainer4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.None;
            this.dockManager1.HostContainerControl = this;
            this.dockManager1.ToolWindowsCanClose = false;
            this.dockManager1.ToolWindowsCanFloat = false;
            // 
            // tlwSQLScriptViewer
            // 
            this.tlwSQLScriptViewer.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwSQLScriptViewer.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwSQLScriptViewer.Controls.Add(this.syeSQLViewer);
            this.tlwSQLScriptViewer.Controls.Add(this.barDockControl7);
            this.tlwSQLScriptViewer.Controls.Add(this.barDockControl8);
            this.tlwSQLScriptViewer.Controls.Add(this.barDockControl6);
            this.tlwSQLScriptViewer.Controls.Add(this.barDockControl5);
            this.tlwSQLScriptViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlwSQLScriptViewer.DockedSize = new System.Drawing.Size(310, 250);
            this.tlwSQLScriptViewer.DockManager = this.dockManager1;
            this.tlwSQLScriptViewer.Key = "tlwSQLScriptViewer";
            this.tlwSQLScriptViewer.Location = new System.Drawing.Point(0, 20);
            this.tlwSQLScriptViewer.Name = "tlwSQLScriptViewer";
            this.tlwSQLScriptViewer.Size = new System.Drawing.Size(310, 230);
            this.tlwSQLScriptViewer.TabIndex = 0;
            this.tlwSQLScriptViewer.Text = "SQL Script";
            // 
            // syeSQLViewer
            // 
            this.syeSQLViewer.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syeSQLViewer.Appearance.Options.UseFont = true;
            this.syeSQLViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syeSQLViewer.Location = new System.Drawing.Point(0, 31);
            this.syeSQLViewer.Modified = false;
            this.syeSQLViewer.Name = "syeSQLViewer";
            this.syeSQLViewer.ReadOnly = true;
            this.syeSQLViewer.ShowToolBar = true;
            this.syeSQLViewer.ShowOpenInSQLInspectorMenuItem = true;
            this.syeSQLViewer.ShowOptimizeBatchMenuItem = true;
            this.syeSQLViewer.ShowOptimizeGroupMenuItem = true;
            this.syeSQLViewer.ShowOptimizeInQueueBtn = true;
            this.syeSQLViewer.ShowOptimizeInSQLabBtn = true;
            this.syeSQLViewer.ShowSavetoRepositoryBtn = true;
            this.syeSQLViewer.ShowToolBar = true;
            this.syeSQLViewer.Size = new System.Drawing.Size(310, 199);
            this.syeSQLViewer.SQLText = "";
            this.syeSQLViewer.TabIndex = 7;
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl7.Location = new System.Drawing.Point(0, 31);
            this.barDockControl7.Size = new System.Drawing.Size(0, 199);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl8.Location = new System.Drawing.Point(310, 31);
            this.barDockControl8.Size = new System.Drawing.Size(0, 199);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl6.Location = new System.Drawing.Point(0, 230);
            this.barDockControl6.Size = new System.Drawing.Size(310, 0);
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl5.Location = new System.Drawing.Point(0, 0);
            this.barDockControl5.Size = new System.Drawing.Size(310, 31);
            // 
            // toolWindowContainer1
            // 
            this.toolWindowContainer1.Controls.Add(this.tlwSQLScriptViewer);
            this.toolWindowContainer1.DockManager = this.dockManager1;
            this.toolWindowContainer1.Location = new System.Drawing.Point(0, 202);
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            this.toolWindowContainer1.Size = new System.Drawing.Size(310, 250);
            this.toolWindowContainer1.TabIndex = 0;
            // 
            // tlwSQLScriptEditor
            // 
            this.tlwSQLScriptEditor.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwSQLScriptEditor.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwSQLScriptEditor.Controls.Add(this.syeSQLEditor);
            this.tlwSQLScriptEditor.Controls.Add(this.barDockControlLeft);
            this.tlwSQLScriptEditor.Controls.Add(this.barDockControlRight);
            this.tlwSQLScriptEditor.Controls.Add(this.barDockControlBottom);
            this.tlwSQLScriptEditor.Controls.Add(this.barDockControlTop);
            this.tlwSQLScriptEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlwSQLScriptEditor.DockedSize = new System.Drawing.Size(232, 200);
            this.tlwSQLScriptEditor.DockManager = this.dockManager1;
            this.tlwSQLScriptEditor.Key = "tlwSQLScriptEditor";
            this.tlwSQLScriptEditor.Location = new System.Drawing.Point(0, 20);
            this.tlwSQLScriptEditor.Name = "tlwSQLScriptEditor";
            this.tlwSQLScriptEditor.Size = new System.Drawing.Size(232, 432);
            this.tlwSQLScriptEditor.TabIndex = 0;
            this.tlwSQLScriptEditor.Text = "SQL Script Editor";
            // 
            // syeSQLEditor
            // 
            this.syeSQLEditor.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syeSQLEditor.Appearance.Options.UseFont = true;
            this.syeSQLEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syeSQLEditor.Location = new System.Drawing.Point(0, 31);
            this.syeSQLEditor.Modified = false;
            this.syeSQLEditor.Name = "syeSQLEditor";
            this.syeSQLEditor.ReadOnly = true;
            this.syeSQLEditor.ShowToolBar = true;
            this.syeSQLEditor.ShowOpenInSQLInspectorMenuItem = true;
            this.syeSQLEditor.ShowOptimizeBatchMenuItem = true;
            this.syeSQLEditor.ShowOptimizeGroupMenuItem = true;
            this.syeSQLEditor.ShowOptimizeInQueueBtn = true;
            this.syeSQLEditor.ShowOptimizeInSQLabBtn = true;
            this.syeSQLEditor.ShowSavetoRepositoryBtn = true;
            this.syeSQLEditor.ShowToolBar = true;
            this.syeSQLEditor.Size = new System.Drawing.Size(232, 401);
            this.syeSQLEditor.SQLText = "";
            this.syeSQLEditor.TabIndex = 6;
            this.syeSQLEditor.DocumentTextChanged += new ActiproSoftware.SyntaxEditor.DocumentModificationEventHandler(this.syeSQLEditor_DocumentTextChanged);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 401);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(232, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 401);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 432);
            this.barDockControlBottom.Size = new System.Drawing.Size(232, 0);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(232, 31);
            // 
            // toolWindowContainer2
            // 
            this.toolWindowContainer2.Controls.Add(this.tlwSQLScriptEditor);
            this.toolWindowContainer2.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolWindowContainer2.DockManager = this.dockManager1;
            this.toolWindowContainer2.Location = new System.Drawing.Point(204, 0);
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            this.toolWindowContainer2.Size = new System.Drawing.Size(236, 452);
            this.toolWindowContainer2.TabIndex = 1;
            // 
            // tlwTempTableList
            // 
            this.tlwTempTableList.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwTempTableList.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwTempTableList.Controls.Add(this.panTempTableList);
            this.tlwTempTableList.Controls.Add(this.barDockControl3);
            this.tlwTempTableList.Controls.Add(this.barDockControl4);
            this.tlwTempTableList.Controls.Add(this.barDockControl2);
            this.tlwTempTableList.Controls.Add(this.barDockControl1);
            this.tlwTempTableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlwTempTableList.DockedSize = new System.Drawing.Size(310, 198);
            this.tlwTempTableList.DockManager = this.dockManager1;
            this.tlwTempTableList.Key = "tlwTempTableList";
            this.tlwTempTableList.Location = new System.Drawing.Point(0, 20);
            this.tlwTempTableList.Name = "tlwTempTableList";
            this.tlwTempTableList.Size = new System.Drawing.Size(310, 178);
            this.tlwTempTableList.TabIndex = 0;
            this.tlwTempTableList.Text = "Temp Table List";
            // 
            // panTempTableList
            // 
            this.panTempTableList.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panTempTableList.Appearance.Options.UseBackColor = true;
            this.panTempTableList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTempTableList.Controls.Add(this.lstTempTable);
            this.panTempTableList.Controls.Add(this.chkShowAllScript);
            this.panTempTableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panTempTableList.Location = new System.Drawing.Point(0, 31);
            this.panTempTableList.Name = "panTempTableList";
            this.panTempTableList.Size = new System.Drawing.Size(310, 147);
            this.panTempTableList.TabIndex = 13;
            // 
            // lstTempTable
            // 
            this.lstTempTable.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.lstTempTable.Appearance.Empty.Options.UseBackColor = true;
            this.lstTempTable.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.lstTempTable.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.lstTempTable.Appearance.FocusedCell.Options.UseBackColor = true;
            this.lstTempTable.Appearance.FocusedCell.Options.UseForeColor = true;
            this.lstTempTable.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.lstTempTable.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.lstTempTable.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.lstTempTable.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.lstTempTable.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.lstTempTable.Appearance.FooterPanel.Options.UseBackColor = true;
            this.lstTempTable.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.lstTempTable.Appearance.FooterPanel.Options.UseForeColor = true;
            this.lstTempTable.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.lstTempTable.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.lstTempTable.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.lstTempTable.Appearance.GroupButton.Options.UseBackColor = true;
            this.lstTempTable.Appearance.GroupButton.Options.UseBorderColor = true;
            this.lstTempTable.Appearance.GroupButton.Options.UseForeColor = true;
            this.lstTempTable.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.lstTempTable.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.lstTempTable.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.lstTempTable.Appearance.GroupFooter.Options.UseBackColor = true;
            this.lstTempTable.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.lstTempTable.Appearance.GroupFooter.Options.UseForeColor = true;
            this.lstTempTable.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.lstTempTable.Appearance.HorzLine.Options.UseBackColor = true;
            this.lstTempTable.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.lstTempTable.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.lstTempTable.Appearance.OddRow.Options.UseBackColor = true;
            this.lstTempTable.Appearance.OddRow.Options.UseForeColor = true;
            this.lstTempTable.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.lstTempTable.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(129)))), ((int)(((byte)(185)))));
            this.lstTempTable.Appearance.Preview.Options.UseBackColor = true;
            this.lstTempTable.Appearance.Preview.Options.UseForeColor = true;
            this.lstTempTable.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.lstTempTable.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.lstTempTable.Appearance.Row.Options.UseBackColor = true;
            this.lstTempTable.Appearance.Row.Options.UseForeColor = true;
            this.lstTempTable.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.lstTempTable.Appearance.TreeLine.Options.UseBackColor = true;
            this.lstTempTable.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.lstTempTable.Appearance.VertLine.Options.UseBackColor = true;
            this.lstTempTable.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.trlTabName,
            this.trlStepOrder,
            this.trlSQLType});
            this.lstTempTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTempTable.Location = new System.Drawing.Point(0, 0);
            this.lstTempTable.Name = "lstTempTable";
            this.lstTempTable.OptionsView.EnableAppearanceEvenRow = true;
            this.lstTempTable.OptionsView.ShowColumns = false;
            this.lstTempTable.OptionsView.ShowIndicator = false;
            this.lstTempTable.OptionsView.ShowRoot = false;
            this.lstTempTable.Size = new System.Drawing.Size(310, 128);
            this.lstTempTable.TabIndex = 12;
            this.lstTempTable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstTempTable_MouseDown);
            this.lstTempTable.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.lstTempTable_FocusedNodeChanged);
            // 
            // trlTabName
            // 
            this.trlTabName.Caption = "Table Name";
            this.trlTabName.FieldName = "treeListColumn1";
            this.trlTabName.MinWidth = 28;
            this.trlTabName.Name = "trlTabName";
            this.trlTabName.OptionsColumn.AllowEdit = false;
            this.trlTabName.OptionsColumn.AllowFocus = false;
            this.trlTabName.OptionsColumn.ReadOnly = true;
            this.trlTabName.Visible = true;
            this.trlTabName.VisibleIndex = 0;
            this.trlTabName.Width = 93;
            // 
            // trlStepOrder
            // 
            this.trlStepOrder.Caption = "Execute Order";
            this.trlStepOrder.FieldName = "StepOrder";
            this.trlStepOrder.Name = "trlStepOrder";
            this.trlStepOrder.OptionsColumn.AllowEdit = false;
            this.trlStepOrder.OptionsColumn.AllowFocus = false;
            this.trlStepOrder.OptionsColumn.ReadOnly = true;
            this.trlStepOrder.Visible = true;
            this.trlStepOrder.VisibleIndex = 2;
            // 
            // trlSQLType
            // 
            this.trlSQLType.Caption = "Statement Type";
            this.trlSQLType.FieldName = "StatementType";
            this.trlSQLType.Name = "trlSQLType";
            this.trlSQLType.OptionsColumn.AllowEdit = false;
            this.trlSQLType.OptionsColumn.AllowFocus = false;
            this.trlSQLType.OptionsColumn.ReadOnly = true;
            this.trlSQLType.Visible = true;
            this.trlSQLType.VisibleIndex = 1;
            // 
            // chkShowAllScript
            // 
            this.chkShowAllScript.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkShowAllScript.Location = new System.Drawing.Point(0, 128);
            this.chkShowAllScript.MenuManager = this.barSQLScriptEditor;
            this.chkShowAllScript.Name = "chkShowAllScript";
            this.chkShowAllScript.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkShowAllScript.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowAllScript.Properties.Appearance.Options.UseBackColor = true;
            this.chkShowAllScript.Properties.Appearance.Options.UseFont = true;
            this.chkShowAllScript.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowAllScript.Properties.AppearanceFocused.Options.UseFont = true;
            this.chkShowAllScript.Properties.Caption = "Sho&w All Scripts";
            this.chkShowAllScript.Size = new System.Drawing.Size(310, 19);
            this.chkShowAllScript.TabIndex = 13;
            this.chkShowAllScript.ToolTip = "Show all temp tables scripts";
            this.chkShowAllScript.CheckedChanged += new System.EventHandler(this.repShowAllScripts_CheckedChanged);
            // 
            // barSQLScriptEditor
            // 
            this.barSQLScriptEditor.AllowShowToolbarsPopup = false;
            this.barSQLScriptEditor.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar4});
            this.barSQLScriptEditor.CloseButtonAffectAllTabs = false;
            this.barSQLScriptEditor.DockControls.Add(this.barDockControlTop);
            this.barSQLScriptEditor.DockControls.Add(this.barDockControlBottom);
            this.barSQLScriptEditor.DockControls.Add(this.barDockControlLeft);
            this.barSQLScriptEditor.DockControls.Add(this.barDockControlRight);
            this.barSQLScriptEditor.Form = this.tlwSQLScriptEditor;
            this.barSQLScriptEditor.Images = this.imgIconList;
            this.barSQLScriptEditor.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barbtnOpen,
            this.barbtnExecutSQLScript,
            this.barbtnClear,
            this.barProcess,
            this.btnInputBindVar});
            this.barSQLScriptEditor.MaxItemId = 13;
            this.barSQLScriptEditor.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemProgressBar1,
            this.repositoryItemProgressBar2,
            this.repositoryItemProgressBar3});
            // 
            // bar1
            // 
            this.bar1.BarName = "SQL Editor Toolbar";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnInputBindVar, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barbtnOpen, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barbtnExecutSQLScript, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barbtnClear, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.Text = "SQL Editor Toolbar";
            // 
            // btnInputBindVar
            // 
            this.btnInputBindVar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInputBindVar.Appearance.Options.UseFont = true;
            this.btnInputBindVar.Caption = "&Input Bind Variables";
            this.btnInputBindVar.Hint = "Input Bind Variables";
            this.btnInputBindVar.Id = 12;
            this.btnInputBindVar.ImageIndex = 6;
            this.btnInputBindVar.Name = "btnInputBindVar";
            this.btnInputBindVar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInputBindVar_ItemClick);
            // 
            // barbtnOpen
            // 
            this.barbtnOpen.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barbtnOpen.Appearance.Options.UseFont = true;
            this.barbtnOpen.Caption = "&Open";
            this.barbtnOpen.Hint = "Open";
            this.barbtnOpen.Id = 0;
            this.barbtnOpen.ImageIndex = 0;
            this.barbtnOpen.Name = "barbtnOpen";
            this.barbtnOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnOpen_ItemClick);
            // 
            // barbtnExecutSQLScript
            // 
            this.barbtnExecutSQLScript.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barbtnExecutSQLScript.Appearance.Options.UseFont = true;
            this.barbtnExecutSQLScript.Caption = "&Execute SQL Script";
            this.barbtnExecutSQLScript.Id = 1;
            this.barbtnExecutSQLScript.ImageIndex = 5;
            this.barbtnExecutSQLScript.Name = "barbtnExecutSQLScript";
            this.barbtnExecutSQLScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnExecutSQLScript_ItemClick);
            // 
            // barbtnClear
            // 
            this.barbtnClear.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barbtnClear.Appearance.Options.UseFont = true;
            this.barbtnClear.Caption = "&Clear";
            this.barbtnClear.Hint = "Clear";
            this.barbtnClear.Id = 2;
            this.barbtnClear.ImageIndex = 4;
            this.barbtnClear.Name = "barbtnClear";
            this.barbtnClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnClear_ItemClick);
            // 
            // bar4
            // 
            this.bar4.BarName = "Processbar";
            this.bar4.DockCol = 1;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.FloatLocation = new System.Drawing.Point(729, 191);
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barProcess, "", true, true, true, 91)});
            this.bar4.Offset = 373;
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DisableClose = true;
            this.bar4.OptionsBar.DisableCustomization = true;
            this.bar4.OptionsBar.DrawSizeGrip = true;
            this.bar4.OptionsBar.Hidden = true;
            this.bar4.Text = "Processbar";
            this.bar4.Visible = false;
            // 
            // barProcess
            // 
            this.barProcess.Caption = "Creating";
            this.barProcess.Edit = this.repositoryItemProgressBar3;
            this.barProcess.Id = 10;
            this.barProcess.Name = "barProcess";
            // 
            // repositoryItemProgressBar3
            // 
            this.repositoryItemProgressBar3.LookAndFeel.SkinName = "Caramel";
            this.repositoryItemProgressBar3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryItemProgressBar3.Name = "repositoryItemProgressBar3";
            // 
            // imgIconList
            // 
            this.imgIconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgIconList.ImageStream")));
            this.imgIconList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgIconList.Images.SetKeyName(0, "qso_open.png");
            this.imgIconList.Images.SetKeyName(1, "qso_deleteJob.png");
            this.imgIconList.Images.SetKeyName(2, "qso_Abort.png");
            this.imgIconList.Images.SetKeyName(3, "qso_Execute.bmp");
            this.imgIconList.Images.SetKeyName(4, "qso_scanning-file.png");
            this.imgIconList.Images.SetKeyName(5, "qso_ExecuteOne.PNG");
            this.imgIconList.Images.SetKeyName(6, "qso_InputBindVariables.png");
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // repositoryItemProgressBar2
            // 
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 31);
            this.barDockControl3.Size = new System.Drawing.Size(0, 147);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(310, 31);
            this.barDockControl4.Size = new System.Drawing.Size(0, 147);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 178);
            this.barDockControl2.Size = new System.Drawing.Size(310, 0);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(310, 31);
            // 
            // toolWindowContainer3
            // 
            this.toolWindowContainer3.Controls.Add(this.tlwTempTableList);
            this.toolWindowContainer3.DockManager = this.dockManager1;
            this.toolWindowContainer3.Location = new System.Drawing.Point(0, 0);
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            this.toolWindowContainer3.Size = new System.Drawing.Size(310, 198);
            this.toolWindowContainer3.TabIndex = 1;
            // 
            // dockContainerContainer1
            // 
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer3);
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer1);
            this.dockContainerContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockContainerContainer1.DockManager = this.dockManager1;
            this.dockContainerContainer1.Location = new System.Drawing.Point(440, 0);
            this.dockContainerContainer1.Name = "dockContainerContainer1";
            this.dockContainerContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.dockContainerContainer1.SelectedToolWindow = null;
            this.dockContainerContainer1.Size = new System.Drawing.Size(310, 452);
            this.dockContainerContainer1.TabIndex = 2;
            // 
            // barTempTableList
            // 
            this.barTempTableList.AllowCustomization = false;
            this.barTempTableList.AllowMoveBarOnToolbar = false;
            this.barTempTableList.AllowQuickCustomization = false;
            this.barTempTableList.AllowShowToolbarsPopup = false;
            this.barTempTableList.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barTempTableList.DockControls.Add(this.barDockControl1);
            this.barTempTableList.DockControls.Add(this.barDockControl2);
            this.barTempTableList.DockControls.Add(this.barDockControl3);
            this.barTempTableList.DockControls.Add(this.barDockControl4);
            this.barTempTableList.Form = this.tlwTempTableList;
            this.barTempTableList.Images = this.imgIconList;
            this.barTempTableList.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barbtnDrop,
            this.barbtnDropAll});
            this.barTempTableList.MaxItemId = 4;
            this.barTempTableList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repShowAllScripts});
            // 
            // bar2
            // 
            this.bar2.BarName = "Temp Table Toolbar";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barbtnDropAll, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.Text = "Temp Table Toolbar";
            // 
            // barbtnDropAll
            // 
            this.barbtnDropAll.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barbtnDropAll.Appearance.Options.UseFont = true;
            this.barbtnDropAll.Caption = "&Drop All";
            this.barbtnDropAll.Hint = "Drop all temp table";
            this.barbtnDropAll.Id = 1;
            this.barbtnDropAll.ImageIndex = 1;
            this.barbtnDropAll.Name = "barbtnDropAll";
            this.barbtnDropAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnDropAll_ItemClick);
            // 
            // barbtnDrop
            // 
            this.barbtnDrop.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barbtnDrop.Appearance.Options.UseFont = true;
            this.barbtnDrop.Caption = "&Drop";
            this.barbtnDrop.Hint = "Drop temp table";
            this.barbtnDrop.Id = 0;
            this.barbtnDrop.ImageIndex = 2;
            this.barbtnDrop.Name = "barbtnDrop";
            this.barbtnDrop.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repShowAllScripts
            // 
            this.repShowAllScripts.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repShowAllScripts.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.repShowAllScripts.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repShowAllScripts.Appearance.Options.UseBackColor = true;
            this.repShowAllScripts.Appearance.Options.UseFont = true;
            this.repShowAllScripts.AutoHeight = false;
            this.repShowAllScripts.Name = "repShowAllScripts";
            this.repShowAllScripts.CheckedChanged += new System.EventHandler(this.repShowAllScripts_CheckedChanged);
            // 
            // barSQLScriptViewer
            // 
            this.barSQLScriptViewer.AllowCustomization = false;
            this.barSQLScriptViewer.AllowMoveBarOnToolbar = false;
            this.barSQLScriptViewer.AllowQuickCustomization = false;
            this.barSQLScriptViewer.AllowShowToolbarsPopup = false;
            this.barSQLScriptViewer.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barSQLScriptViewer.CloseButtonAffectAllTabs = false;
            this.barSQLScriptViewer.DockControls.Add(this.barDockControl5);
            this.barSQLScriptViewer.DockControls.Add(this.barDockControl6);
            this.barSQLScriptViewer.DockControls.Add(this.barDockControl7);
            this.barSQLScriptViewer.DockControls.Add(this.barDockControl8);
            this.barSQLScriptViewer.Form = this.tlwSQLScriptViewer;
            this.barSQLScriptViewer.Images = this.iglActions;
            this.barSQLScriptViewer.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.baredtShowDependency});
            this.barSQLScriptViewer.MaxItemId = 2;
            // 
            // bar3
            // 
            this.bar3.BarName = "Show Dependency Toolbar";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width, this.baredtShowDependency, "", false, true, true, 20, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.Text = "Show Dependency Toolbar";
            // 
            // baredtShowDependency
            // 
            this.baredtShowDependency.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baredtShowDependency.Appearance.Options.UseFont = true;
            this.baredtShowDependency.Caption = "&Show Dependency";
            this.baredtShowDependency.Edit = null;
            this.baredtShowDependency.EditValue = false;
            this.baredtShowDependency.Hint = "Show dependency SQL Script";
            this.baredtShowDependency.Id = 1;
            this.baredtShowDependency.ImageIndex = 0;
            this.baredtShowDependency.Name = "baredtShowDependency";
            this.baredtShowDependency.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.baredtShowDependency.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.baredtShowDependency_ItemClick);
            // 
            // iglActions
            // 
            this.iglActions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("iglActions.ImageStream")));
            // 
            // timerWorking
            // 
            this.timerWorking.Tick += new System.EventHandler(this.timerWorking_Tick);
            // 
            // emptyPopup
            // 
            this.emptyPopup.Manager = this.barSQLScriptEditor;
            this.emptyPopup.Name = "emptyPopup";
            // 
            // barEmpty
            // 
            this.barEmpty.DockControls.Add(this.barDockControl9);
            this.barEmpty.DockControls.Add(this.barDockControl10);
            this.barEmpty.DockControls.Add(this.barDockControl11);
            this.barEmpty.DockControls.Add(this.barDockControl12);
            this.barEmpty.Form = this;
            this.barEmpty.MaxItemId = 0;
            // 
            // barDockControl9
            // 
            this.barDockControl9.CausesValidation = false;
            this.barDockControl9.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl9.Location = new System.Drawing.Point(0, 0);
            this.barDockControl9.Size = new System.Drawing.Size(750, 0);
            // 
            // barDockControl10
            // 
            this.barDockControl10.CausesValidation = false;
            this.barDockControl10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl10.Location = new System.Drawing.Point(0, 452);
            this.barDockControl10.Size = new System.Drawing.Size(750, 0);
            // 
            // barDockControl11
            // 
            this.barDockControl11.CausesValidation = false;
            this.barDockControl11.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl11.Location = new System.Drawing.Point(0, 0);
            this.barDockControl11.Size = new System.Drawing.Size(0, 452);
            // 
            // barDockControl12
            // 
            this.barDockControl12.CausesValidation = false;
            this.barDockControl12.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl12.Location = new System.Drawing.Point(750, 0);
            this.barDockControl12.Size = new System.Drawing.Size(0, 452);
            // 
            // tlwOriginalSQL
            // 
            this.tlwOriginalSQL.Controls.Add(this.syeOriginalSQL);
            this.tlwOriginalSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlwOriginalSQL.DockManager = this.dockManager1;
            this.tlwOriginalSQL.Key = "tlwOriginalSQL";
            this.tlwOriginalSQL.Location = new System.Drawing.Point(0, 20);
            this.tlwOriginalSQL.Name = "tlwOriginalSQL";
            this.tlwOriginalSQL.Size = new System.Drawing.Size(200, 432);
            this.tlwOriginalSQL.TabIndex = 0;
            this.tlwOriginalSQL.Text = "SQL Text";
            // 
            // syeOriginalSQL
            // 
            this.syeOriginalSQL.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syeOriginalSQL.Appearance.Options.UseFont = true;
            this.syeOriginalSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syeOriginalSQL.Location = new System.Drawing.Point(0, 0);
            this.syeOriginalSQL.Modified = false;
            this.syeOriginalSQL.Name = "syeOriginalSQL";
            this.syeOriginalSQL.ReadOnly = true;
            this.syeOriginalSQL.ShowToolBar = false;
            this.syeOriginalSQL.ShowOpenInSQLInspectorMenuItem = true;
            this.syeOriginalSQL.ShowOptimizeBatchMenuItem = true;
            this.syeOriginalSQL.ShowOptimizeGroupMenuItem = true;
            this.syeOriginalSQL.ShowOptimizeInQueueBtn = true;
            this.syeOriginalSQL.ShowOptimizeInSQLabBtn = true;
            this.syeOriginalSQL.ShowSavetoRepositoryBtn = true;
            this.syeOriginalSQL.ShowToolBar = false;
            this.syeOriginalSQL.Size = new System.Drawing.Size(200, 432);
            this.syeOriginalSQL.SQLText = "";
            this.syeOriginalSQL.TabIndex = 7;
            // 
            // toolWindowContainer4
            // 
            this.toolWindowContainer4.Controls.Add(this.tlwOriginalSQL);
            this.toolWindowContainer4.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolWindowContainer4.DockManager = this.dockManager1;
            this.toolWindowContainer4.Location = new System.Drawing.Point(0, 0);
            this.toolWindowContainer4.Name = "toolWindowContainer4";
            this.toolWindowContainer4.Size = new System.Drawing.Size(204, 452);
            this.toolWindowContainer4.TabIndex = 7;
            // 
            // ucTempTableManageUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.dockContainerContainer1);
            this.Controls.Add(this.toolWindowContainer2);
            this.Controls.Add(this.toolWindowContainer4);
            this.Controls.Add(this.barDockControl11);
            this.Controls.Add(this.barDockControl12);
            this.Controls.Add(this.barDockControl10);
            this.Controls.Add(this.barDockControl9);
            this.Name = "ucTempTableManageUI";
            this.Size = new System.Drawing.Size(750, 452);
            this.Load += new System.EventHandler(this.ucTempTableManageUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.tlwSQLScriptViewer.ResumeLayout(false);
            this.toolWindowContainer1.ResumeLayout(false);
            this.tlwSQLScriptEditor.ResumeLayout(false);
            this.toolWindowContainer2.ResumeLayout(false);
            this.tlwTempTableList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panTempTableList)).EndInit();
            this.panTempTableList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstTempTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAllScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSQLScriptEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            this.toolWindowContainer3.ResumeLayout(false);
            this.dockContainerContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barTempTableList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repShowAllScripts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSQLScriptViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iglActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barEmpty)).EndInit();
            this.tlwOriginalSQL.ResumeLayout(false);
            this.toolWindowContainer4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
