/*
 * Shows the recommended indexes of the current Gen in a grouped grid beside a read-only SQL editor
 * holding their combined CREATE scripts, and lets the user rename the indexes with a prefix, a
 * naming pattern and a suffix, and change the filegroup or schema of the selected rows.
 * LoadContent either asks the controller for the index summary, which arrives later through
 * ExecuteInUIFromUserControl and ReturnLoadGenSummary, or loads the saved user data and refreshes
 * at once. RefreshIndexes binds the grid, UpdateIndexNames rebuilds the ID-to-name map, and
 * UpdateIndexScript joins the scripts after UpdateIndexOffsetLength records where each index's
 * text sits, so focusing a row can highlight its script. Filegroup and schema edits are saved
 * through SaveUserData, and RefreshUserData later puts saved filegroups back onto the indexes. The
 * current Gen lives in a static on the base class, and the splitter layout state is held in static
 * fields shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.TraceReader;
using ZenmeMex.SQLWorkload;
using ZenmeMex.Common.Business;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using ActiproSoftware.SyntaxEditor;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;


namespace ZenmeMex.SQLSvr.UIA
{
	/// <summary>
	/// UI to display the list of index scripts recommended for optimization and the generated index script
	/// </summary>
	public class ucUIAGenIndexScriptMidUI : UIAGenDetailMidLvl
	{
		/// <summary>
		/// Passed with the index count to SimplePluralToEnd to build the index list group caption;
		/// the designer text "8 Recommended Indexes" shows the form of that caption.
		/// </summary>
		private const string Z_RecommendedIndex = "Recommended Index";
		private const string Z_Plural_es = "es";

		//Values used to build the sample index names
		private const string TableName = "EMPLOYEE";
		private const string Column1 = "EMP_NAME";
		private const string Column2 = "EMP_ID";
		private const string Schema = "SCHEMA123";
		private const string separater = "_";
		/// <summary>
		/// IndexSample1 is "EMPLOYEE_EMP_NAME_EMP_ID" and IndexSample2 is
		/// "SCHEMA123_EMPLOYEE_EMP_NAME_EMP_ID". They are only shown in the example label and never
		/// used to name real indexes.
		/// </summary>
		private const string IndexSample1 = TableName + separater + Column1 + separater + Column2;
		private const string IndexSample2 = Schema + separater + TableName + separater + Column1 + separater + Column2;

		/// <summary>
		/// Layout file names used by SaveLayout, LoadLayout, LoadSplitLayout and the static
		/// ResetLayout, so a changed name must be changed in all of them.
		/// </summary>
		private const string Z_Layout_IndexGrid = "UIAIndexScriptIndexGrid.xml";
		private const string Z_Layout_BarManager = "UIAIndexScriptBar.xml";
		private const string Z_Layout_Split = "UIAIndexScriptSplit.xml";
	
		/// <summary>
		/// Built once when the instance is created, so the time stamp is the control's creation
		/// time and not the time the script was last rebuilt. Its length, less its line breaks, is
		/// the start offset of the first index in UpdateIndexOffsetLength.
		/// </summary>
		private string C_ScriptIntroduction = "-- Quest SQL Optimizer for SQL Server - Optimize Indexes\n-- Index Script Recommendation on " + DateTime.Now.ToString() + "\n\n";

		/// <summary>
		/// Indexed by cmbIndexName.SelectedIndex, so its order must match the two combo items:
		/// table-first and then schema-first.
		/// </summary>
		private string[] IndexSample = new string[] { IndexSample1, IndexSample2 };
		/// <summary>
		/// Maps RecommendedIndex.ID to the generated name. UpdateIndexNames clears and refills it,
		/// and the schema handlers patch single entries. An index whose ID is missing keeps its own
		/// IndexScript in the script and its own Name in the grid.
		/// </summary>
		private Dictionary<string, string> FUserDefineIndexName = new Dictionary<string, string>();

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.PopupMenu pumIndexList;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraEditors.GroupControl grpIndexList;
		private DevExpress.XtraEditors.GroupControl grpIndexNamingConvention;
		private DevExpress.XtraEditors.GroupControl grpGenIndexScript;
		private ZenmeMex.Common.DevExpressGridControl gridIndex;
		private ZenmeMex.Common.DevExpressGridView gridViewIndex;
		private DevExpress.XtraGrid.Columns.GridColumn grdColIndexName;
		private DevExpress.XtraGrid.Columns.GridColumn grdColTableName;
		private DevExpress.XtraGrid.Columns.GridColumn grdColIndexRefColumns;
		private DevExpress.XtraGrid.Columns.GridColumn grdColIndexType;
		private DevExpress.XtraGrid.Columns.GridColumn grdColIndexRefNumSQL;
		private DevExpress.XtraGrid.Columns.GridColumn grdColIndexSchema;
		private ZenmeMex.Common.SQLTextEditorCtrl sqlTextEditorCtrl1;
		private DevExpress.XtraEditors.ComboBoxEdit cmbIndexName;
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
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Tablespace;
		private DevExpress.XtraGrid.Columns.GridColumn grdColSchema;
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
		/// Designer wiring runs first because every later step touches the controls it creates.
		/// </summary>
		public ucUIAGenIndexScriptMidUI()
			: base()
		{
			// Call designer generated code
			InitializeComponent();

			CustomFontUtil.Subscribe(CustomFontUserType.GenScript, this);

			// Runtime-only wiring is skipped in the designer, where no help file, popups or set
			// events are available.
			if (this.DesignMode == false)
			{
				InitHelp();
                sqlTextEditorCtrl1.AttachCommonPopup(this.sqlTextEditorCtrl1.syeSQLText.Document.ReadOnly);
				TCommonPopupActions.GridView.AttachMenu(barManager1, pumIndexList, gridViewIndex);
				TCommonPopupActions.ToolBar.AttachShowCaptionMenuItem(barManager1);

				// Fills the example label for the default combo item before the user changes
				// anything.
				ConstructSampleIndexNameString();
				// Subscribes to a static event. Dispose removes the handler, and without that the
				// static event would keep this control alive.
				UIAMidLvl.OnSetChanging += new CurrentSetChangeEventHandler(ucUIAGenIndexScriptMidUI_OnSetChanging);

				CustomFontUtil.Subscribe(CustomFontUserType.GenScript, this.gridViewIndex);
			}
		}

		/// <summary>
		/// Only the naming-convention editors and the combo drop-down take the font here; the grid
		/// view is subscribed separately in the constructor.
		/// </summary>
		public override void UseCustomFont(CustomFontUserType type, Font font)
		{
			if (!IsDisposed)
			{
				edtPrefix.Font = cmbIndexName.Font = edtSuffix.Font = cmbIndexName.Properties.AppearanceDropDown.Font = font;
			}
		}

		//When the set is about to change, save the layout
		void ucUIAGenIndexScriptMidUI_OnSetChanging(object sender, CurrentSetChangeEventArgs e)
		{
			// Runs only when a set is being left. It saves the splitter and clears the shared
			// static cache so the next LoadSplitLayout reads the file just written.
			if (e.OldSet != null)
			{
				SaveLoadLayout.SaveSplitContainerControl(splitContainerControl1, Z_Layout_Split);
				FIsSplitLayoutLoaded = false;
				FSplitContainerFromLayout = null;
			}
		}

		/// <summary>
		/// When the Gen has no indexes yet, a copy of the set holding only the current Gen's ID is
		/// sent to the controller, and the work is marked as concurrent so that
		/// ReturnLoadGenSummary can clear it. Otherwise the saved user data is loaded at once. The
		/// steps after the branch run in both cases; on the asynchronous path Indexes may still be
		/// null, so they only bind an empty grid, and ReturnLoadGenSummary repeats the work once
		/// data arrives.
		/// </summary>
		public void LoadContent()
		{
            if(UIAGenDetailMidLvl.CurrentGen.Indexes==null)
            {
                Set aSet = this.CurrentSet.IDCopy();
                aSet.Gens = new Gens();
                aSet.Gens.Add(UIAGenDetailMidLvl.CurrentGen.IDCopy());
                this.ConcurrentAdd(aSet.ID, Processing.LoadGenSummary);
                this.ExecuteInController_Dispatcher(UIACommand.LoadGenSummary, aSet);
            }
            else
            {
                LoadUserData();
			    RefreshIndexes();
            }

			gridIndex.Focus();
			InitTablespaceList();
			InitSchemaList();
           
			// Schema gaps are filled before the names are built, because the schema-first naming
			// pattern reads aIndex.Schema.
			InitIndexSchemaValue();
			UpdateIndexNames();
			RefreshUserData();
		}

		private void InitHelp()
		{
			hlpUIAIndexScript.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
			THelpFile.AssignHelpTopic(hlpUIAIndexScript, this, HelpTopics.UIAIndexScript);
		}

        /// <summary>
        /// Any index with an empty Schema takes its TableSchema. The trailing RefreshIndexes then
        /// rebinds the grid and rebuilds the names and script so they show the defaulted schemas.
        /// </summary>
        private void InitIndexSchemaValue()
        {
            if (UIAGenDetailMidLvl.CurrentGen != null && UIAGenDetailMidLvl.CurrentGen.Indexes != null)
            {
                foreach (RecommendedIndex aIndex in UIAGenDetailMidLvl.CurrentGen.Indexes)
                {
                    if (string.IsNullOrEmpty(aIndex.Schema))
                    {
                        aIndex.Schema = aIndex.TableSchema;
                    }
                }
            }
           
            RefreshIndexes();
        }
  

        /// <summary>
        /// Reports whether the script editor holds a non-empty selection, using the editor's
        /// selected view.
        /// </summary>
        public bool HasTextSelected()
        {
            return !string.IsNullOrEmpty(this.sqlTextEditorCtrl1.syeSQLText.SelectedView.SelectedText);
        }

	

		/// <summary>
		/// The list is cleared first, so a failed connection check, where GetTablespaceList returns
		/// null, leaves the Filegroup drop-down empty rather than stale.
		/// </summary>
		private void InitTablespaceList()
		{
			repositoryItemComboBox_Tablespace.Items.Clear();
			List<string> aList = GetTablespaceList();
			if (aList != null && aList.Count > 0) 
			{
				repositoryItemComboBox_Tablespace.Items.AddRange(aList.ToArray());
			}
		}

	
		/// <summary>
		/// The order matters. The grid must be bound before the script is built, because
		/// UpdateIndexScript reads rows from the grid view, and names must be rebuilt before the
		/// script. UpdateIndexNames itself ends by calling UpdateIndexScript, so the script is
		/// built twice here.
		/// </summary>
		private void RefreshIndexes()
		{
			this.gridIndex.DataSource = UIAGenDetailMidLvl.CurrentGen.Indexes;
			this.gridIndex.RefreshDataSource();
			UpdateIndexNames();//Need to update the generated index name by current naming convention before update the script text
			UpdateDockName();
			UpdateIndexScript();
            
        
		}

		/// <summary>
		/// Walks row handles 0 to DataRowCount-1 of the grid view, so the script follows the grid's
		/// sorted order (table name, then index type) and not the list order. Offsets are computed
		/// first by the same walk, so each highlight lines up with the text written here.
		/// </summary>
		private void UpdateIndexScript()
		{
			UpdateIndexOffsetLength();
			StringBuilder aStringBuilder = new StringBuilder();

			//Append the indexes in FUserDefineIndexName when generating the script with new index name
			aStringBuilder.Append(C_ScriptIntroduction);	//Append the introduction string before the script generation

			for (int i = 0; i < this.gridViewIndex.DataRowCount; i++)
			{
                RecommendedIndex aIndex = this.gridViewIndex.GetRow(i) as RecommendedIndex;
				if (aIndex != null)
				{
					string aUserDefineName;

					// A generated name replaces the index name in its script; otherwise the
					// index's stored script is used as it is.
					if (FUserDefineIndexName.TryGetValue(aIndex.ID, out aUserDefineName) == true)
					{
						aStringBuilder.Append(aIndex.ConstructIndexScriptWithOtherIndexName(aUserDefineName));
					}
					else
					{
                        aStringBuilder.Append(aIndex.IndexScript);
					}
				}
			}
			sqlTextEditorCtrl1.SQLText = aStringBuilder.ToString();
		}	//end of UpdateIndexScript

	
		/// <summary>
		/// Builds the same text as UpdateIndexScript but walks aGen.Indexes in list order,
		/// independent of the grid. It returns an empty string, with no introduction, when the Gen
		/// is null or has no indexes. It answers UIToUI.GetIndexScriptText for other windows.
		/// </summary>
		private string GetAllIndexScript(Gen aGen)
		{
			string aUserDefineName;
			StringBuilder aStringBuilder = new StringBuilder();

			if (aGen != null && aGen.Indexes != null && aGen.Indexes.Count > 0)
			{
				aStringBuilder.Append(C_ScriptIntroduction);	//Append the introduction string before the script generation

				foreach (RecommendedIndex aIndex in aGen.Indexes)
				{
					if (aIndex != null)
					{
						if (FUserDefineIndexName.TryGetValue(aIndex.ID, out aUserDefineName) == true)
						{
							aStringBuilder.Append(aIndex.ConstructIndexScriptWithOtherIndexName(aUserDefineName));
						}
						else
						{
							aStringBuilder.Append(aIndex.IndexScript);
						}
					}
				}//foreach
			}
			return aStringBuilder.ToString();
		}
		/// <summary>
		/// Stores each row's Offset and Length in the editor text, with line-break characters left
		/// out of both as UIAUtil.CountLinebreak counts them. For example, a 70-character
		/// introduction with 3 breaks puts the first index at 67. A 100-character script with 2
		/// breaks gives Length 98, so the next index starts at 165.
		/// </summary>
		private void UpdateIndexOffsetLength()
		{
			for (int i = 0; i < this.gridViewIndex.DataRowCount; i++)
			{
                RecommendedIndex aIndex = this.gridViewIndex.GetRow(i) as RecommendedIndex;
				if (aIndex != null)
				{
                    
					if (i == 0)
					{
						aIndex.Offset = C_ScriptIntroduction.Length - UIAUtil.CountLinebreak(C_ScriptIntroduction);
					}
					else
					{
                        // Relies on the previous row having already been processed by this loop,
                        // so the offsets form a running sum in grid order.
                        RecommendedIndex aPrevIndex = this.gridViewIndex.GetRow(i - 1) as RecommendedIndex;
						aIndex.Offset = aPrevIndex.Offset + aPrevIndex.Length;
					}
					
					// The break count is taken from IndexScript in both branches and kept in
					// ExtraScriptLengthOfLinebreak on the index.
					int aLengthOfLinebreak = UIAUtil.CountLinebreak(aIndex.IndexScript);
					string aUserDefineName;
					if (FUserDefineIndexName.TryGetValue(aIndex.ID, out aUserDefineName) == true)
					{
						aIndex.Length = aIndex.ConstructIndexScriptWithOtherIndexName(aUserDefineName).Length - aLengthOfLinebreak;
					}
					else
					{
						aIndex.Length = aIndex.IndexScript.Length - aLengthOfLinebreak;
					}
					aIndex.ExtraScriptLengthOfLinebreak = aLengthOfLinebreak;

				}
			}//for (int i = 0; i < this.gridViewIndex.DataRowCount; i++)
		}//end of UpdateIndexOffsetLength

		/// <summary>
		/// The count is computed twice, once for the number and once for the plural choice. With 1
		/// index the caption is the singular form, and with 8 it is "8 Recommended Indexes".
		/// </summary>
		private void UpdateDockName()
		{
			if (UIAGenDetailMidLvl.CurrentGen != null) 
			{
				this.grpIndexList.Text = SQLWorkloadUtil.GetElementCount(UIAGenDetailMidLvl.CurrentGen.Indexes).ToString() + " " +
                SQLWorkloadString.SimplePluralToEnd(Z_RecommendedIndex, Z_Plural_es, SQLWorkloadUtil.GetElementCount(UIAGenDetailMidLvl.CurrentGen.Indexes));
			}
		}

		/// <summary>
		/// Has no body, so Set does nothing extra before swapping the Gen.
		/// </summary>
		public void Clear()
		{
		}

		/// <summary>
		/// Replaces the shared CurrentGen and reloads everything from it. Other users of the static
		/// CurrentGen see the change too.
		/// </summary>
		public void Set(Gen aGen)
		{
			Clear();
			UIAGenDetailMidLvl.CurrentGen = aGen;
			LoadContent();
		} 

		/// <summary>
		/// Save the layout of the grid control, the containter, and the dock panel
		/// </summary>
		public void SaveLayout()
		{
			// Saves the grid, the bar manager and the splitter under the three layout file names.
			SaveLoadLayout.SaveGridView(gridViewIndex, Z_Layout_IndexGrid);
			SaveLoadLayout.SaveBarManager(barManager1, Z_Layout_BarManager);
			SaveLoadLayout.SaveSplitContainerControl(splitContainerControl1, Z_Layout_Split);
		}

		/// <summary>
		/// Load the layout from the xml stream
		/// </summary>
		public void LoadLayout()
		{
			//Load the grid layout
			SaveLoadLayout.LoadGridView(rcLayouts.ResourceManager, gridViewIndex, Z_Layout_IndexGrid);
			// The splitter goes through LoadSplitLayout, which may defer applying it until the
			// control has a usable width.
			SaveLoadLayout.LoadBarManager(rcLayouts.ResourceManager, barManager1, Z_Layout_BarManager);
			LoadSplitLayout();
		}

		//When change from one profile to another profile, delete the layout to restore to the default values
		internal static void ResetLayout()	//Need to call it before the class ucUIAGenIndexScriptMidUI is instantiated
		{
			//Delete the layout
			SaveLoadLayout.DeleteLayout(Z_Layout_IndexGrid);
			SaveLoadLayout.DeleteLayout(Z_Layout_BarManager);
			SaveLoadLayout.DeleteLayout(Z_Layout_Split);

			FIsSplitLayoutLoaded = false;
			FSplitContainerFromLayout = null;
		}


		/// <summary>
		/// Hidden container that holds the saved splitter position. It is loaded once and shared by
		/// all instances until it is reset.
		/// </summary>
		private static SplitContainerControl FSplitContainerFromLayout;
		private static bool FIsSplitLayoutLoaded = false;	//to make sure that the split layout is loaded only when it is still the default
		/// <summary>
		/// Returns early once the layout has been applied, or when there is no current set. The
		/// saved position is applied only when the control is wider than that position, and the
		/// flag is set only when the positions match, so calls from OnLayout keep retrying. For
		/// example, with a saved 633, a floating width of 300 is skipped and the flag stays false;
		/// a later width of 898 moves the splitter to 633 and sets the flag.
		/// </summary>
		public void LoadSplitLayout()
		{
			if (FIsSplitLayoutLoaded || this.CurrentSet == null) return;

			if (FSplitContainerFromLayout == null)
			{
				FSplitContainerFromLayout = new SplitContainerControl();
				SaveLoadLayout.LoadSplitContainerControlLayout(rcLayouts.ResourceManager, FSplitContainerFromLayout, Z_Layout_Split);
			}

			//It's possible that the dock panel is floating and the size is unavailable at the first attempt to load the layout
			//Load the layout only of the container control has a positive width and the splitter of the container control is not the same as in the setting
			if (splitContainerControl1 != null) 
			{
				if (splitContainerControl1.Width > FSplitContainerFromLayout.SplitterPosition && 
					splitContainerControl1.SplitterPosition != FSplitContainerFromLayout.SplitterPosition) 
				{
					splitContainerControl1.SplitterPosition = FSplitContainerFromLayout.SplitterPosition;
				} 
				
				//Don't try to load the split container control layout anymore after the correct layout is loaded
				if (splitContainerControl1.SplitterPosition == FSplitContainerFromLayout.SplitterPosition)
				{
					FIsSplitLayoutLoaded = true;
				}
			}
		}//end of LoadSplitLayout

        /// <summary>
        /// Bounds changes after creation give LoadSplitLayout another chance once the control has a
        /// real size.
        /// </summary>
        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
        {
            //control is layout and forced to resize after it is instantiated, need to load the layout as well
            base.OnLayout(e);
            if (e.AffectedProperty == "Bounds")
            {
                LoadSplitLayout();
            }
        }


        /// <summary>
        /// This method is called by the IMEM
        /// </summary>
        /// <param name="aAction">read from eUIACommand and get the result returned from the database access layer in the Model</param>
        /// <param name="aObject">object that passed from the database access layer in the Model</param>
        public override Object ExecuteInUIFromUserControl(Object aAction, Object aObject)
        {
            Object aReturnObject = null;
            Set aSet = aObject as Set;
 
            #region CommandReturn commands
            if (aAction is CommandReturn)
            {
                CommandReturn aCommandReturn = (CommandReturn)aAction;
			    UIACommand aCommand = aCommandReturn.Command;
                switch (aCommand)
			    {
				    case UIACommand.LoadGenSummary:
					    ReturnLoadGenSummary(aCommandReturn, aSet);
					    break;
			    }
            #endregion CommandReturn commands
            }
            #region UIToUI commands
            else if (aAction is UIToUI)
            {
			    //These commands come from FIReferenceUI windows.
			    UIToUI aUIReferenceCtrlCmd = (UIToUI)aAction;
			    switch (aUIReferenceCtrlCmd)
			    {
				    case UIToUI.GetIndexScriptText:
					    Gen aGen = aObject as Gen;
					    aReturnObject = GetAllIndexScript(aGen);
					    break;
			    }
            #endregion UIToUI commands
            }

			return aReturnObject;
		}

		/// <summary>
		/// Content results are appended only when the set is still current and carries indexes, and
		/// the list is created on the first chunk so that repeated Content returns accumulate.
		/// Error, Cancelled and Done all end the load: they clear the concurrency mark and then run
		/// the initialization that LoadContent could not finish without data.
		/// </summary>
		private void ReturnLoadGenSummary(CommandReturn aCommandReturn, Set aSet)
		{
			switch (aCommandReturn.Type)
			{
				case ReturnType.Content:
					if (IsCurrent(aSet) && TCommon.HasElement(aSet.Gens) && TCommon.HasElement(aSet.Gens[0].Indexes))
					{
						// Creates the list only if none exists, so indexes already present are
						// kept and new ones are added to them.
						UIAGenDetailMidLvl.CurrentGen.Indexes = UIAGenDetailMidLvl.CurrentGen.Indexes ?? new RecommendedIndexes();
						UIAGenDetailMidLvl.CurrentGen.Indexes.AddRange(aSet.Gens[0].Indexes);										
					}
					this.gridIndex.DataSource = UIAGenDetailMidLvl.CurrentGen.Indexes;
					RefreshIndexes();
					break;
				case ReturnType.Error:
				case ReturnType.Cancelled:
				case ReturnType.Done:
					//We only allow one concurrent load of these stats, so don't check IsCurrent here, we want them all to see we are done.
					ConcurrentRemove(aSet.ID, Processing.LoadGenSummary);
					InitIndexSchemaValue();
					LoadUserData();
					RefreshUserData();
					Endisable();
					break;
			}

		}

		/// <summary>
		/// Each naming input rebuilds the real names, which also rebuilds the script, and then the
		/// example label.
		/// </summary>
		private void edtSuffix_TextChanged(object sender, EventArgs e)
		{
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

		//Update FUserDefineIndexName and the list of index script
		private void UpdateIndexNames()
		{
			string aPrefix = string.Empty;
			string aSuffix = string.Empty;	//the index name should be padded by '_' first, and then add the suffix
			string aIndexName = string.Empty;

			FUserDefineIndexName.Clear();
			const string aSeparater = "_";

			//Construct the index name
			if (UIAGenDetailMidLvl.CurrentGen != null && UIAGenDetailMidLvl.CurrentGen.Indexes != null && cmbIndexName.SelectedIndex > -1)	//select "Table_Column" by default
			{
				if (!string.IsNullOrEmpty(edtSuffix.Text)) { aSuffix = edtSuffix.Text; }
				if (!string.IsNullOrEmpty(edtPrefix.Text)) { aPrefix = edtPrefix.Text; }

				// Digit width is floor(log10(count + 1)) + 1. A count of 8 gives 1 digit, 9 gives
				// 2, and 99 gives 3.
				int aCheckMaximumIndexLength = (int)Math.Floor(Math.Log10(UIAGenDetailMidLvl.CurrentGen.Indexes.Count + 1)) + 1;	
                //this 1 is for avoiding that count = 100, then log10(100) +1 = 3. Counts 100 only (3 digits) but not 99 (either 2 or 3 digits required)

				int aMaxAssignNameLength = 30 - (aPrefix.Length + aSuffix.Length) - aSeparater.Length - aCheckMaximumIndexLength;

				for (int i = 0; (i < UIAGenDetailMidLvl.CurrentGen.Indexes.Count); i++)
				{
					RecommendedIndex aIndex = UIAGenDetailMidLvl.CurrentGen.Indexes[i];
					
					//Concatenate the columns with '_'
					StringBuilder aStringBuilder = new StringBuilder();
					// Item 0 is table-first and item 1 adds the index schema before the table. Any
					// other index adds nothing.
					switch (cmbIndexName.SelectedIndex)
					{
						case 0:	//table_columns
							break;
						case 1:	//schema_table_columns
							aStringBuilder.Append(aIndex.Schema + aSeparater);
							break;
						default:
							break;
					}
					//the above step is repeated here due to the different orders of name composition for different naming convention
					aStringBuilder.Append(aIndex.TableName);

					foreach (TIndexColumn aColumn in aIndex.Columns)
					{
						aStringBuilder.Append(aSeparater + aColumn.Name);
					}

					aIndexName = aStringBuilder.ToString();
					// Falls back to "IDX" only when the table name and all column names are empty.
					if (string.IsNullOrEmpty(aIndexName)) aIndexName = "IDX";
					
					//Enforce the maximum index name length of 30 characters
					if (aMaxAssignNameLength >= 0 && aMaxAssignNameLength < aIndexName.Length)
					{
						aIndexName = aIndexName.Remove(aMaxAssignNameLength);
					}

					//always pad '_' at the end of the aIndexName to separate these words
					aIndexName = aPrefix + aIndexName + aSeparater + (i + 1).ToString().PadLeft(aCheckMaximumIndexLength, '0') + aSuffix;

					// Index IDs must be unique within the Gen, because Dictionary.Add throws on a
					// repeated key.
					FUserDefineIndexName.Add(aIndex.ID, aIndexName);
				}//for

				this.gridIndex.RefreshDataSource();
			}
			//Update the generated index script
			UpdateIndexScript();

		}//end of UpdateIndexNames

		/// <summary>
		/// The example joins the raw prefix and suffix to the fixed sample, with no number and no
		/// truncation, so it can differ from the real names.
		/// </summary>
		private void ConstructSampleIndexNameString()
		{
			if (cmbIndexName.SelectedIndex > -1 && cmbIndexName.SelectedIndex < IndexSample.Length) 
			{
				lblExampleContent.Text = edtPrefix.Text + IndexSample[cmbIndexName.SelectedIndex] + edtSuffix.Text;
			}
		}

		/// <summary>
		/// The old highlight is always cleared. A new one is drawn only for a data row whose Length
		/// from UpdateIndexOffsetLength is positive, and the caret moves to the start of that
		/// index's script.
		/// </summary>
		private void gridViewIndex_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			this.sqlTextEditorCtrl1.ClearHighlightIndicator();
			//Must check for rowhandles < 0 because the grid has to set all focused rows to -2147483648 during grouping operations
			if (e.FocusedRowHandle >= 0)
			{
				RecommendedIndex aIndex = this.gridViewIndex.GetRow(e.FocusedRowHandle) as RecommendedIndex;
				if (aIndex != null && aIndex.Length > 0)
				{
					this.sqlTextEditorCtrl1.AddHighlightIndicator(aIndex.Offset, aIndex.Length, Color.LightBlue);
					if (this.sqlTextEditorCtrl1.syeSQLText.Caret.Offset < aIndex.Offset)
					{
						this.sqlTextEditorCtrl1.syeSQLText.Caret.Offset = aIndex.Offset;
					}
					else
					{
						this.sqlTextEditorCtrl1.syeSQLText.Caret.Offset = aIndex.Offset;
					}

				}
			}

		}//end of gridViewIndex_FocusedRowChanged

		/// <summary>
		/// Copies the whole editor text, including the introduction, and not just the selection.
		/// </summary>
		public void CopyScript()
		{
			Clipboard.SetText(sqlTextEditorCtrl1.syeSQLText.Text);
		}

		/// <summary>
		/// Prints through the editor's own PrintDocument, so the output matches the editor's print
		/// settings.
		/// </summary>
		public void PrintScript()
		{
            using (PrintDialog aPrintDialog = new PrintDialog())
            {
                aPrintDialog.UseEXDialog = true;
                aPrintDialog.Document = sqlTextEditorCtrl1.syeSQLText.PrintSettings.PrintDocument;
                if (aPrintDialog.ShowDialog() == DialogResult.OK)
                {
                    aPrintDialog.Document.Print();
                }
            }
		}

        /// <summary>
        /// The schema list is filled only when a connection string is returned. On OK the chosen
        /// schema is written to each selected index row, and any generated name has the old schema
        /// text replaced by the new one; for example, "dbo_EMP_ID_1" becomes "hr_EMP_ID_1". The
        /// script is then rebuilt and the edits are saved.
        /// </summary>
        private void btnSchema_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (frmModifyIndexSchema aForm = new frmModifyIndexSchema())
            {
                string connectString = (string)BaseExecuteUIToUI(UIToUI.GetCurrentSetConnection, UIAControl.MainMid, null);
                if (!string.IsNullOrEmpty(connectString))
                {
                    CriteriaUtil.RefillCombo<string>(aForm.cmbSchema, this.GetSchemaFromDB(connectString, this.CurrentSet.Database, true), false);
                }

                if (aForm.ShowDialog() == DialogResult.OK)
                {
                    int[] selectedRows = this.gridViewIndex.GetSelectedRows();
                    foreach (int i in selectedRows)
                    {
                        // A selected group row has no index.
                        if (!(this.gridViewIndex.GetRow(i) is RecommendedIndex))
                            continue;
                        // Group rows are skipped above, because multi-selection can include them.
                        string originalSchema = ((RecommendedIndex)this.gridViewIndex.GetRow(i)).Schema;
                        string updatedSchema = aForm.cmbSchema.Text;
                        ((RecommendedIndex)this.gridViewIndex.GetRow(i)).Schema = aForm.cmbSchema.Text;
                        string indexScriptname = String.Empty;
                        if (FUserDefineIndexName.TryGetValue(((RecommendedIndex)this.gridViewIndex.GetRow(i)).ID, out indexScriptname))
                        {
                            FUserDefineIndexName.Remove(((RecommendedIndex)this.gridViewIndex.GetRow(i)).ID);
                            indexScriptname = indexScriptname.Replace(originalSchema, updatedSchema);
                            FUserDefineIndexName.Add(((RecommendedIndex)this.gridViewIndex.GetRow(i)).ID, indexScriptname);
                        }

                    }
                    this.gridViewIndex.RefreshData();
                    UpdateIndexScript();
                    SaveUserData();
                }
            }
        }

		/// <summary>
		/// On OK every selected index row takes the chosen filegroup, with "&lt;Default&gt;" stored
		/// as an empty string. The grid and editor are refreshed, and the script is rebuilt and
		/// saved.
		/// </summary>
		private void btnTablespace_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (frmModifyIndexTablespace aForm = new frmModifyIndexTablespace(GetTablespaceList()))
			{
				if (aForm.ShowDialog() == DialogResult.OK)
				{
					int[] selectedRows = this.gridViewIndex.GetSelectedRows();
					foreach (int i in selectedRows)
					{
						RecommendedIndex aIndex = this.gridViewIndex.GetRow(i) as RecommendedIndex;
						if (aIndex != null)
						{
							aIndex.FileGroup = aForm.comboBoxEdit1.Text.Equals("<Default>") ? string.Empty : aForm.comboBoxEdit1.Text;
						}
					}
					this.gridViewIndex.RefreshData();
					this.gridViewIndex.RefreshEditor(true);
					UpdateIndexScript();	//update this if the Filegroup change is going to be included in the index script
					SaveUserData();
				}
			}
		}

		/// <summary>
		/// Cleared first, so an empty connection string leaves the Index Schema drop-down empty.
		/// </summary>
		private void InitSchemaList()
		{
			repositoryItemComboBox_Schema.Items.Clear();
			string aConnectString = (string)BaseExecuteUIToUI(UIToUI.GetCurrentSetConnection, UIAControl.MainMid, null);
			if (!string.IsNullOrEmpty(aConnectString)) 
			{
                UIAPageMidLvl.RefillCombo<string>(repositoryItemComboBox_Schema, GetSchemaFromDB(aConnectString, CurrentSet.Database, true), false, false);
			}
		}

		private void repositoryItemComboBox_Schema_Popup(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Returns "&lt;Default&gt;" followed by the file groups from a synchronous controller call
		/// on a copy of the current set, or null when CheckConnection fails. The "&lt;Default&gt;"
		/// text must match the checks in both filegroup handlers.
		/// </summary>
		private List<string> GetTablespaceList()
		{
			string aConnectString = CurrentSet.ConnectionProfile;
			if (CheckConnection(aConnectString) == true) 
			{
				Set aSet = CurrentSet.IDCopy();
				aSet.ConnectionProfile = aConnectString;
				aSet.Database = CurrentSet.Database;
                List<string> listOfFileGroups = this.ExecuteInController.Invoke(UIACommand.GetFileGroupList, aSet) as List<string>;
				List<string> listOfAvailableTablespaces = new List<string>();
                listOfAvailableTablespaces.Add("<Default>");
                listOfAvailableTablespaces.AddRange(listOfFileGroups);
                return listOfAvailableTablespaces;
            }
			return null;
		}

		//BEGIN of Persistant region

		private void RefreshUserData()
		{
            if (UIAGenDetailMidLvl.CurrentGen != null && UIAGenDetailMidLvl.CurrentGen.Indexes != null && UIAGenDetailMidLvl.CurrentGen.Indexes.Count > 0 &&
              UIAGenDetailMidLvl.CurrentGen.ScriptUserData != null)
            {
                for(int i = 0; i < UIAGenDetailMidLvl.CurrentGen.Indexes.Count; i++)
                {
                    RecommendedIndex aIndex = UIAGenDetailMidLvl.CurrentGen.Indexes[i];
                    RecommendedIndex aUserDefinedIndex = UIAGenDetailMidLvl.CurrentGen.ScriptUserData.GetIndexCustomValue(aIndex.ID);
                    if (aUserDefinedIndex != null)
                    {
                        aIndex.FileGroup = aUserDefinedIndex.FileGroup;
                    }

                }
				this.gridIndex.RefreshDataSource();
                UpdateIndexScript();
            }
		}

		/// <summary>
		/// Sends the controller a copy of the set holding a copy of the Gen whose ScriptUserData
		/// records every current index. It runs after each filegroup or schema change.
		/// </summary>
		private void SaveUserData()
		{
			Set aSet = CurrentSet.IDCopy();
			aSet.Gens = new Gens();
			Gen aGen = UIAGenDetailMidLvl.CurrentGen.IDCopy();

			aSet.Gens.Add(aGen);
			aGen.ScriptUserData = new ScriptUserData();

            
            foreach (RecommendedIndex aIndex in UIAGenDetailMidLvl.CurrentGen.Indexes)
			{
				aGen.ScriptUserData.AddIndexCustomValue(aIndex);
			}         

			ExecuteInController(UIACommand.SaveGenUserData, aSet);
		}

		/// <summary>
		/// Synchronous. Among the returned sets, the last one whose first Gen carries
		/// ScriptUserData wins. When none does, the Gen keeps its existing user data.
		/// </summary>
		private void LoadUserData()
		{
			Set aSet = CurrentSet.IDCopy();
			aSet.Gens = new Gens();
			Gen aGen = UIAGenDetailMidLvl.CurrentGen.IDCopy();
			aSet.Gens.Add(aGen);
			List<Set> aSetsIn = ExecuteInController(UIACommand.LoadGenUserData, aSet) as List<Set>;

			ScriptUserData aScriptUserData = null;
			foreach (Set aSetIn in aSetsIn)
			{
				if (TCommon.HasElement(aSetIn.Gens) && aSetIn.Gens[0].ScriptUserData != null)
				{
					aScriptUserData = aSetIn.Gens[0].ScriptUserData;
				}
			}
			if (aScriptUserData != null)
			{
				UIAGenDetailMidLvl.CurrentGen.ScriptUserData = aScriptUserData;
			}
		}

		//Users' change is saved to the database
		private void repositoryItemComboBox_Schema_EditValueChanged(object sender, EventArgs e)
		{
			SaveUserData();
		}

		/// <summary>
		/// A null new value is ignored. Otherwise the new schema goes to every selected row and not
		/// only the edited cell, and any generated name has every occurrence of the old schema text
		/// replaced.
		/// </summary>
		private void repositoryItemComboBox_Schema_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
            if (e.NewValue == null)
            {
                return;
            }
            
            int[] selectedRows = this.gridViewIndex.GetSelectedRows();
            foreach (int i in selectedRows)
            {
                RecommendedIndex aRowIndex = (RecommendedIndex)this.gridViewIndex.GetRow(i);
                aRowIndex.Schema = (string)e.NewValue;
                String userDefienIndexName = string.Empty;
                if (FUserDefineIndexName.TryGetValue(aRowIndex.ID, out userDefienIndexName))
                {
                    FUserDefineIndexName.Remove(aRowIndex.ID);
                    userDefienIndexName = userDefienIndexName.Replace((string)e.OldValue, (string)e.NewValue);
                    FUserDefineIndexName.Add(aRowIndex.ID, userDefienIndexName);
                }
            }
			this.gridViewIndex.RefreshData();
			UpdateIndexScript();	//update this only if the Index Schema is an index identifying section in the index script
			
		}

        /// <summary>
        /// Applies the chosen filegroup to every selected row, with "&lt;Default&gt;" stored as an
        /// empty string, then rebuilds the script. The save is left to EditValueChanged.
        /// </summary>
        private void repositoryItemComboBox_Tablespace_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
			int[] selectedRows = this.gridViewIndex.GetSelectedRows();
			foreach (int i in selectedRows)
			{

                if(((string)e.NewValue).Equals("<Default>"))
                {
                    ((RecommendedIndex)this.gridViewIndex.GetRow(i)).FileGroup = string.Empty;
                }
                else
                {
				    ((RecommendedIndex)this.gridViewIndex.GetRow(i)).FileGroup = (string)e.NewValue;
                }
			}
			this.gridViewIndex.RefreshData();
			UpdateIndexScript();
        }

		/// <summary>
		/// Saves once the new filegroup is committed, after EditValueChanging has updated the rows.
		/// </summary>
		private void repositoryItemComboBox_Tablespace_EditValueChanged(object sender, EventArgs e)
		{
			SaveUserData();
		}

		//End of Persistant region

		private void gridViewIndex_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			// Opens the shared index-list popup at the mouse position.
			TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumIndexList, Control.MousePosition, false, false);
		}

		//Collapse the groups of index lists
		private void btnCollapse_ItemClick(object sender, ItemClickEventArgs e)
		{
			gridViewIndex.CollapseAllGroups();
		}

		//Expand the groups of index lists
		private void btnExpand_ItemClick(object sender, ItemClickEventArgs e)
		{
			gridViewIndex.ExpandAllGroups();
		}

		//When a process ends in controller-->database access layer, restore the UI to editable state
		public override void Endisable()
		{
			RefreshProgressBar(CurrentSet);
		}

		//For customizing the text displayed in the cell
		private void gridViewIndex_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.RowHandle >= 0)
			{
				if (e.Column == this.grdColIndexName && FUserDefineIndexName != null && FUserDefineIndexName.Count > 0)
				{
					RecommendedIndex aIndex = (RecommendedIndex)this.gridViewIndex.GetRow(e.RowHandle);
					if (aIndex != null && FUserDefineIndexName.ContainsKey(aIndex.ID))
					{
						e.DisplayText = FUserDefineIndexName[aIndex.ID].ToString();
					}
				}
			}
		}

        /// <summary>
        /// Static font and set-changing subscriptions are removed before disposal, so no handler
        /// can run on a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            CustomFontUtil.Unsubscribe(this.gridViewIndex);
            UIAMidLvl.OnSetChanging -= new CurrentSetChangeEventHandler(ucUIAGenIndexScriptMidUI_OnSetChanging);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucUIAGenIndexScriptMidUI));
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.grpIndexList = new DevExpress.XtraEditors.GroupControl();
			this.gridIndex = new ZenmeMex.Common.DevExpressGridControl();
			this.gridViewIndex = new ZenmeMex.Common.DevExpressGridView();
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
            this.sqlTextEditorCtrl1 = new ZenmeMex.Common.SQLTextEditorCtrl();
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
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.grpIndexList);
            this.splitContainerControl1.Panel1.Controls.Add(this.grpIndexNamingConvention);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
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
            this.labelControl2.Text = "Note: Only \'A-Z\', \'a-z\', \'0-9\' and \'_\' will be contained in the converted names.";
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
            this.sqlTextEditorCtrl1.WordWap = ActiproSoftware.SyntaxEditor.WordWrapType.ByCharacter;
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
            this.btnTablespace.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.btnTablespace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTablespace_ItemClick);
            // 
            // btnSchema
            // 
            this.btnSchema.Caption = "Modify Schema";
            this.btnSchema.Hint = "Modify the schema for selected index(es)";
            this.btnSchema.Id = 4;
            this.btnSchema.ImageIndex = 1;
            this.btnSchema.Name = "btnSchema";
            this.btnSchema.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.btnSchema.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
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
