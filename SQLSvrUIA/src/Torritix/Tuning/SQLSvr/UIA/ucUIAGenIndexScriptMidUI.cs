/*
 * Shows the recommended indexes of the current run in a grouped grid and builds a matching index
 * script in a read-only SQL editor. Set stores the run and calls LoadContent. LoadContent either
 * asks the controller to load the indexes in batches, which come back through
 * ExecuteInUIFromUserControl to ReturnLoadGenSummary, or applies saved user data and refreshes at
 * once. The prefix, pattern and suffix controls rebuild FUserDefineIndexName, a map from index ID
 * to generated name. The script builders and the Index Name cells read that map. Filegroup and
 * schema edits change the rows, rebuild the script and save user data, while the splitter position
 * is cached in static fields shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;

using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.SQLSvr.Common;

using QPA = Torritix.Tuning.SQLSvr.Business.Common;
using SW = Torritix.Tuning.SQLSvr.SQLWorkload;
using CW = Torritix.Tuning.SQLWorkload;


namespace Torritix.Tuning.SQLSvr.UIA
{
    public class ucUIAGenIndexScriptMidUI : UIAGenDetailMidLvl
    {
        /// <summary>
        /// The timestamp is fixed when the control is built, so every script produced by this
        /// instance shows the same time.
        /// </summary>
        private string C_ScriptIntroduction = "-- Torritix SQL Optimizer for SQL Server - Optimize Indexes" + "\n" +
                                              "-- Index Script Recommendation on " + DateTime.Now.ToString() + "\n\n";
        /// <summary>
        /// Read by cmbIndexName.SelectedIndex in ConstructSampleIndexNameString, so element 0 (no
        /// schema) and element 1 (schema first) must stay in the same order as the combo's two
        /// items.
        /// </summary>
        private string[] IndexSample = new string[] { IndexSample1, IndexSample2 };
        /// <summary>
        /// Keys are index IDs and values are generated names. UpdateIndexNames clears and refills
        /// it, so it stays empty while no naming pattern is selected, and then the default
        /// IndexScript and Name are used everywhere.
        /// </summary>
        private Dictionary<string, string> FUserDefineIndexName = new Dictionary<string, string>();

        public ucUIAGenIndexScriptMidUI()
        {
            // Must run first, because every control used below, and by the font and popup wiring,
            // is created here.
            InitializeComponent();

            // This subscription is made even in the designer, unlike the grid view's subscription
            // further down.
            CustomFontUtil.Subscribe(CustomFontUserType.SQLSvr, this);
            // Runtime wiring is skipped in the designer, where help files, controller events and
            // menus are unavailable.
            if (!DesignMode)
            {
                this.InitHelp();
                sqlTextEditorCtrl1.AttachCommonPopup(sqlTextEditorCtrl1.syeSQLText.Document.ReadOnly);
                TCommonPopupActions.GridView.AttachMenu(barManager1, pumIndexList, (GridView)gridViewIndex);
                TCommonPopupActions.ToolBar.AttachShowCaptionMenuItem(barManager1);

                // Fills the example label from the combo's initial selection, so the label
                // reflects the default pattern before the user changes anything.
                ConstructSampleIndexNameString();

                // The event is static, so this handler stays reachable until Dispose removes it.
                // The removal there uses a new delegate, which still matches because delegate
                // equality compares target and method.
                UIAMidLvl.OnSetChanging += new CurrentSetChangeEventHandler(ucUIAGenIndexScriptMidUI_OnSetChanging);
                CustomFontUtil.Subscribe(CustomFontUserType.SQLSvr, this.gridViewIndex);
            }
        }
        #region IUseCustomFont Members

        /// <summary>
        /// The IsDisposed check stops a font update from touching editors that are already
        /// disposed.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            if (!IsDisposed)
            {
                // The chained assignment gives the prefix box, the pattern combo, its drop-down
                // list and the suffix box the same font.
                edtPrefix.Font = cmbIndexName.Font = edtSuffix.Font = 
                cmbIndexName.Properties.AppearanceDropDown.Font = font;
            }
        }

        #endregion

        /// <summary>
        /// These fields are static, so the loaded split layout and its "applied" flag are shared by
        /// every instance of this control.
        /// </summary>
        private static SplitContainerControl FSplitContainerFromLayout = null;
        private static bool FIsSplitLayoutLoaded = false;
        /// <summary>
        /// When the set changes, the old set's splitter position is saved, and the cache is cleared
        /// so the next layout load reads it again.
        /// </summary>
        void ucUIAGenIndexScriptMidUI_OnSetChanging(object sender, CurrentSetChangeEventArgs e)
        {
            // With no previous set there is no layout to save, so the cached split state is left
            // as it is.
            if (e.OldSet != null)
            {
                //save the split layout of the old set
                SaveLoadLayout.SaveSplitContainerControl(splitContainerControl1, Z_Layout_Split);
                // Clearing both the flag and the cached container makes the next LoadSplitLayout
                // read the layout file again, instead of reusing the old set's position.
                FIsSplitLayoutLoaded = false;
                FSplitContainerFromLayout = null;
            }
        }
        /// <summary>
        /// When indexes are not loaded yet, they arrive in batches through ReturnLoadGenSummary.
        /// The steps after this branch then run on an empty or null list and are repeated when
        /// loading finishes.
        /// </summary>
        public void LoadContent()
        {
            if (UIAGenDetailMidLvl.CurrentGen.Indexes == null)
            {
                // The request set carries a new Gens collection holding only a copy of the current
                // run, so the controller loads indexes for that run alone.
                Set lSet = CurrentSet.IDCopy();
                lSet.Gens = new Gens();
                lSet.Gens.Add(UIAGenDetailMidLvl.CurrentGen.IDCopy());
                // Marks the load as running for this set. ReturnLoadGenSummary removes the mark on
                // Complete, Stop or Error.
                ConcurrentAdd(lSet.ID, Processing.LoadGenSummary);
                // Batches and the final status come back as a LoadGenSummary CommandReturn,
                // handled in ReturnLoadGenSummary.
                ExecuteInController_Dispatcher(UIACommand.LoadGenSummary, lSet);
            }
            else
            {
                // The saved user data must be loaded before RefreshUserData below copies its
                // FileGroup values onto the rows.
                this.LoadUserData();
                this.RefreshIndexes();
            }
            gridIndex.Focus();
            // The tablespace and schema lists are queried through the set's connection, and each
            // list is rebuilt from empty on every load.
            InitTablespaceList();
            InitSchemaList();
            InitIndexSchemaValue();
            // UpdateIndexNames and RefreshUserData each rebuild the script again, so the final
            // text reflects the names and filegroups applied here.
            UpdateIndexNames();
            RefreshUserData();
        }

        private void InitHelp()
        {
            hlpUIAIndexScript.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            // Binds this control to the help topic for the index coverage script, in the SQL help
            // file.
            THelpFile.AssignHelpTopic(hlpUIAIndexScript, this, HelpTopics.QSO_ProducetheMostEfficientIndexCoverageScript);
        }

        /// <summary>
        /// These three file names are shared by SaveLayout, LoadLayout and ResetLayout. Renaming
        /// one orphans any layout already saved under the old name.
        /// </summary>
        private const string Z_Layout_IndexGrid = "UIAIndexScriptIndexGrid.xml";
        private const string Z_Layout_BarManager = "UIAIndexScriptBar.xml";
        private const string Z_Layout_Split = "UIAIndexScriptSplit.xml";
        private const string Z_RecommendedIndex = "Recommended Index";
        private const string Z_Plural_es = "es";

        /// <summary>
        /// Used only to build the example label. Real names come from each index's table and
        /// columns in UpdateIndexNames.
        /// </summary>
        private const string TableName = "EMPLOYEE";
        private const string Column1 = "EMP_NAME";
        private const string Column2 = "EMP_ID";
        private const string Schema = "SCHEMA123";
        private const string separater = "_";
        /// <summary>
        /// Evaluates to "EMPLOYEE_EMP_NAME_EMP_ID". With prefix "IX" the label shows
        /// "IXEMPLOYEE_EMP_NAME_EMP_ID". The label leaves out the numeric part that real names get.
        /// </summary>
        private const string IndexSample1 = TableName + separater + Column1 + separater + Column2;
        private const string IndexSample2 = Schema + separater + TableName + separater + Column1 + separater + Column2;

        /// <summary>
        /// An index with no schema of its own takes its table's schema, so naming pattern 1 and the
        /// schema column always have a value.
        /// </summary>
        private void InitIndexSchemaValue()
        {
            if (UIAGenDetailMidLvl.CurrentGen != null && UIAGenDetailMidLvl.CurrentGen.Indexes != null)
            {
                foreach (SW.RecommendedIndex index in UIAGenDetailMidLvl.CurrentGen.Indexes)
                {
                    // Only empty schemas are filled, so a schema the user already changed is kept
                    // when this runs again after loading.
                    if (string.IsNullOrEmpty(index.Schema))
                    {
                        index.Schema = index.TableSchema;
                    }
                }
            }
            RefreshIndexes();
        }

        public bool HasTextSelected()
        {
            // True when the script editor has a non-empty selection. An empty selection counts as
            // none.
            return !string.IsNullOrEmpty(sqlTextEditorCtrl1.syeSQLText.SelectedView.SelectedText);
        }

        private void InitTablespaceList()
        {
            // The combo is cleared first so a list from an earlier set cannot remain. A null list,
            // returned when the connection check fails, leaves the combo empty.
            repositoryItemComboBox_Tablespace.Items.Clear();
            List<string> lstTablespace = GetTablespaceList();
            if (lstTablespace != null && lstTablespace.Count > 0)
            {
                repositoryItemComboBox_Tablespace.Items.AddRange(lstTablespace.ToArray());
            }
        }
        private void RefreshIndexes()
        {
            // The list is rebound and then re-read, so rows added in place by a batch AddRange
            // appear in the grid.
            gridIndex.DataSource = UIAGenDetailMidLvl.CurrentGen.Indexes;
            gridIndex.RefreshDataSource();
            // Names are rebuilt before the caption and script, so a newly added index gets a
            // generated name too.
            UpdateIndexNames();
            UpdateDockName();
            UpdateIndexScript();
        }

        /// <summary>
        /// Offsets are computed first because the script is rebuilt in the same grid row order used
        /// to compute them, so each index's highlight range matches its text in the editor.
        /// </summary>
        private void UpdateIndexScript()
        {
            // Writes Offset and Length onto each index object. The focused-row handler reads them
            // later to highlight that index's text.
            UpdateIndexOffsetLength();

            string lNewIndexName = "";
            // Generate index script from gridview
            StringBuilder lSBIndexScript = new StringBuilder();
            lSBIndexScript.Append(C_ScriptIntroduction);
            // DataRowCount counts data rows only, and handles 0 to DataRowCount-1 give those rows
            // in sorted display order. The script therefore follows the grid's sort, not the list
            // order.
            for (int i = 0; i < gridViewIndex.DataRowCount; i++)
            {
                SW.RecommendedIndex lRowIndex = gridViewIndex.GetRow(i) as SW.RecommendedIndex;
                if (lRowIndex != null)
                {
                    // When a generated name exists for this ID, the index's script is rebuilt with
                    // that name in place of the default one.
                    if (this.FUserDefineIndexName.TryGetValue(lRowIndex.ID,out lNewIndexName))
                    {
                        lSBIndexScript.Append(lRowIndex.ConstructIndexScriptWithOtherIndexName(lNewIndexName));
                    }
                    else
                    {
                        lSBIndexScript.Append(lRowIndex.IndexScript);
                    }
                }
            }

            // The editor's whole text is replaced each time, so any manual caret position inside
            // the old text no longer applies.
            sqlTextEditorCtrl1.SQLText = lSBIndexScript.ToString();
        }

        /// <summary>
        /// Builds the script in list order rather than grid order, and returns an empty string,
        /// without the intro, when there are no indexes.
        /// </summary>
        private string GetAllIndexScript(Gen aGen)
        {
            // Serves the GetIndexScriptText request. The name map belongs to the run shown here,
            // so a row of aGen gets a generated name only if its ID is a key in that map.
            string lNewIndexName = "";
            StringBuilder lSBIndexScript = new StringBuilder();
            // A null run, a null list or an empty list all give an empty string.
            if (aGen != null && aGen.Indexes != null && aGen.Indexes.Count > 0)
            {
                lSBIndexScript.Append(C_ScriptIntroduction);
                foreach (SW.RecommendedIndex lIndex in aGen.Indexes)
                {
                    // In case of gridrow has recommended index, put it into lSBIndexScript
                    if (lIndex != null)
                    {
                        if (this.FUserDefineIndexName.TryGetValue(lIndex.ID, out lNewIndexName))
                        {
                            lSBIndexScript.Append(lIndex.ConstructIndexScriptWithOtherIndexName(lNewIndexName));
                        }
                        else
                        {
                            lSBIndexScript.Append(lIndex.IndexScript);
                        }
                    }
                }
            }
            return lSBIndexScript.ToString();
        }

        /// <summary>
        /// Gives each row an Offset and Length into the script for highlighting, counting
        /// characters without line breaks. Rows are walked in grid order (sorted by table name,
        /// then index type), and each Offset builds on the previous row's, so Offset and Length
        /// always depend on the current sort and naming.
        /// </summary>
        private void UpdateIndexOffsetLength()
        {
            // Same row order as UpdateIndexScript, so each index's Offset and Length describe its
            // text in the script built right after.
            for (int i = 0; i < gridViewIndex.DataRowCount; i++)
            {
                SW.RecommendedIndex lIndex = gridViewIndex.GetRow(i) as SW.RecommendedIndex;
                if (lIndex != null)
                {
                    if (i == 0)
                    {
                        // The intro contains three "\n", so the first index starts at the intro's
                        // length minus 3. For example, an intro of 120 characters gives an Offset
                        // of 117.
                        lIndex.Offset = C_ScriptIntroduction.Length - UIAUtil.CountLinebreak(C_ScriptIntroduction);
                    }
                    else
                    {
                        // The previous row's Offset and Length were written in the previous pass
                        // of this loop, so they are already current.
                        SW.RecommendedIndex lPreIndex = gridViewIndex.GetRow(i - 1) as SW.RecommendedIndex;
                        // Offsets are cumulative. If the previous row has Offset 117 and Length
                        // 80, this row starts at 197.
                        lIndex.Offset = lPreIndex.Offset + lPreIndex.Length;
                    }
                    // The line-break count comes from the default IndexScript, even when a
                    // user-defined name is used for the length below.
                    int newLength = UIAUtil.CountLinebreak(lIndex.IndexScript);
                    string scriptName = "";
                    if (this.FUserDefineIndexName.TryGetValue(lIndex.ID, out scriptName))
                    {
                        // For example, a renamed script of 85 characters whose default script has
                        // 2 line breaks gets Length 83.
                        lIndex.Length = lIndex.ConstructIndexScriptWithOtherIndexName(scriptName).Length - newLength;
                    }
                    else
                    {
                        lIndex.Length = lIndex.IndexScript.Length - newLength;
                    }

                    // Stored so the highlight code can tell how many line breaks were left out of
                    // Length.
                    lIndex.ExtraScriptLengthOfLinebreak = newLength;
                }
            }
        }

        private void UpdateDockName()
        {
            if (UIAGenDetailMidLvl.CurrentGen != null)
            {
                // The caption shows the index count, then the caption text passed with the "es"
                // suffix and the count to a plural helper, as in the designer's "8 Recommended
                // Indexes". A null list goes to GetElementCount as it is.
                grpIndexList.Text = CW.SQLWorkloadUtil.GetElementCount(UIAGenDetailMidLvl.CurrentGen.Indexes) + " " +
                                    CW.SQLWorkloadString.SimplePluralToEnd(Z_RecommendedIndex, Z_Plural_es, CW.SQLWorkloadUtil.GetElementCount(UIAGenDetailMidLvl.CurrentGen.Indexes));
            }
        }

        #region Implement UIAGenDetailMidLvl
        /// <summary>
        /// Left empty because Set replaces all content through LoadContent.
        /// </summary>
        public void Clear()
        {
            // Don't call the base since we over write the complete content
        }
        /// <summary>
        /// CurrentGen is read through the base type name, so the run stored here is the value every
        /// other user of that member sees.
        /// </summary>
        public void Set(Gen aGen)
        {
            Clear();
            UIAGenDetailMidLvl.CurrentGen = aGen;
            // LoadContent may start an asynchronous batch load, in which case the grid is filled
            // later by ReturnLoadGenSummary.
            LoadContent();
        }
        #endregion
        #region Save/Load Layout
        /// <summary>
        /// Saves the grid, the bar manager and the splitter to the three layout files, so
        /// LoadLayout can restore them later.
        /// </summary>
        public void SaveLayout()
        {
            SaveLoadLayout.SaveGridView(this.gridViewIndex, Z_Layout_IndexGrid);
            SaveLoadLayout.SaveBarManager(barManager1, Z_Layout_BarManager);
            SaveLoadLayout.SaveSplitContainerControl(splitContainerControl1, Z_Layout_Split);
        }
        /// <summary>
        /// The splitter is not loaded directly like the grid and bars. LoadSplitLayout may have to
        /// wait until the control is wide enough.
        /// </summary>
        public void LoadLayout()
        {
            SaveLoadLayout.LoadGridView(rcLayouts.ResourceManager, gridViewIndex, Z_Layout_IndexGrid);
            SaveLoadLayout.LoadBarManager(rcLayouts.ResourceManager, barManager1, Z_Layout_BarManager);
            LoadSplitLayout();
        }
        /// <summary>
        /// Static because the split cache is static. It deletes the saved files and clears the
        /// cache, so the next LoadSplitLayout reads the reset layout instead of an old position.
        /// </summary>
        internal static void ResetLayout()
        {
            SaveLoadLayout.DeleteLayout(Z_Layout_IndexGrid);
            SaveLoadLayout.DeleteLayout(Z_Layout_BarManager);
            SaveLoadLayout.DeleteLayout(Z_Layout_Split);

            FIsSplitLayoutLoaded = false;
            FSplitContainerFromLayout = null;
        }
        /// <summary>
        /// Applies the saved splitter position only if the control is wider than that position. The
        /// flag is set only once the positions match, so later Bounds layouts keep retrying until
        /// the control is wide enough.
        /// </summary>
        public void LoadSplitLayout()
        {
            // With no current set nothing happens. The flag stays false, so a later layout pass
            // tries again.
            if (!FIsSplitLayoutLoaded && CurrentSet != null)
            {
                if (FSplitContainerFromLayout == null)
                {
                    // A throwaway container that only holds the loaded splitter position. It is
                    // never added to a form, and it is shared by all instances until the cache is
                    // cleared.
                    FSplitContainerFromLayout = new SplitContainerControl();
                    SaveLoadLayout.LoadSplitContainerControlLayout(rcLayouts.ResourceManager, FSplitContainerFromLayout, Z_Layout_Split);
                }
                if (splitContainerControl1 != null)
                {
                    // For example, with a saved position of 633, a width of 500 leaves the
                    // splitter untouched, while a width of 898 moves it to 633.
                    if (splitContainerControl1.Width > FSplitContainerFromLayout.SplitterPosition)
                    {
                        if (splitContainerControl1.SplitterPosition != FSplitContainerFromLayout.SplitterPosition)
                        {
                            splitContainerControl1.SplitterPosition = FSplitContainerFromLayout.SplitterPosition;
                        }
                    }
                    // This check is outside the width test, so a splitter that already sits at the
                    // saved position also marks the layout as loaded.
                    if (splitContainerControl1.SplitterPosition == FSplitContainerFromLayout.SplitterPosition)
                    {
                        FIsSplitLayoutLoaded = true;
                    }
                }
            }
        }
        #endregion  // Save/Load Layout
        /// <summary>
        /// Retries the split layout on every bounds change, because the saved position cannot be
        /// applied while the control is too narrow.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Only bounds changes retry the split layout. Layout passes raised for other
            // properties are ignored.
            if (e.AffectedProperty == "Bounds")
            {
                LoadSplitLayout();
            }

        }

        /// <summary>
        /// Returns null for any action other than GetIndexScriptText.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object returnValue = null;
            // Null on the UIToUI path. It is used only when handling a LoadGenSummary return.
            Set returnSet = aObject as Set;

            if (aAction is CommandReturn)
            {
                CommandReturn lcommandReturn = aAction as CommandReturn;
                UIACommand lCommand = lcommandReturn.Command;
                switch (lCommand)
                {
                    case UIACommand.LoadGenSummary:
                        // Any other command return is ignored, and null is returned.
                        this.ReturnLoadGenSummary(lcommandReturn, returnSet);

                        break;
                    default:
                        break;
                }
            }
            else if (aAction is UIToUI)
            {
                UIToUI lUIToUI = (UIToUI)aAction;
                switch (lUIToUI)
                {
                    case UIToUI.GetIndexScriptText:
                        Gen lGen = aObject as Gen;
                        // The caller passes a run in aObject. Anything that is not a Gen becomes
                        // null, and that gives an empty script.
                        returnValue = GetAllIndexScript(lGen);
                        break;
                    default:
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Error, Stop and Complete all end the load in the same way: defaults for schemas, then
        /// the saved user data is applied. InProgress appends each batch of indexes to the current
        /// run.
        /// </summary>
        private void ReturnLoadGenSummary(CommandReturn aCommandReturn, Set aSet)
        {
            switch (aCommandReturn.Type)
            {
                case ReturnType.Error:
                case ReturnType.Stop:
                case ReturnType.Complete:
                    // Clears the running mark set in LoadContent, so the set is no longer shown as
                    // loading.
                    ConcurrentRemove(aSet.ID, Processing.LoadGenSummary);
                    // Fills empty schemas for the whole loaded list, then refreshes the grid and
                    // the script.
                    InitIndexSchemaValue();

                    LoadUserData();
                    RefreshUserData();

                    // Updates the progress bar for the current set now that loading has ended.
                    Endisable();
                    break;
                case ReturnType.InProgress:

                    // A batch is taken only if it belongs to the set still shown. Results for an
                    // older set are ignored.
                    if (IsCurrent(aSet) && aSet.Gens.HasElement() && aSet.Gens[0].Indexes.HasElement())
                    {
                        // The list is created on the first batch, because LoadContent starts a
                        // load only when Indexes is null.
                        UIAGenDetailMidLvl.CurrentGen.Indexes = UIAGenDetailMidLvl.CurrentGen.Indexes ?? new SW.RecommendedIndexes();
                        UIAGenDetailMidLvl.CurrentGen.Indexes.AddRange(aSet.Gens[0].Indexes);
                    }
                    // The grid is rebound and refreshed even when the batch was ignored, so it
                    // still reflects the list shown.
                    gridIndex.DataSource = UIAGenDetailMidLvl.CurrentGen.Indexes;
                    RefreshIndexes();
                    break;
                // A StillWorking return changes nothing in this control.
                case ReturnType.StillWorking:
                    break;
            }
        }
        private void edtSuffix_TextChanged(object sender, EventArgs e)
        {
            // Every change to prefix, suffix or pattern rebuilds all names and the script, then
            // updates the example label. The same pair of calls is made by the two handlers below.
            UpdateIndexNames();
            ConstructSampleIndexNameString();
        }

        private void edtPrefix_TextChanged(object sender, EventArgs e)
        {
            UpdateIndexNames();
            ConstructSampleIndexNameString();
        }

        private void cmbIndexName_EditValueChanged(object sender, EventArgs e)
        {
            UpdateIndexNames();
            ConstructSampleIndexNameString();
        }

        /// <summary>
        /// Generate the new index name by user selection
        /// Need to update all index name no matter which printout way user used.
        /// </summary>
        private void UpdateIndexNames()
        {
            string lPrefix = string.Empty, lSuffix = string.Empty, lNewIndexName = string.Empty;
            // Starting from an empty map means that, without a selected pattern, every index falls
            // back to its default name and script.
            FUserDefineIndexName.Clear();
            string lSeparater = "_";
            if (UIAGenDetailMidLvl.CurrentGen != null && UIAGenDetailMidLvl.CurrentGen.Indexes != null && cmbIndexName.SelectedIndex > -1)
            {
                if (!string.IsNullOrEmpty(edtSuffix.Text))
                {
                    lSuffix = edtSuffix.Text;
                }
                if (!string.IsNullOrEmpty(edtPrefix.Text))
                {
                    lPrefix = edtPrefix.Text;
                }
                //-1 for prefix, suffix, and numberic-part-in-name
                int lAppendIndexLength = (int)Math.Floor(Math.Log10(UIAGenDetailMidLvl.CurrentGen.Indexes.Count + 1)) + 1;
                // Names are kept to 30 characters. For example, prefix "IX", empty suffix, one
                // separator and 1 digit leave 30 - 2 - 0 - 1 - 1 = 26 characters for the body.
                int lAllowBodyLength = 30 - (lPrefix.Length + lSuffix.Length) - lSeparater.Length - lAppendIndexLength ;

                // Numbering follows the order of the Indexes list, not the grid's sorted order.
                for (int i = 0; i < UIAGenDetailMidLvl.CurrentGen.Indexes.Count; i++)
                {
                    // A run with no indexes adds nothing to the map, and the script still gets
                    // rebuilt below.
                    SW.RecommendedIndex lIndex = UIAGenDetailMidLvl.CurrentGen.Indexes[i];
                    StringBuilder bodyName = new StringBuilder();
                    // Case 1 is the SCHEMA_TABLE_... pattern and case 0 is TABLE_...; they match
                    // the two items in cmbIndexName.
                    switch (cmbIndexName.SelectedIndex)
                    {
                        case 1:
                            {
                                bodyName.Append(lIndex.Schema);
                                bodyName.Append(lSeparater);
                                break;
                            }
                        case 0:
                            {
                                break;
                            }
                    }
                    // Each column follows the table name after the constant separator. Table
                    // EMPLOYEE with columns EMP_NAME and EMP_ID gives "EMPLOYEE_EMP_NAME_EMP_ID".
                    bodyName.Append(lIndex.TableName);
                    foreach (TIndexColumn c in lIndex.Columns)
                    {
                        // 'c' represent a column name. 
                        bodyName.Append(separater);
                        bodyName.Append(c.Name);
                    }
                    // BodyName is pure alphabet like 'TABLE_COLUMN1_COLUMN2...'
                    string bodyName2 = bodyName.ToString();
                    // An empty body still yields a usable name body.
                    if (string.IsNullOrEmpty(bodyName2))
                    {
                        bodyName2 = "IDX";
                    }
                    // When prefix and suffix leave a negative allowance, the body is kept whole
                    // rather than cut.
                    if (lAllowBodyLength >= 0 && lAllowBodyLength < bodyName2.Length)
                    {
                        // Remove keeps only the first lAllowBodyLength characters. A 40-character
                        // body with an allowance of 26 keeps its first 26.
                        bodyName2 = bodyName2.Remove(lAllowBodyLength);
                    }

                    // lIndexName would be 'PRE-TABLE_COLUMN1_COLUMN2-SUF_1' ( or '001' )
                    lNewIndexName = lPrefix + bodyName2 + lSeparater + (i + 1).ToString().PadLeft(lAppendIndexLength, '0') + lSuffix;

                    // Putting new index name into global dictionary<index-ref,index-name>
                    this.FUserDefineIndexName.Add(lIndex.ID, lNewIndexName);
                }
                // Repaints the Index Name cells, which read the new names through CustomDrawCell.
                gridIndex.RefreshDataSource();
            }
            // Need to update all index name no matter which printout way user used.
            UpdateIndexScript();
        }

        private void ConstructSampleIndexNameString()
        {
            // The bounds check keeps IndexSample from being indexed with a selection it does not
            // cover, including no selection (-1).
            if (cmbIndexName.SelectedIndex > -1 && cmbIndexName.SelectedIndex < IndexSample.Length)
            {
                // Only the label changes. The real names come from UpdateIndexNames.
                lblExampleContent.Text = edtPrefix.Text + IndexSample[cmbIndexName.SelectedIndex] + edtSuffix.Text;
            }
        }

        /// <summary>
        /// Group rows have negative handles and are skipped. A zero Length means no range has been
        /// computed, so nothing is highlighted.
        /// </summary>
        private void gridViewIndex_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Remove highlight block before changing caret(If not: Highlight-block-removing and focused-middle-row-hilighting would happen at same time)
            sqlTextEditorCtrl1.ClearHighlightIndicator();

            // Get index block from grid view
            if (e.FocusedRowHandle >= 0)
            {
                // Offset and Length were set by the last UpdateIndexOffsetLength, so they match
                // the script currently in the editor.
                SW.RecommendedIndex lIndex = gridViewIndex.GetRow(e.FocusedRowHandle) as SW.RecommendedIndex;
                if (lIndex != null && lIndex.Length > 0)
                {
                    // Marks the focused index's range in light blue, using the Offset and Length
                    // computed without line breaks.
                    sqlTextEditorCtrl1.AddHighlightIndicator(lIndex.Offset, lIndex.Length, Color.LightBlue);

                    if (sqlTextEditorCtrl1.syeSQLText.Caret.Offset < lIndex.Offset)
                    {
                        sqlTextEditorCtrl1.syeSQLText.Caret.Offset = lIndex.Offset;
                    }
                    else
                    {
                        sqlTextEditorCtrl1.syeSQLText.Caret.Offset = lIndex.Offset;
                    }
                }
            }
        }

        #region For all kinda printout/ saving

        public void CopyScript()
        {
            // Copies the whole script text, not only the selection.
            Clipboard.SetText(sqlTextEditorCtrl1.syeSQLText.Text);
        }

        public void PrintScript()
        {
            using (PrintDialog PD = new PrintDialog())
            {
                // Requests the Windows XP style print dialog.
                PD.UseEXDialog = true;
                // The dialog prints the editor's own PrintDocument, so page settings come from the
                // editor.
                PD.Document = sqlTextEditorCtrl1.syeSQLText.PrintSettings.PrintDocument;
                if (PD.ShowDialog() == DialogResult.OK)
                {
                    // Printing happens only when the user confirms with OK.
                    PD.Document.Print();
                }
            }
        }
        #endregion
        #region Popup menu
        private void btnSchema_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (frmModifyIndexSchema lfrmModifyIndexSchema = new frmModifyIndexSchema())
            {
                // The schema list is only filled when a connection profile is present. Otherwise
                // the dialog opens with an empty list.
                string lConnectionProfile = (string)BaseExecuteUIToUI(UIToUI.GetCurrentSetConnection, UIAControl.MainMid, null);
                if (!string.IsNullOrEmpty(lConnectionProfile))
                {
                    // Init Schemalist in frmModifySchema
                    SW.CriteriaUtil.RefillCombo<string>(lfrmModifyIndexSchema.cmbSchema, GetSchemaFromDB(lConnectionProfile, CurrentSet.Database, true), false);
                }

                if (lfrmModifyIndexSchema.ShowDialog() == DialogResult.OK)
                {
                    // Modify all selected records' schema
                    int[] lHandles = gridViewIndex.GetSelectedRows();
                    // Applies the chosen schema to every selected row, not only the focused one.
                    foreach (int lHandle in lHandles)
                    {
                        // A selected group row has no index.
                        if (!(gridViewIndex.GetRow(lHandle) is SW.RecommendedIndex))
                        {
                            continue;
                        }
                        // The old schema is captured before it is overwritten, so it can be
                        // swapped inside the stored generated name.
                        string lOldSchema = ((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).Schema;
                        string lNewSchema = lfrmModifyIndexSchema.cmbSchema.Text;
                        ((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).Schema = lfrmModifyIndexSchema.cmbSchema.Text;
                        
                        string lIndexName = string.Empty;
                        if (FUserDefineIndexName.TryGetValue(((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).ID, out lIndexName))
                        {
                            FUserDefineIndexName.Remove(((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).ID);
                            
                            // Avoid the same modification appear in the name
                            lIndexName = lIndexName.Replace(lOldSchema, lNewSchema);

                            FUserDefineIndexName.Add(((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).ID, lIndexName);
                        }
                    }

                    gridViewIndex.RefreshData();
                    // The script is rebuilt from the edited map and rows. SaveUserData then stores
                    // custom values for every index in the run.
                    UpdateIndexScript();
                    SaveUserData();
                }
            }
        }

        private void btnTablespace_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog receives the same list as the grid combo, with "<Default>" first, or null
            // when the connection check fails.
            using (frmModifyIndexTablespace lfrmModifyIndexTablespace = new frmModifyIndexTablespace(GetTablespaceList()))
            {
                if (lfrmModifyIndexTablespace.ShowDialog() == DialogResult.OK)
                {
                    // Modify all selected records' tablespace
                    int[] lHandles = gridViewIndex.GetSelectedRows();
                    foreach (int lHandle in lHandles)
                    {
                        SW.RecommendedIndex lRowIndex = gridViewIndex.GetRow(lHandle) as SW.RecommendedIndex;
                        if (lRowIndex != null)
                        {
                            // Choosing "<Default>" stores an empty FileGroup. Any other choice is
                            // stored as typed in the dialog's combo.
                            lRowIndex.FileGroup = lfrmModifyIndexTablespace.comboBoxEdit1.Text.Equals("<Default>") ? string.Empty : lfrmModifyIndexTablespace.comboBoxEdit1.Text;
                        }
                    }
                    gridViewIndex.RefreshData();
                    // Refresh combobox
                    gridViewIndex.RefreshEditor(true);
                    // The script is rebuilt so the new filegroups appear, and the rows are then
                    // saved as user data.
                    UpdateIndexScript();
                    SaveUserData();
                }
            }
        }

        private void InitSchemaList()
        {
            repositoryItemComboBox_Schema.Items.Clear();

            // The schema list is filled only when the main control returns a connection profile.
            // Otherwise the combo stays empty after the clear above.
            string lConnectionProfile = (string)BaseExecuteUIToUI(UIToUI.GetCurrentSetConnection, UIAControl.MainMid, null);
            if (!string.IsNullOrEmpty(lConnectionProfile))
            {
                // Init Schemalist in frmModifySchema
                UIAPageMidLvl.RefillCombo<string>(repositoryItemComboBox_Schema, GetSchemaFromDB(lConnectionProfile, CurrentSet.Database, true), false,false);
            }

        }

        private void repositoryItemComboBox_Schema_Popup(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns null when the connection check fails. When it succeeds, "&lt;Default&gt;" is
        /// placed first, and choosing it is stored as an empty FileGroup.
        /// </summary>
        private List<string> GetTablespaceList()
        {
            // Unlike InitSchemaList, this uses the set's own ConnectionProfile, not the one
            // returned by the main control.
            string lConnectionProfile = CurrentSet.ConnectionProfile;

            if (CheckConnection(lConnectionProfile))
            {
                // Execute in uia controller to get filegroup list from database
                Set lSet = CurrentSet.IDCopy();
                lSet.ConnectionProfile = lConnectionProfile;
                lSet.Database = CurrentSet.Database;
                // The call returns synchronously with the filegroup names for the set's database.
                List<string> returnObject = ExecuteInController.Invoke(UIACommand.GetFileGroupList, lSet) as List<string>;

                List<String> listFiledGroup = new List<string>();
                listFiledGroup.Add("<Default>");
                listFiledGroup.AddRange(returnObject);
                return listFiledGroup;
            }
            return null;
        }

        #endregion

        #region UserData

        /// <summary>
        /// Only FileGroup is restored from the saved user data. Schema values come from
        /// InitIndexSchemaValue.
        /// </summary>
        private void RefreshUserData()
        {
            // Runs only when the run has indexes and saved user data. Otherwise rows keep their
            // current filegroups and the script is not rebuilt here.
            if (UIAGenDetailMidLvl.CurrentGen != null && UIAGenDetailMidLvl.CurrentGen.Indexes != null && UIAGenDetailMidLvl.CurrentGen.Indexes.Count>0 && UIAGenDetailMidLvl.CurrentGen.ScriptUserData != null)
            {
                for (int i = 0; i < UIAGenDetailMidLvl.CurrentGen.Indexes.Count; i++)
                {
                    SW.RecommendedIndex lIndex = UIAGenDetailMidLvl.CurrentGen.Indexes[i];
                    // Saved values are looked up by index ID, so they still match after the grid
                    // has been re-sorted.
                    SW.RecommendedIndex lIndexValue = UIAGenDetailMidLvl.CurrentGen.ScriptUserData.GetIndexCustomValue(lIndex.ID);

                    if (lIndexValue != null)
                    {
                        lIndex.FileGroup = lIndexValue.FileGroup;
                    }
                }
                gridIndex.RefreshDataSource();
                // The grid and script are refreshed only after all filegroups have been copied.
                UpdateIndexScript();
            }
        }        

        /// <summary>
        /// Saves custom values for every index in the run, not only the changed ones, under an
        /// ID-only copy of the set and run.
        /// </summary>
        private void SaveUserData()
        {
            Set lSet = CurrentSet.IDCopy();
            lSet.Gens = new Gens();
            Gen lGen = UIAGenDetailMidLvl.CurrentGen.IDCopy();
            lSet.Gens.Add(lGen);
            // A fresh ScriptUserData holds only the current values, so values saved earlier for
            // this run are replaced rather than merged here.
            lGen.ScriptUserData = new SQLSvr.Business.Common.ScriptUserData();

            foreach (SW.RecommendedIndex lRow in UIAGenDetailMidLvl.CurrentGen.Indexes)
            {
                lGen.ScriptUserData.AddIndexCustomValue(lRow);
            }
            // The set sent to the controller holds only a copy of the current run carrying the new
            // user data.
            ExecuteInController.Invoke(UIACommand.SaveGenUserData, lSet);

        }

        private void LoadUserData()
        {
            Set lSet = CurrentSet.IDCopy();
            lSet.Gens = new Gens();
            Gen lGen = UIAGenDetailMidLvl.CurrentGen.IDCopy();
            lSet.Gens.Add(lGen);

            // The loop below reads the returned list directly.
            List<Set> resultSet = ExecuteInController.Invoke(UIACommand.LoadGenUserData, lSet) as List<Set>;

            SQLSvr.Business.Common.ScriptUserData lUserData = null;

            // If several results carry user data, the last one wins.
            foreach (Set Rset in resultSet)
            {
                if (Rset.Gens.HasElement() && Rset.Gens[0].ScriptUserData != null)
                {
                    lUserData = Rset.Gens[0].ScriptUserData;
                }
            }

            // Existing user data is kept when nothing was loaded.
            if (lUserData != null)
            {
                // Only replaces the run's user data. RefreshUserData must run afterwards to copy
                // it onto the rows.
                UIAGenDetailMidLvl.CurrentGen.ScriptUserData = lUserData;
            }
        }
        #endregion
        private void repositoryItemComboBox_Schema_EditValueChanged(object sender, EventArgs e)
        {
            // Saving waits for EditValueChanged, after the change handler has already updated the
            // rows and the script.
            SaveUserData();
        }

        /// <summary>
        /// Changing updates the rows and the script. Saving happens in the matching
        /// EditValueChanged handler, after the edit is committed.
        /// </summary>
        private void repositoryItemComboBox_Schema_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // A null new value leaves the rows untouched.
            if (e.NewValue == null)
            {
                return;
            }

            // Save user defined schema

            int[] lHandles = gridViewIndex.GetSelectedRows();
            // The new schema is written to every selected row, not only the one being edited.
            foreach (int lHandle in lHandles)
            {
                ((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).Schema = (string)e.NewValue;
                
                string lIndexName = string.Empty;
                if (FUserDefineIndexName.TryGetValue(((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).ID, out lIndexName))
                {
                    FUserDefineIndexName.Remove(((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).ID);
                    
                    // Avoid the same modification appear in the name
                    lIndexName = lIndexName.Replace((string)e.OldValue,(string)e.NewValue); 

                    FUserDefineIndexName.Add(((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).ID, lIndexName);
                }

                
            }

            // Refreshes the grid and rebuilds the script with the edited names. Saving happens in
            // the EditValueChanged handler.
            gridViewIndex.RefreshData();
            UpdateIndexScript();
        }

        #region For tablespace list
        /// <summary>
        /// The edit applies to every selected row, not only the cell being edited.
        /// </summary>
        private void repositoryItemComboBox_Tablespace_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Save user defined filegroup

            int[] lHandles = gridViewIndex.GetSelectedRows();
            foreach (int lHandle in lHandles)
            {
                // The "<Default>" entry is stored as an empty FileGroup. Any other entry is stored
                // as chosen.
                if (((string)e.NewValue).Equals("<Default>"))
                {
                    ((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).FileGroup =string.Empty;
                }
                else
                {
                    ((SW.RecommendedIndex)gridViewIndex.GetRow(lHandle)).FileGroup = (string)e.NewValue;
                }
            }

            gridViewIndex.RefreshData();
            // The script reflects the new filegroups at once, while saving waits for
            // EditValueChanged.
            UpdateIndexScript();
        }
        #endregion

        private void repositoryItemComboBox_Tablespace_EditValueChanged(object sender, EventArgs e)
        {
            // Stores custom values for every index in the run once the filegroup edit is
            // committed.
            SaveUserData();
        }

        #region gridView_ShowGridMenu
        private void gridViewIndex_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Shows the index popup menu at the mouse position through the shared grid popup
            // helper.
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumIndexList, Control.MousePosition, false, false);
        }
        #endregion
        #region "Expand/Collapse"
        private void btnCollapse_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Acts on the groups made by the grid's single grouping column.
            gridViewIndex.CollapseAllGroups();
        }

        private void btnExpand_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            gridViewIndex.ExpandAllGroups();
        }
        #endregion
        #region Endisable member
        public override void Endisable()
        {
            // Refreshes the progress bar for the current set. ReturnLoadGenSummary calls this when
            // a load ends.
            RefreshProgressBar(CurrentSet);
        }
        #endregion
        #region Custom draw

        /// <summary>
        /// Only the displayed text changes. The row's own Name value keeps its original value.
        /// </summary>
        private void gridViewIndex_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
        
            // Group rows have negative handles and no index object, so only data rows are drawn
            // with a generated name.
            if (e.RowHandle >= 0)
            {
                if (e.Column == grdColIndexName)
                {
                    if (FUserDefineIndexName!=null && FUserDefineIndexName.Count > 0)
                    {
                        SW.RecommendedIndex lIndex = (SW.RecommendedIndex)gridViewIndex.GetRow(e.RowHandle);
                        if (lIndex != null)
                        {
                            if (FUserDefineIndexName.ContainsKey(lIndex.ID))
                            {
                                // Only the text drawn in the cell changes, and only when the row's
                                // ID has a generated name.
                                e.DisplayText = FUserDefineIndexName[lIndex.ID].ToString();
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region Dispose
        /// <summary>
        /// Unsubscribes from font updates before disposing, so font changes do not reach a disposed
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Font and set-change subscriptions are removed first, so static publishers stop
            // calling into a disposed control.
            CustomFontUtil.Unsubscribe(this);
            CustomFontUtil.Unsubscribe(this.gridViewIndex);
            UIAMidLvl.OnSetChanging -= new CurrentSetChangeEventHandler(ucUIAGenIndexScriptMidUI_OnSetChanging);
            
            if (disposing && (components != null))
            {
                // Disposes the designer container's components, such as the popup menu, bar
                // manager and image collection.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.PopupMenu pumIndexList;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl grpIndexList;
        private DevExpress.XtraEditors.GroupControl grpIndexNamingConvention;
        private DevExpress.XtraEditors.GroupControl grpGenIndexScript;
        private Torritix.Tuning.Common.DevExpressGridControl gridIndex;
        private Torritix.Tuning.Common.DevExpressGridView gridViewIndex;
        /// <summary>
        /// Bound to the index's Name field. Its drawn text is replaced by CustomDrawCell whenever a
        /// generated name exists.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexName;
        private DevExpress.XtraGrid.Columns.GridColumn grdColTableName;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexRefColumns;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexType;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexRefNumSQL;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexSchema;
        /// <summary>
        /// Read-only editor holding the generated script. Its text offsets are the ones the grid
        /// highlight uses.
        /// </summary>
        private Torritix.Tuning.SQLSvr.Common.SQLTextEditorCtrlQSOSS sqlTextEditorCtrl1;
        /// <summary>
        /// Its two items are listed in the same order as IndexSample and the switch in
        /// UpdateIndexNames.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbIndexName;
        /// <summary>
        /// Prefix and suffix are each limited to 10 characters. With 1000 indexes (4 digits) the
        /// body allowance is 30 - 20 - 1 - 4 = 5.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtPrefix;
        private DevExpress.XtraEditors.LabelControl lblNamingConvention;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblIndexNameContent;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit edtSuffix;
        private DevExpress.XtraEditors.LabelControl lblExampleContent;
        private DevExpress.XtraEditors.LabelControl lblExample;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn grdColTablespace;
        /// <summary>
        /// Editor for the Filegroup column. Its items come from GetTablespaceList, and its changes
        /// reach every selected row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Tablespace;
        private DevExpress.XtraGrid.Columns.GridColumn grdColSchema;
        /// <summary>
        /// Editor for index schemas. It is not assigned to any column here, though its change
        /// events update the rows and save them.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Schema;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem btnTablespace;
        private DevExpress.XtraBars.BarButtonItem btnSchema;
        private DevExpress.XtraBars.BarButtonItem btnCollapse;
        private DevExpress.XtraBars.BarButtonItem btnExpand;
        private System.Windows.Forms.HelpProvider hlpUIAIndexScript;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl pnlNameExplaination;
        private DevExpress.XtraEditors.PanelControl pnlNameSetting;
        private DevExpress.XtraEditors.PanelControl pnlNameTitle;

        /// <summary>
        /// Designer layout. The grid groups by one column, sorts by table name and then index type,
        /// allows multi-select, and only the Filegroup column can be edited.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucUIAGenIndexScriptMidUI));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.grpIndexList = new DevExpress.XtraEditors.GroupControl();
            this.gridIndex = new Torritix.Tuning.Common.DevExpressGridControl();
            this.gridViewIndex = new Torritix.Tuning.Common.DevExpressGridView();
            this.grdColTableName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexRefColumns = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColTablespace = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox_Tablespace = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.grdColSchema = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexRefNumSQL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexSchema = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox_Schema = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.grpIndexNamingConvention = new DevExpress.XtraEditors.GroupControl();
            this.pnlNameExplaination = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblExampleContent = new DevExpress.XtraEditors.LabelControl();
            this.lblExample = new DevExpress.XtraEditors.LabelControl();
            this.pnlNameSetting = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.edtPrefix = new DevExpress.XtraEditors.TextEdit();
            this.cmbIndexName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edtSuffix = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblIndexNameContent = new DevExpress.XtraEditors.LabelControl();
            this.pnlNameTitle = new DevExpress.XtraEditors.PanelControl();
            this.lblNamingConvention = new DevExpress.XtraEditors.LabelControl();
            this.grpGenIndexScript = new DevExpress.XtraEditors.GroupControl();
            this.sqlTextEditorCtrl1 = new Torritix.Tuning.SQLSvr.Common.SQLTextEditorCtrlQSOSS();
            this.pumIndexList = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnTablespace = new DevExpress.XtraBars.BarButtonItem();
            this.btnSchema = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpand = new DevExpress.XtraBars.BarButtonItem();
            this.btnCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.hlpUIAIndexScript = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpIndexList)).BeginInit();
            this.grpIndexList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Tablespace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Schema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpIndexNamingConvention)).BeginInit();
            this.grpIndexNamingConvention.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNameExplaination)).BeginInit();
            this.pnlNameExplaination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNameSetting)).BeginInit();
            this.pnlNameSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIndexName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNameTitle)).BeginInit();
            this.pnlNameTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGenIndexScript)).BeginInit();
            this.grpGenIndexScript.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pumIndexList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.grpIndexList);
            this.splitContainerControl1.Panel1.Controls.Add(this.grpIndexNamingConvention);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.grpGenIndexScript);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(898, 529);
            this.splitContainerControl1.SplitterPosition = 633;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // grpIndexList
            // 
            this.grpIndexList.Controls.Add(this.gridIndex);
            this.grpIndexList.Controls.Add(this.panelControl1);
            this.grpIndexList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpIndexList.Location = new System.Drawing.Point(0, 108);
            this.grpIndexList.Name = "grpIndexList";
            this.grpIndexList.Size = new System.Drawing.Size(633, 421);
            this.grpIndexList.TabIndex = 0;
            this.grpIndexList.Text = "8 Recommended Indexes";
            // 
            // gridIndex
            // 
            this.gridIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridIndex.Location = new System.Drawing.Point(2, 50);
            this.gridIndex.MainView = this.gridViewIndex;
            this.gridIndex.Name = "gridIndex";
            this.gridIndex.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox_Tablespace,
            this.repositoryItemComboBox_Schema});
            this.gridIndex.Size = new System.Drawing.Size(629, 369);
            this.gridIndex.TabIndex = 24;
            this.gridIndex.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewIndex});
            // 
            // gridViewIndex
            // 
            this.gridViewIndex.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdColTableName,
            this.grdColIndexName,
            this.grdColIndexRefColumns,
            this.grdColTablespace,
            this.grdColSchema,
            this.grdColIndexType,
            this.grdColIndexRefNumSQL,
            this.grdColIndexSchema,
            this.gridColumn1});
            this.gridViewIndex.GridControl = this.gridIndex;
            this.gridViewIndex.GroupCount = 1;
            this.gridViewIndex.Name = "gridViewIndex";
            this.gridViewIndex.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewIndex.OptionsDetail.ShowDetailTabs = false;
            this.gridViewIndex.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewIndex.OptionsSelection.MultiSelect = true;
            this.gridViewIndex.OptionsView.ShowIndicator = false;
            this.gridViewIndex.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.grdColTableName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.grdColIndexType, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewIndex.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewIndex_FocusedRowChanged);
            this.gridViewIndex.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewIndex_CustomDrawCell);
            this.gridViewIndex.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridViewIndex_ShowGridMenu);
            // 
            // grdColTableName
            // 
            this.grdColTableName.Caption = "Table Name";
            this.grdColTableName.FieldName = "TableSchemaDotTableName";
            this.grdColTableName.Name = "grdColTableName";
            this.grdColTableName.OptionsColumn.AllowEdit = false;
            this.grdColTableName.OptionsColumn.ReadOnly = true;
            this.grdColTableName.Width = 151;
            // 
            // grdColIndexName
            // 
            this.grdColIndexName.Caption = "Index Name";
            this.grdColIndexName.FieldName = "Name";
            this.grdColIndexName.Name = "grdColIndexName";
            this.grdColIndexName.OptionsColumn.AllowEdit = false;
            this.grdColIndexName.OptionsColumn.ReadOnly = true;
            this.grdColIndexName.Visible = true;
            this.grdColIndexName.VisibleIndex = 0;
            this.grdColIndexName.Width = 105;
            // 
            // grdColIndexRefColumns
            // 
            this.grdColIndexRefColumns.Caption = "Index Columns";
            this.grdColIndexRefColumns.FieldName = "ColumnsString";
            this.grdColIndexRefColumns.Name = "grdColIndexRefColumns";
            this.grdColIndexRefColumns.OptionsColumn.AllowEdit = false;
            this.grdColIndexRefColumns.OptionsColumn.ReadOnly = true;
            this.grdColIndexRefColumns.Visible = true;
            this.grdColIndexRefColumns.VisibleIndex = 1;
            this.grdColIndexRefColumns.Width = 269;
            // 
            // grdColTablespace
            // 
            this.grdColTablespace.Caption = "Filegroup";
            this.grdColTablespace.ColumnEdit = this.repositoryItemComboBox_Tablespace;
            this.grdColTablespace.FieldName = "FileGroup";
            this.grdColTablespace.Name = "grdColTablespace";
            this.grdColTablespace.Visible = true;
            this.grdColTablespace.VisibleIndex = 3;
            // 
            // repositoryItemComboBox_Tablespace
            // 
            this.repositoryItemComboBox_Tablespace.AutoHeight = false;
            this.repositoryItemComboBox_Tablespace.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_Tablespace.Name = "repositoryItemComboBox_Tablespace";
            this.repositoryItemComboBox_Tablespace.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemComboBox_Tablespace.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemComboBox_Tablespace_EditValueChanging);
            this.repositoryItemComboBox_Tablespace.EditValueChanged += new System.EventHandler(this.repositoryItemComboBox_Tablespace_EditValueChanged);
            // 
            // grdColSchema
            // 
            this.grdColSchema.Caption = "Index Schema";
            this.grdColSchema.FieldName = "Schema";
            this.grdColSchema.Name = "grdColSchema";
            this.grdColSchema.OptionsColumn.AllowEdit = false;
            this.grdColSchema.OptionsColumn.AllowFocus = false;
            this.grdColSchema.Visible = true;
            this.grdColSchema.VisibleIndex = 4;
            // 
            // grdColIndexType
            // 
            this.grdColIndexType.Caption = "Index Type";
            this.grdColIndexType.FieldName = "IndexTypeString";
            this.grdColIndexType.Name = "grdColIndexType";
            this.grdColIndexType.OptionsColumn.AllowEdit = false;
            this.grdColIndexType.OptionsColumn.ReadOnly = true;
            this.grdColIndexType.Visible = true;
            this.grdColIndexType.VisibleIndex = 2;
            this.grdColIndexType.Width = 74;
            // 
            // grdColIndexRefNumSQL
            // 
            this.grdColIndexRefNumSQL.Caption = "Number of SQL Affected";
            this.grdColIndexRefNumSQL.FieldName = "NumSQL";
            this.grdColIndexRefNumSQL.Name = "grdColIndexRefNumSQL";
            this.grdColIndexRefNumSQL.OptionsColumn.AllowEdit = false;
            this.grdColIndexRefNumSQL.OptionsColumn.ReadOnly = true;
            this.grdColIndexRefNumSQL.Width = 222;
            // 
            // grdColIndexSchema
            // 
            this.grdColIndexSchema.Caption = "Table Schema";
            this.grdColIndexSchema.FieldName = "TableSchema";
            this.grdColIndexSchema.Name = "grdColIndexSchema";
            this.grdColIndexSchema.OptionsColumn.AllowEdit = false;
            this.grdColIndexSchema.OptionsColumn.ReadOnly = true;
            this.grdColIndexSchema.OptionsColumn.ShowInCustomizationForm = false;
            this.grdColIndexSchema.Width = 104;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Table Schema";
            this.gridColumn1.FieldName = "TableSchema";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // repositoryItemComboBox_Schema
            // 
            this.repositoryItemComboBox_Schema.AutoHeight = false;
            this.repositoryItemComboBox_Schema.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_Schema.Name = "repositoryItemComboBox_Schema";
            this.repositoryItemComboBox_Schema.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemComboBox_Schema.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemComboBox_Schema_EditValueChanging);
            this.repositoryItemComboBox_Schema.EditValueChanged += new System.EventHandler(this.repositoryItemComboBox_Schema_EditValueChanged);
            this.repositoryItemComboBox_Schema.Popup += new System.EventHandler(this.repositoryItemComboBox_Schema_Popup);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.barDockControlLeft);
            this.panelControl1.Controls.Add(this.barDockControlRight);
            this.panelControl1.Controls.Add(this.barDockControlBottom);
            this.panelControl1.Controls.Add(this.barDockControlTop);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(2, 22);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(629, 28);
            this.panelControl1.TabIndex = 25;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(2, 55);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(627, 55);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(2, 3);
            this.barDockControlBottom.Size = new System.Drawing.Size(625, 23);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(2, 2);
            this.barDockControlTop.Size = new System.Drawing.Size(625, 53);
            // 
            // grpIndexNamingConvention
            // 
            this.grpIndexNamingConvention.Controls.Add(this.pnlNameExplaination);
            this.grpIndexNamingConvention.Controls.Add(this.pnlNameSetting);
            this.grpIndexNamingConvention.Controls.Add(this.pnlNameTitle);
            this.grpIndexNamingConvention.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpIndexNamingConvention.Location = new System.Drawing.Point(0, 0);
            this.grpIndexNamingConvention.Name = "grpIndexNamingConvention";
            this.grpIndexNamingConvention.Size = new System.Drawing.Size(633, 108);
            this.grpIndexNamingConvention.TabIndex = 1;
            this.grpIndexNamingConvention.Text = "Naming Convention";
            // 
            // pnlNameExplaination
            // 
            this.pnlNameExplaination.AutoSize = true;
            this.pnlNameExplaination.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNameExplaination.Controls.Add(this.labelControl2);
            this.pnlNameExplaination.Controls.Add(this.lblExampleContent);
            this.pnlNameExplaination.Controls.Add(this.lblExample);
            this.pnlNameExplaination.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNameExplaination.Location = new System.Drawing.Point(2, 70);
            this.pnlNameExplaination.Name = "pnlNameExplaination";
            this.pnlNameExplaination.Size = new System.Drawing.Size(629, 33);
            this.pnlNameExplaination.TabIndex = 12;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(16, 17);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(365, 13);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Note: Only 'A-Z', 'a-z', '0-9' and '_' will be contained in the converted names.";
            this.labelControl2.Visible = false;
            // 
            // lblExampleContent
            // 
            this.lblExampleContent.Location = new System.Drawing.Point(66, 3);
            this.lblExampleContent.Name = "lblExampleContent";
            this.lblExampleContent.Size = new System.Drawing.Size(20, 13);
            this.lblExampleContent.TabIndex = 8;
            this.lblExampleContent.Text = "ABC";
            // 
            // lblExample
            // 
            this.lblExample.Location = new System.Drawing.Point(16, 3);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(44, 13);
            this.lblExample.TabIndex = 7;
            this.lblExample.Text = "Example:";
            // 
            // pnlNameSetting
            // 
            this.pnlNameSetting.AutoSize = true;
            this.pnlNameSetting.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNameSetting.Controls.Add(this.labelControl3);
            this.pnlNameSetting.Controls.Add(this.edtPrefix);
            this.pnlNameSetting.Controls.Add(this.cmbIndexName);
            this.pnlNameSetting.Controls.Add(this.edtSuffix);
            this.pnlNameSetting.Controls.Add(this.labelControl1);
            this.pnlNameSetting.Controls.Add(this.lblIndexNameContent);
            this.pnlNameSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNameSetting.Location = new System.Drawing.Point(2, 46);
            this.pnlNameSetting.Name = "pnlNameSetting";
            this.pnlNameSetting.Size = new System.Drawing.Size(629, 24);
            this.pnlNameSetting.TabIndex = 11;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 2);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(32, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Prefix:";
            // 
            // edtPrefix
            // 
            this.edtPrefix.Location = new System.Drawing.Point(56, 1);
            this.edtPrefix.Name = "edtPrefix";
            this.edtPrefix.Properties.MaxLength = 10;
            this.edtPrefix.Size = new System.Drawing.Size(58, 20);
            this.edtPrefix.TabIndex = 1;
            this.edtPrefix.TextChanged += new System.EventHandler(this.edtPrefix_TextChanged);
            // 
            // cmbIndexName
            // 
            this.cmbIndexName.EditValue = "TABLE_COLUMN1_COLUMN2";
            this.cmbIndexName.Location = new System.Drawing.Point(157, 1);
            this.cmbIndexName.Name = "cmbIndexName";
            this.cmbIndexName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIndexName.Properties.Items.AddRange(new object[] {
            "TABLE_COLUMN1_COLUMN2",
            "SCHEMA_TABLE_COLUMN1_COLUMN2"});
            this.cmbIndexName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbIndexName.Size = new System.Drawing.Size(230, 20);
            this.cmbIndexName.TabIndex = 2;
            this.cmbIndexName.EditValueChanged += new System.EventHandler(this.cmbIndexName_EditValueChanged);
            // 
            // edtSuffix
            // 
            this.edtSuffix.Location = new System.Drawing.Point(431, 1);
            this.edtSuffix.Name = "edtSuffix";
            this.edtSuffix.Properties.MaxLength = 10;
            this.edtSuffix.Size = new System.Drawing.Size(58, 20);
            this.edtSuffix.TabIndex = 3;
            this.edtSuffix.TextChanged += new System.EventHandler(this.edtSuffix_TextChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(391, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Suffix:";
            // 
            // lblIndexNameContent
            // 
            this.lblIndexNameContent.Location = new System.Drawing.Point(118, 2);
            this.lblIndexNameContent.Name = "lblIndexNameContent";
            this.lblIndexNameContent.Size = new System.Drawing.Size(31, 13);
            this.lblIndexNameContent.TabIndex = 5;
            this.lblIndexNameContent.Text = "Name:";
            // 
            // pnlNameTitle
            // 
            this.pnlNameTitle.AutoSize = true;
            this.pnlNameTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNameTitle.Controls.Add(this.lblNamingConvention);
            this.pnlNameTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNameTitle.Location = new System.Drawing.Point(2, 22);
            this.pnlNameTitle.Name = "pnlNameTitle";
            this.pnlNameTitle.Size = new System.Drawing.Size(629, 24);
            this.pnlNameTitle.TabIndex = 10;
            // 
            // lblNamingConvention
            // 
            this.lblNamingConvention.Location = new System.Drawing.Point(10, 8);
            this.lblNamingConvention.Name = "lblNamingConvention";
            this.lblNamingConvention.Size = new System.Drawing.Size(208, 13);
            this.lblNamingConvention.TabIndex = 0;
            this.lblNamingConvention.Text = "Select the format for naming the index(es):";
            // 
            // grpGenIndexScript
            // 
            this.grpGenIndexScript.Controls.Add(this.sqlTextEditorCtrl1);
            this.grpGenIndexScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGenIndexScript.Location = new System.Drawing.Point(0, 0);
            this.grpGenIndexScript.Name = "grpGenIndexScript";
            this.grpGenIndexScript.Size = new System.Drawing.Size(260, 529);
            this.grpGenIndexScript.TabIndex = 0;
            this.grpGenIndexScript.Text = "Generated Index Scripts";
            // 
            // sqlTextEditorCtrl1
            // 
            this.sqlTextEditorCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqlTextEditorCtrl1.Location = new System.Drawing.Point(2, 22);
            this.sqlTextEditorCtrl1.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.sqlTextEditorCtrl1.Modified = false;
            this.sqlTextEditorCtrl1.Name = "sqlTextEditorCtrl1";
            this.sqlTextEditorCtrl1.ReadOnly = true;
            this.sqlTextEditorCtrl1.ShowMenuBar = false;
            this.sqlTextEditorCtrl1.ShowOpenInSQLInspectorMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeBatchMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeGroupMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeInQueueBtn = false;
            this.sqlTextEditorCtrl1.ShowOptimizeInSQLabBtn = false;
            this.sqlTextEditorCtrl1.ShowSavetoRepositoryBtn = false;
            this.sqlTextEditorCtrl1.ShowToolBar = false;
            this.sqlTextEditorCtrl1.Size = new System.Drawing.Size(256, 505);
            this.sqlTextEditorCtrl1.SQLText = "";
            this.sqlTextEditorCtrl1.TabIndex = 20;
            this.sqlTextEditorCtrl1.WordWap = ActiproSoftware.SyntaxEditor.WordWrapType.Word;
            // 
            // pumIndexList
            // 
            this.pumIndexList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTablespace),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSchema),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExpand),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCollapse)});
            this.pumIndexList.Manager = this.barManager1;
            this.pumIndexList.Name = "pumIndexList";
            // 
            // btnTablespace
            // 
            this.btnTablespace.Caption = "Modify Filegroup";
            this.btnTablespace.Hint = "Modify the filegroup for selected index(es)";
            this.btnTablespace.Id = 3;
            this.btnTablespace.ImageIndex = 0;
            this.btnTablespace.Name = "btnTablespace";
            this.btnTablespace.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnTablespace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTablespace_ItemClick);
            // 
            // btnSchema
            // 
            this.btnSchema.Caption = "Modify Schema";
            this.btnSchema.Hint = "Modify the schema for selected index(es)";
            this.btnSchema.Id = 4;
            this.btnSchema.ImageIndex = 1;
            this.btnSchema.Name = "btnSchema";
            this.btnSchema.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnSchema.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSchema.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSchema_ItemClick);
            // 
            // btnExpand
            // 
            this.btnExpand.Caption = "Expand All";
            this.btnExpand.Hint = "Expand all rows";
            this.btnExpand.Id = 5;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpand_ItemClick);
            // 
            // btnCollapse
            // 
            this.btnCollapse.Caption = "Collapse All";
            this.btnCollapse.Hint = "Collapse all rows";
            this.btnCollapse.Id = 5;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollapse_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this.panelControl1;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnTablespace,
            this.btnSchema,
            this.btnExpand,
            this.btnCollapse});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            this.bar1.Visible = false;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTablespace),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSchema)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            this.bar3.Visible = false;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "qso_Tablespace.png");
            this.imageCollection1.Images.SetKeyName(1, "qso_Schema.png");
            // 
            // ucUIAGenIndexScriptMidUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "ucUIAGenIndexScriptMidUI";
            this.Size = new System.Drawing.Size(898, 529);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpIndexList)).EndInit();
            this.grpIndexList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Tablespace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Schema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpIndexNamingConvention)).EndInit();
            this.grpIndexNamingConvention.ResumeLayout(false);
            this.grpIndexNamingConvention.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNameExplaination)).EndInit();
            this.pnlNameExplaination.ResumeLayout(false);
            this.pnlNameExplaination.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNameSetting)).EndInit();
            this.pnlNameSetting.ResumeLayout(false);
            this.pnlNameSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIndexName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNameTitle)).EndInit();
            this.pnlNameTitle.ResumeLayout(false);
            this.pnlNameTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGenIndexScript)).EndInit();
            this.grpGenIndexScript.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pumIndexList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
