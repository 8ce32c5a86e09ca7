/*
 * Shows the summary of one analyzed impact and leads from it to detail pages through breadcrumb
 * navigation. When NeedLoad is set, LoadPageContent clears the child controls, then LoadContent
 * fills the summary info, the statistics and timeslot charts, the database-difference summary and
 * the pre-script from CurrentSet and CurrentImpact, and Endisable sets panel visibility, the
 * selected tab and the plan-or-projected texts. Loaded SQLs go to the grid control, and loaded
 * indexes are appended to CurrentImpact through ReturnLoadImpactIndexSQL. Focus changes in the
 * index list and the SQL grid cross-highlight each other through ChosenIndex and ChosenbSQL, and
 * the timeslot chart's selection filters the grid rows. The saved splitter position lives in
 * static fields shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	/// <summary>
	/// Summary page for one impact: workload statistics and a timeslot chart in one tool window,
	/// the affected-SQL grid in another, and a tabbed panel whose tab follows the set's analyze
	/// type.
	/// </summary>
	public class ucAIMImpactDetailsSummary : AIMImpactDetailMidLvl
	{
		/// <summary>
		/// False shows plan statistics; true shows projected actual statistics. Clear() resets it
		/// to false.
		/// </summary>
		private bool FShowProjected;

		/// <summary>
		/// Last SQL focused in the grid. It is set only from a grid focus change and set to null
		/// when an index is chosen in the index list.
		/// </summary>
		private WorkloadSQL ChosenbSQL;

		/// <summary>
		/// Recommendation behind the last index focused in the index list. It is used again to
		/// re-highlight SQLs whenever the index control raises a cross-highlight without grid
		/// focus.
		/// </summary>
		private RecommendedIndex ChosenIndex;

		/// <summary>
		/// Static, so every instance shares one splitter-layout state. It is reset on a set change
		/// and by ResetLayout.
		/// </summary>
		private static bool FIsSplitLayoutLoaded;

		/// <summary>
		/// Detached control that only carries the saved splitter position. It is created and filled
		/// on first need by LoadSplitContainerLayout and then reused by every instance until a set
		/// change or ResetLayout sets it to null.
		/// </summary>
		private static SplitContainerControl FSplitContainerFromLayout;

		/// <summary>
		/// Designer container for the components created with it; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ucVirtualIndex ucVirtualIndex1;

		private DockManager dockManager1;

		/// <summary>
		/// Tool window around the tabbed panel; its title is set from the set's analyze type.
		/// </summary>
		private ToolWindow tlwNewIndexes;

		private ToolWindow tlwProjectedWorkload;

		private SplitContainerControl splitContainerControl1;

		private ucAIMImpactDetailListOfSQLMidUI ucAIMImpactDetailListOfSQLMidUI1;

		private PanelControl panSummaryButtonGroup;

		private PanelControl panSummaryChart;

		private ucStatChart ucStatChart1;

		private XtraTabControl xtraTabControl1;

		private XtraTabPage tabIndex;

		private XtraTabPage tabDBDiff;

		private XtraTabPage tabParam;

		/// <summary>
		/// Timeslot chart in the splitter's second panel; its selection decides which grid rows
		/// CustomRowFilter shows.
		/// </summary>
		private ucWorkloadChartTimeslotProjection ucCriteriaTimeChangeChart1;

		private ucDBDifferenceSummary ucDBDifferenceSummary1;

		private PanelControl panelControl1;

		private DevExpressHyperLinkEdit hypDBDiff;

		private ucParameterChangesViewer ucParameterChangesViewer1;

		private ucImpactSummaryInfo ucImpactSummaryInfo1;

		private ToolTipController toolTipController1;

		private ToolWindow toolWindow1;

		private PanelControl panelControl2;

		private SimpleLine simpleLine2;

		private PanelControl panelControl5;

		private SimpleLine simpleLine1;

		private PanelControl panelControl6;

		private PanelControl panelControl3;

		/// <summary>
		/// Borderless combo with one item, used only as a popup menu under hypPlanOrActual to
		/// switch between plan and projected statistics.
		/// </summary>
		private ComboBoxEdit cmbPlanOrActual;

		/// <summary>
		/// Link whose text names the statistics mode now shown; clicking it opens the combo's
		/// popup.
		/// </summary>
		private DevExpressHyperLinkEdit hypPlanOrActual;

		private XtraTabPage tabCustom;

		private ucScriptPanel ucScriptPanelPre;

		private DevExpressHyperLinkEdit hypReport;

		private DevExpressHyperLinkEdit hypAnalyzeAgain;

		private DevExpressHyperLinkEdit hypGoLog;

		private BasePanel basePanel2;

		private BasePanel basePanel1;

		private ToolWindowContainer toolWindowContainer2;

		private ToolWindowContainer toolWindowContainer1;

		private ToolWindowContainer toolWindowContainer3;

		private BaseTableLayoutPanel tlpProjectedWorkloadStatistics;

		private VSFlowLayoutPanel vsFlowLayoutPanel1;

		private VSFlowLayoutPanel vsFlowLayoutPanel2;

		private LabelControl labelControl1;

		private LabelControl lbEmptyForLayout;

		private PanelControl panelControl4;

		private AutoHideContainer autoHideContainer1;

		private AutoHideTabStripPanel autoHideTabStripPanel1;

		private AutoHideContainer autoHideContainer2;

		private AutoHideTabStripPanel autoHideTabStripPanel2;

		private AutoHideContainer autoHideContainer3;

		private AutoHideTabStripPanel autoHideTabStripPanel3;

		private AutoHideContainer autoHideContainer4;

		private AutoHideTabStripPanel autoHideTabStripPanel4;

		private AutoHideContainer autoHideContainer5;

		private AutoHideTabStripPanel autoHideTabStripPanel5;

		private AutoHideContainer autoHideContainer6;

		private AutoHideTabStripPanel autoHideTabStripPanel6;

		private AutoHideContainer autoHideContainer7;

		private AutoHideTabStripPanel autoHideTabStripPanel7;

		private AutoHideContainer autoHideContainer8;

		private AutoHideTabStripPanel autoHideTabStripPanel8;

		public ucAIMImpactDetailsSummary()
		{
			// The designer layout is built first, so every child control exists before the wiring
			// below uses it.
			InitializeComponent();
			// The wiring is skipped in the designer, where there is no set, impact or event source
			// to attach to.
			if (!base.DesignMode)
			{
				InitTimeslottedChart();
				// The index list is shown as a read-only simple list with cross-highlighting on,
				// so focusing an index raises OnCrossHighlight.
				ucVirtualIndex1.DisplayMode = TIndexControlDisplayMode.SimpleList;
				ucVirtualIndex1.EditorReadOnly = true;
				ucVirtualIndex1.SingleSourceMode = true;
				ucVirtualIndex1.EnableCrossHighlight = true;
				ucVirtualIndex1.OnClickIndexName += ucVirtualIndex1_OnClickIndexName;
				// Both directions of cross-highlighting are wired here: index focus highlights
				// SQLs and grid focus highlights indexes.
				ucVirtualIndex1.OnCrossHighlight += ucVirtualIndex1_OnFocusRowChanged;
				ucAIMImpactDetailListOfSQLMidUI1.OnCrossHighlight += ucAIMImpactDetailListOfSQLMidUI1_OnGridViewFocusRowChanged;
				ucAIMImpactDetailListOfSQLMidUI1.ViewMode = ImpactedSQLGridViewMode.Summary;
				// Subscribes to set changes so the splitter position is saved before another set
				// is shown.
				AIMMidLvl.OnSetChanging += ucAIMImpactDetailsSummary_OnSetChanging;
			}
		}

		/// <summary>
		/// When leaving a set, save the current splitter position and drop the cached layout, so
		/// the next set reads the saved position again.
		/// </summary>
		private void ucAIMImpactDetailsSummary_OnSetChanging(object sender, CurrentSetChangeEventArgs e)
		{
			// Nothing is saved when no set was shown before, such as on the first set selection.
			if (e.OldSet != null)
			{
				FIsSplitLayoutLoaded = false;
				FSplitContainerFromLayout = null;
				// The file name must match the one read by LoadSplitContainerLayout and deleted by
				// ResetLayout.
				SaveLoadLayout.SaveSplitContainerControl(splitContainerControl1, "AIMSummaryChartSplitContainer.xml");
			}
		}

		private void ucAIMImpactDetailsSummary_Load(object sender, EventArgs e)
		{
			_ = base.DesignMode;
		}

		/// <summary>
		/// Cross-highlights the indexes used by the SQL just focused in the grid.
		/// </summary>
		private void ucAIMImpactDetailListOfSQLMidUI1_OnGridViewFocusRowChanged(object sender, EventArgs e)
		{
			// Only reacts when the SQL grid has focus, so a highlight pushed from the index list
			// does not trigger a highlight back.
			if (ucAIMImpactDetailListOfSQLMidUI1.ChosenSQL != null && ucAIMImpactDetailListOfSQLMidUI1.IsGridFocus())
			{
				// ChosenIndex and ChosenbSQL are kept mutually exclusive. GetMainListForBreadCrumb
				// relies on ChosenIndex to pick its sibling list.
				ChosenIndex = null;
				ChosenbSQL = ucAIMImpactDetailListOfSQLMidUI1.ChosenSQL;
				// When the SQL has no index IDs, CrossHighlight is not called and the previous
				// highlight stays.
				List<string> indexIDs = ucAIMImpactDetailListOfSQLMidUI1.ChosenSQL.IndexIDs;
				if (indexIDs != null && CurrentImpact != null && CurrentImpact.Indexes != null && TCommon.HasElement((ICollection)CurrentImpact.Indexes))
				{
					// Collects IndexObject IDs. If no ID matches, an empty list is passed, which
					// still calls CrossHighlight.
					List<string> list = new List<string>();
					foreach (string item in indexIDs)
					{
						// The search key is a RecommendedIndex built from the ID alone, so the
						// match depends on how RecommendedIndex compares.
						int indexPos = ((IListDictionary<RecommendedIndex>)(object)CurrentImpact.Indexes).IndexOf(new RecommendedIndex(item));
						// Index IDs that are not in the current impact are skipped.
						if (indexPos < 0)
						{
							continue;
						}
						RecommendedIndex recommendedIndex = ((IListDictionary<RecommendedIndex>)(object)CurrentImpact.Indexes)[indexPos];
						// The index control is keyed by the IndexObject ID, not by the
						// recommendation ID.
						list.Add(recommendedIndex.IndexObject.ID.ToString());
					}
					// For example, a SQL with index IDs A and B where only A is in the impact
					// highlights just the IndexObject of A.
					ucVirtualIndex1.CrossHighlight(list);
				}
			}
		}

		/// <summary>
		/// Finds the recommendation whose IndexObject equals the focused index and highlights the
		/// SQLs it serves.
		/// </summary>
		private void ucVirtualIndex1_OnFocusRowChanged()
		{
			// Returns the TIndexObject of the focused row, or null when no row is focused.
			TIndexObject iO = ucVirtualIndex1.GetFocusedIndexOjbect();
			// Grid focus is required here so that a highlight pushed from the SQL grid does not
			// change the chosen index.
			if (iO != null && ucVirtualIndex1.IsGridFocus())
			{
				// Compares IndexObjects with Equals; recommendations without an IndexObject are
				// skipped, and the first match wins.
				foreach (RecommendedIndex item in (IEnumerable<RecommendedIndex>)CurrentImpact.Indexes)
				{
					if (item.IndexObject != null && item.IndexObject.Equals((object)iO))
					{
						ChosenIndex = item;
						ChosenbSQL = null;
						break;
					}
				}
			}
			// Runs even when the grid lacks focus, re-highlighting with the last chosen index.
			if (ChosenIndex != null)
			{
				ucAIMImpactDetailListOfSQLMidUI1.CrossHighlightSQL(ChosenIndex);
			}
		}

		private void ucVirtualIndex1_OnClickIndexName(TIndexObject io)
		{
			// A click on an index name opens that index's detail page.
			NaviageToIndexDetail(io);
		}

		private void NaviageToIndexDetail(TIndexObject io)
		{
			// Record the focused row on the current breadcrumb before navigating, so going back
			// can restore it.
			UpdateFocusToCurrentBreadcrumb(ucVirtualIndex1.CurrentGridView);
			// The recommendation is found by comparing its IndexObject with the clicked one; the
			// first match is used.
			TIndexObject tIndexObject = io;
			RecommendedIndex recommendedIndex = null;
			foreach (RecommendedIndex item in (IEnumerable<RecommendedIndex>)CurrentImpact.Indexes)
			{
				// Equals is called on each recommendation's IndexObject in turn, stopping at the
				// first match.
				if (item.IndexObject.Equals((object)tIndexObject))
				{
					recommendedIndex = item;
					break;
				}
			}
			// All recommended indexes are offered as breadcrumb siblings of the opened index.
			BreadcrumbNavigate(recommendedIndex.Name, new BreadcrumbTag(AIMControl.ImpactDetailIndex, recommendedIndex, BreadCrumbItemSourceType.Index), ToSiblings((IEnumerable<RecommendedIndex>)CurrentImpact.Indexes), true);
		}

		/// <summary>
		/// Resets the view to plan statistics and empties the SQL grid, the index list, the
		/// timeslot chart and the database-difference summary. The summary info and the script
		/// panel keep their content until LoadContent fills them again.
		/// </summary>
		public void Clear()
		{
			FShowProjected = false;
			ucAIMImpactDetailListOfSQLMidUI1.Clear();
			ucVirtualIndex1.ClearAvailableIndex();
			ucCriteriaTimeChangeChart1.ClearChart();
			ucDBDifferenceSummary1.Clear();
		}

		/// <summary>
		/// Answers data requests from sibling controls. Unknown actions, a missing set or a missing
		/// current impact return null.
		/// </summary>
		public override object ExecuteInUIFromUserControl(object aAction, object aObject)
		{
			// Stays null for CommandReturn actions and for any UIToUI value without a case below.
			object result = null;
			// A null or non-Set object leaves set null, so the two detail requests return null.
			Set set = aObject as Set;
			if (aAction is CommandReturn)
			{
				// The command is read, but a CommandReturn still returns null.
				_ = ((CommandReturn)aAction).Command;
			}
			else if (aAction is UIToUI)
			{
				switch ((UIToUI)aAction)
				{
				// Detail requests are answered by building a filtered copy of the current impact.
				case UIToUI.LoadImpactIndexDetail:
					if (set != null)
					{
						result = HandleLoadImpactIndexDetail(set);
					}
					break;
				case UIToUI.LoadImpactSQLDetail:
					if (set != null)
					{
						result = HandleLoadImpactSQLDetail(set);
					}
					break;
				// List requests return the current impact's own collections, so callers see later
				// additions from ReturnLoadImpactIndexSQL.
				case UIToUI.LoadImpactIndexList:
					if (CurrentImpact != null)
					{
						result = CurrentImpact.Indexes;
						break;
					}
					result = null;
					break;
				case UIToUI.LoadImpactSQLList:
					if (CurrentImpact != null)
					{
						result = CurrentImpact.SQLs;
						break;
					}
					result = null;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Builds an ID-only copy of the impact that holds only the indexes used by the first
		/// requested SQL. Returns null if the request carries no SQL.
		/// </summary>
		private Impact HandleLoadImpactSQLDetail(Set aSet)
		{
			// The request must carry at least one impact with at least one SQL; otherwise null is
			// returned.
			if (aSet != null && aSet.Impacts != null && aSet.Impacts.Count > 0 && aSet.Impacts[0].SQLs != null && ((IListDictionary<WorkloadSQL>)(object)aSet.Impacts[0].SQLs).Count > 0)
			{
				// The copy starts from the requested impact, and only its Indexes are filled here.
				Impact impact = aSet.Impacts[0].IDCopy();
				// Only the first requested SQL is used, and it is looked up in CurrentImpact
				// rather than in the request.
				string iD = ((UniqueID)((IListDictionary<WorkloadSQL>)(object)aSet.Impacts[0].SQLs)[0]).ID;
				Impact currentImpact = CurrentImpact;
				// The SQL is found by ID in CurrentImpact.SQLs, so CurrentImpact must be set
				// before this request.
				WorkloadSQL workloadSQL = ((IListDictionary<WorkloadSQL>)(object)currentImpact.SQLs)[iD];
				// A fresh collection is set before the checks, so the copy has an empty, non-null
				// Indexes when the SQL uses no known index.
				impact.Indexes = new RecommendedIndexes();
				// For example, a SQL with index IDs X, Y, Z where only X and Z are in
				// CurrentImpact yields a copy holding X and Z.
				if (TCommon.HasElement((ICollection)currentImpact.Indexes) && workloadSQL.IndexIDs != null && currentImpact.Indexes != null)
				{
					foreach (string indexID in workloadSQL.IndexIDs)
					{
						// Index IDs that are not in the current impact are skipped.
						if (((IListDictionary<RecommendedIndex>)(object)currentImpact.Indexes).ContainsKey(indexID))
						{
							((IListDictionary<RecommendedIndex>)(object)impact.Indexes).Store(((IListDictionary<RecommendedIndex>)(object)currentImpact.Indexes)[indexID]);
						}
					}
				}
				return impact;
			}
			return null;
		}

		/// <summary>
		/// Builds an ID-only copy holding the requested index, the SQLs it serves and the other
		/// recommended indexes on the same table. Without a requested index the collections stay
		/// null.
		/// </summary>
		private Impact HandleLoadImpactIndexDetail(Set aSet)
		{
			// The first requested impact is copied before any check, so the request must hold at
			// least one impact.
			Impact impact = aSet.Impacts[0].IDCopy();
			// Without a requested index, or without indexes in CurrentImpact, the copy is returned
			// without building any collections.
			if (CurrentImpact.Indexes != null && aSet.Impacts != null && aSet.Impacts.Count > 0 && aSet.Impacts[0].Indexes != null && ((IListDictionary<RecommendedIndex>)(object)aSet.Impacts[0].Indexes).Count > 0)
			{
				// Only the first requested index is used, and it is looked up by ID in
				// CurrentImpact.Indexes.
				RecommendedIndex recommendedIndex = ((IListDictionary<RecommendedIndex>)(object)CurrentImpact.Indexes)[((UniqueID)((IListDictionary<RecommendedIndex>)(object)aSet.Impacts[0].Indexes)[0]).ID];
				Impact currentImpact = CurrentImpact;
				// The three collections are created once a requested index is present, even when
				// the lookup below finds nothing.
				impact.SQLs = new WorkloadSQLs();
				impact.Indexes = new RecommendedIndexes();
				impact.TableIndexes = new TableIndexes();
				// When the lookup gives null, the copy returns with all three collections empty.
				if (recommendedIndex != null)
				{
					((IListDictionary<RecommendedIndex>)(object)impact.Indexes).Add(recommendedIndex);
					// SQL IDs that are not in CurrentImpact.SQLs are skipped.
					if (recommendedIndex.SQLIDs != null && currentImpact.SQLs != null)
					{
						foreach (string sQLID in recommendedIndex.SQLIDs)
						{
							if (((IListDictionary<WorkloadSQL>)(object)currentImpact.SQLs).ContainsKey(sQLID))
							{
								((IListDictionary<WorkloadSQL>)(object)impact.SQLs).Store(((IListDictionary<WorkloadSQL>)(object)currentImpact.SQLs)[sQLID]);
							}
						}
					}
					// The copy's table list is labeled with the requested index's schema and
					// table.
					impact.TableIndexes.Schema = recommendedIndex.TableSchema;
					impact.TableIndexes.Table = recommendedIndex.TableName;
					// For example, with indexes I1 and I2 on table T and I3 on table U, a request
					// for I1 gives TableIndexes holding only I2.
					if (currentImpact.Indexes != null)
					{
						foreach (RecommendedIndex item in (IEnumerable<RecommendedIndex>)currentImpact.Indexes)
						{
							// The requested index itself is excluded from the same-table list.
							if (item.IsReferenceToSameTable(recommendedIndex) && ((UniqueID)item).ID != ((UniqueID)recommendedIndex).ID)
							{
								((IListDictionary<RecommendedIndex>)(object)impact.TableIndexes).Store(item);
							}
						}
					}
				}
			}
			return impact;
		}

		/// <summary>
		/// Handles the result of loading the impact's SQLs and indexes.
		/// </summary>
		public void ReturnLoadImpactIndexSQL(CommandReturn aCommandReturn, Set aSet)
		{
			// Result types without a case here, if any, do nothing.
			switch (aCommandReturn.Type)
			{
			// Any failed or aborted run just re-enables the controls.
			case ReturnType.Error:
			case ReturnType.Cancelled:
			case ReturnType.Killed:
				// Re-enables and refreshes the controls without touching loaded data.
				Endisable();
				break;
			case ReturnType.Persistent:
				// A Persistent result starts loading the main list again.
				BeginLoadingMainList();
				break;
			case ReturnType.Normal:
				// Results for a set or impact that is no longer current are ignored.
				if (IsCurrent(aSet) && TCommon.HasElement((ICollection)aSet.Impacts) && IsCurrentImpact(aSet.Impacts[0]))
				{
					// SQL results go straight to the grid control, which fills its own list.
					if (aSet.Impacts[0].SQLs != null && ((IListDictionary<WorkloadSQL>)(object)aSet.Impacts[0].SQLs).Count > 0 && TCommon.HasElement((ICollection)aSet.Impacts[0].SQLs))
					{
						ucAIMImpactDetailListOfSQLMidUI1.ReturnLoadImpactSummary(aCommandReturn, aSet);
					}
					if (aSet.Impacts[0].Indexes != null && ((IListDictionary<RecommendedIndex>)(object)aSet.Impacts[0].Indexes).Count > 0 && TCommon.HasElement((ICollection)aSet.Impacts[0].Indexes))
					{
						// Loaded indexes are appended to the current impact, so later lookups by
						// ID find them.
						CurrentImpact.Indexes = CurrentImpact.Indexes ?? new RecommendedIndexes();
						// Indexes are appended, so a repeated load of the same index list would
						// add them again to CurrentImpact.Indexes.
						CurrentImpact.Indexes.AddRange((IEnumerable<RecommendedIndex>)aSet.Impacts[0].Indexes);
						// Only the newly loaded indexes are passed, so the index list shows this
						// batch.
						DisplayImpactedIndexObject(aSet.Impacts[0].Indexes);
					}
				}
				break;
			}
		}

		/// <summary>
		/// With an index chosen, the siblings are all indexes. Otherwise they are the grouped SQL
		/// lists.
		/// </summary>
		public override BreadCrumbItemCollection GetMainListForBreadCrumb()
		{
			// Returns null without a current impact, or when the collection for the chosen branch
			// is null.
			if (CurrentImpact != null)
			{
				if (ChosenIndex != null)
				{
					if (CurrentImpact.Indexes != null)
					{
						// All recommended indexes become the siblings, matching what
						// NaviageToIndexDetail offers.
						return ToSiblings((IEnumerable<RecommendedIndex>)CurrentImpact.Indexes);
					}
				}
				else if (CurrentImpact.SQLs != null)
				{
					// The grid's SQL groups become the siblings.
					return GetGroupedSQLBreadcrumbChild();
				}
			}
			return null;
		}

		/// <summary>
		/// "Impacted SQL" is always listed. Each other group appears only when its summary count is
		/// above zero; with no summary, only the first entry appears.
		/// </summary>
		public BreadCrumbItemCollection GetGroupedSQLBreadcrumbChild()
		{
			// All three flags stay false when the impact has no summary.
			bool hasCostOnly = false;
			bool hasInvalid = false;
			bool hasNoChange = false;
			if (CurrentImpact.Summary != null)
			{
				hasCostOnly = CurrentImpact.Summary.CostOnly > 0;
				hasInvalid = CurrentImpact.Summary.Invalid > 0;
				hasNoChange = CurrentImpact.Summary.NoChange > 0;
			}
			BreadCrumbItemCollection breadCrumbItemCollection = new BreadCrumbItemCollection();
			// For example, with CostOnly 3, Invalid 0 and NoChange 2, the list holds Impacted SQL,
			// cost-difference-only SQL and SQL without plan changes, in that order.
			breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.ImpactedSQL, new BreadcrumbTag(AIMControl.ImpactDetailSQLList, ImpactSQLOutcome.Normal, BreadCrumbItemSourceType.SQLList), null));
			if (hasCostOnly)
			{
				breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.SQLWithCostDifferenceOnly, new BreadcrumbTag(AIMControl.ImpactDetailSQLList, ImpactSQLOutcome.CostOnly, BreadCrumbItemSourceType.SQLList), null));
			}
			if (hasInvalid)
			{
				breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.InvalidSQL, new BreadcrumbTag(AIMControl.ImpactDetailSQLList, ImpactSQLOutcome.Invalid, BreadCrumbItemSourceType.SQLList), null));
			}
			if (hasNoChange)
			{
				// This entry is tagged with ImpactSummaryOutcome, not ImpactSQLOutcome, matching
				// the check in ucImpactSummaryInfo1_OpenLink.
				breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.SQLWithoutPlanChanges, new BreadcrumbTag(AIMControl.ImpactDetailSQLList, ImpactSummaryOutcome.NoImpact, BreadCrumbItemSourceType.SQLList), null));
			}
			return breadCrumbItemCollection;
		}

		public override void LoadPageContent()
		{
			// Content is rebuilt only when NeedLoad is set; the base page logic runs either way.
			if (NeedLoad)
			{
				// Clear also returns the view to plan statistics.
				Clear();
				LoadContent();
			}
			base.LoadPageContent();
		}

		/// <summary>
		/// Sets the index tool window's title for the set's analyze type; other types leave the
		/// title as it was.
		/// </summary>
		private void UpdateToolWindowByAnalyzeType()
		{
			if (CurrentSet != null)
			{
				switch (CurrentSet.AnalyzeType)
				{
				case AnalyzeType.DatabaseVersion:
					tlwNewIndexes.Text = rcAIM.DatabasesComparisonSummary;
					break;
				case AnalyzeType.Indexing:
					tlwNewIndexes.Text = rcAIM.IndexesList;
					break;
				case AnalyzeType.ParametersChanges:
					tlwNewIndexes.Text = rcAIM.ParameterChanges;
					break;
				case AnalyzeType.Custom:
					tlwNewIndexes.Text = rcAIM.CustomScript;
					break;
				}
			}
		}

		/// <summary>
		/// Feeds the tab that matches the analyze type; DatabaseVersion and Custom get their data
		/// from LoadContent instead.
		/// </summary>
		private void UpdateUIByAnalyzeType()
		{
			if (CurrentSet == null)
			{
				return;
			}
			switch (CurrentSet.AnalyzeType)
			{
			case AnalyzeType.DatabaseVersion:
			case AnalyzeType.Custom:
				break;
			case AnalyzeType.Indexing:
				// The index list uses the set's validation connection profile and is told to show
				// all tables.
				ucVirtualIndex1.SetConnection(CurrentSet.ValidateSQLConnProfile);
				ucVirtualIndex1.SetTablelistIndicator(TTablelistIndicator.All, false);
				break;
			case AnalyzeType.ParametersChanges:
			{
				// Parameter changes are shown only when both lists exist and the new list is
				// non-empty.
				if (CurrentSet.SessionParametersOriginal != null && CurrentSet.SessionParametersNew != null && TCommon.HasElement((ICollection)CurrentSet.SessionParametersNew))
				{
					// The changes list is built by comparing the original and new session
					// parameters.
					TSessionParameterChangesList changedList = TSessionParameterChangesList.ToChangesList(CurrentSet.SessionParametersOriginal, CurrentSet.SessionParametersNew);
					ucParameterChangesViewer1.DisplayChangedList(changedList);
				}
				break;
			}
			}
		}

		/// <summary>
		/// Rebuilds the index list from the given recommendations: their IndexObjects become the
		/// available indexes, with a reference built for each.
		/// </summary>
		private void DisplayImpactedIndexObject(RecommendedIndexes aIdxList)
		{
			List<TIndexObject> list = new List<TIndexObject>();
			List<TIndexReference> indexReferences;
			// A null list passes empty lists, which empties the index control.
			if (aIdxList != null)
			{
				foreach (RecommendedIndex item in (IEnumerable<RecommendedIndex>)aIdxList)
				{
					list.Add(item.IndexObject);
				}
			}
			indexReferences = new List<TIndexReference>();
			foreach (TIndexObject indexObject in list)
			{
				// Every index is marked view-only before its reference is built. A null list
				// leaves the control with no indexes.
				indexObject.UIAction = TLabSessionAndScenarioUIAction.View;
				indexReferences.Add(indexObject.ToIndexReference());
			}
			// The available indexes are set before their references.
			ucVirtualIndex1.ManageAvailableIndex(list);
			ucVirtualIndex1.IndexReferences = indexReferences;
		}

		/// <summary>
		/// Registers this page and its SQL grid with the base UI under their own AIMControl values.
		/// </summary>
		internal void LinkBaseUserControl(ucAIMBaseUI ucAIMBaseUI)
		{
			RegisterBaseUserControl(ucAIMBaseUI, AIMControl.ImpactDetailSummary);
			ucAIMImpactDetailListOfSQLMidUI1.RegisterBaseUserControl(ucAIMBaseUI, AIMControl.ImpactDetailSQLList);
		}

		/// <summary>
		/// Does nothing with data when the set or the impact is missing; the visibility and title
		/// updates below still run.
		/// </summary>
		public void LoadContent()
		{
			if (CurrentSet != null && CurrentImpact != null)
			{
				// The summary info is filled first, then both charts from the same set and impact.
				ucImpactSummaryInfo1.Populate(CurrentSet, CurrentImpact, true);
				DisplayBothChart();
				// The database-difference summary is filled only when the impact has one;
				// LoadPageContent clears it before this call.
				if (CurrentImpact.DBDifferenceSummary != null)
				{
					ucDBDifferenceSummary1.Populate(CurrentImpact.DBDifferenceSummary);
				}
				// The set's pre-script is shown in the custom-script tab.
				ucScriptPanelPre.SetData(CurrentSet.PreScript);
			}
			// These run even without a current set or impact; each checks for that itself.
			UpdateToolWindowByAnalyzeType();
			UpdateUIByAnalyzeType();
			Endisable();
			// The index-involved column is hidden again on each load.
			ucAIMImpactDetailListOfSQLMidUI1.HideIndexInvolvedColumn();
		}

		/// <summary>
		/// Saves the dock layout, the grid's layout and the splitter position; the file names must
		/// match LoadLayout and ResetLayout.
		/// </summary>
		public void SaveLayout()
		{
			SaveLoadLayout.SaveDockManager(dockManager1, "AIMSummaryDock.xml");
			ucAIMImpactDetailListOfSQLMidUI1.SaveLayout();
			SaveLoadLayout.SaveSplitContainerControl(splitContainerControl1, "AIMSummaryChartSplitContainer.xml");
		}

		public void LoadLayout()
		{
			// Loads the dock layout from the same file name that SaveLayout writes.
			SaveLoadLayout.LoadDockManager(TOracleCommon.rsLayoutsRM, dockManager1, "AIMSummaryDock.xml");
			ucAIMImpactDetailListOfSQLMidUI1.LoadLayout();
			// The splitter position is applied at most once until a set change or ResetLayout
			// clears the flag.
			LoadSplitContainerLayout();
			// The index tool window's title is set again after the dock layout has been loaded.
			UpdateToolWindowByAnalyzeType();
		}

		/// <summary>
		/// Static, so it clears the saved files and the shared splitter cache for every instance.
		/// </summary>
		public static void ResetLayout()
		{
			SaveLoadLayout.DeleteLayout("AIMSummaryDock.xml");
			ucAIMImpactDetailListOfSQLMidUI.ResetLayout();
			SaveLoadLayout.DeleteLayout("AIMSummaryChartSplitContainer.xml");
			FIsSplitLayoutLoaded = false;
			FSplitContainerFromLayout = null;
		}

		/// <summary>
		/// Applies the saved splitter position once. The saved layout is read into a detached
		/// SplitContainerControl, which is cached.
		/// </summary>
		private void LoadSplitContainerLayout()
		{
			// Once loaded, or with no current set, nothing is done, so frequent layout passes cost
			// little.
			if (FIsSplitLayoutLoaded || CurrentSet == null)
			{
				return;
			}
			if (splitContainerControl1 != null)
			{
				if (FSplitContainerFromLayout == null)
				{
					// The saved layout is read into a control that is never shown, so the visible
					// splitter is touched only by the check below.
					FSplitContainerFromLayout = new SplitContainerControl();
					SaveLoadLayout.LoadSplitContainerControlLayout(TOracleCommon.rsLayoutsRM, FSplitContainerFromLayout, "AIMSummaryChartSplitContainer.xml");
				}
				// The position is applied only when the control is wider than it. For example,
				// saved 500 with width 400 waits; after a resize to 800 it applies.
				if (splitContainerControl1.Width > FSplitContainerFromLayout.SplitterPosition && splitContainerControl1.SplitterPosition != FSplitContainerFromLayout.SplitterPosition)
				{
					splitContainerControl1.SplitterPosition = FSplitContainerFromLayout.SplitterPosition;
				}
				// Marked loaded only once the positions match, so later Bounds layouts keep
				// retrying until the control is wide enough.
				if (splitContainerControl1.SplitterPosition == FSplitContainerFromLayout.SplitterPosition)
				{
					FIsSplitLayoutLoaded = true;
				}
			}
		}

		/// <summary>
		/// Each size or position change retries applying the saved splitter position until it has
		/// been applied.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Only size or position changes can make the saved splitter position fit.
			if (e.AffectedProperty == "Bounds")
			{
				LoadSplitContainerLayout();
			}
		}

		/// <summary>
		/// Navigates to the progress log with a one-item sibling list holding the same tag.
		/// </summary>
		private void hypViewLog_OpenLink(object sender, OpenLinkEventArgs e)
		{
			BreadCrumbItemCollection breadCrumbItemCollection = new BreadCrumbItemCollection();
			breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.ProgressLog, new BreadcrumbTag(AIMControl.ProgressLog, null, BreadCrumbItemSourceType.None), null));
			BreadcrumbNavigate(rcAIM.ProgressLog, new BreadcrumbTag(AIMControl.ProgressLog, null, BreadCrumbItemSourceType.None), breadCrumbItemCollection, false);
			e.Handled = true;
		}

		/// <summary>
		/// Wired to hypReport; opens the impact report page.
		/// </summary>
		private void hypDetails_OpenLink(object sender, OpenLinkEventArgs e)
		{
			BreadCrumbItemCollection breadCrumbItemCollection = new BreadCrumbItemCollection();
			breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.Report, new BreadcrumbTag(AIMControl.ImpactDetailReport, null, BreadCrumbItemSourceType.None), null));
			BreadcrumbNavigate(rcAIM.Report, new BreadcrumbTag(AIMControl.ImpactDetailReport, null, BreadCrumbItemSourceType.None), breadCrumbItemCollection, false);
			e.Handled = true;
		}

		/// <summary>
		/// Opens the database-difference page; the link is visible only when the impact has a
		/// non-empty difference summary.
		/// </summary>
		private void hypDBDiff_OpenLink(object sender, OpenLinkEventArgs e)
		{
			BreadCrumbItemCollection breadCrumbItemCollection = new BreadCrumbItemCollection();
			breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.DatabaseDifference, new BreadcrumbTag(AIMControl.ImpactDetailDBDifference, null, BreadCrumbItemSourceType.None), null));
			BreadcrumbNavigate(rcAIM.DatabaseDifference, new BreadcrumbTag(AIMControl.ImpactDetailDBDifference, null, BreadCrumbItemSourceType.None), breadCrumbItemCollection, false);
			e.Handled = true;
		}

		/// <summary>
		/// Opens the index script page after the connection check.
		/// </summary>
		private void hypGoIndexScript_OpenLink(object sender, OpenLinkEventArgs e)
		{
			BreadCrumbItemCollection breadCrumbItemCollection = new BreadCrumbItemCollection();
			breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.IndexScript, new BreadcrumbTag(AIMControl.ImpactDetailIndexScript, null, BreadCrumbItemSourceType.None), null));
			// Navigation happens only when the validation connection check passes; the link is
			// marked handled either way.
			if (CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(CurrentSet.ValidateSQLConnProfile))
			{
				BreadcrumbNavigate(rcAIM.IndexScript, new BreadcrumbTag(AIMControl.ImpactDetailIndexScript, null, BreadCrumbItemSourceType.None), breadCrumbItemCollection, false);
			}
			e.Handled = true;
		}

		/// <summary>
		/// Called once from the constructor, before any data is loaded.
		/// </summary>
		private void InitTimeslottedChart()
		{
			// Selection changes re-filter the SQL grid.
			ucCriteriaTimeChangeChart1.OnSelectionChanged += ucCriteriaTimeChangeChart1_OnSelectionChanged;
			// Up to four series. The plan cost is shown, with totals on (the projection chart has no delta-cost series).
			ucCriteriaTimeChangeChart1.SetMaxNumOfSeries(4);
			ucCriteriaTimeChangeChart1.ShowSeries(CriteriaGraphData.Cost, true);
			ucCriteriaTimeChangeChart1.ToggleShowTotal(true);
		}

		/// <summary>
		/// Triggers CustomRowFilter for every grid row, then refreshes visibility and texts.
		/// </summary>
		private void ucCriteriaTimeChangeChart1_OnSelectionChanged(object sender, EventArgs e)
		{
			// A new timeslot selection re-runs the grid's custom row filter.
			ucAIMImpactDetailListOfSQLMidUI1.TriggerCustomRowFilter();
			Endisable();
		}

		/// <summary>
		/// Called after loads, chart selection and mode changes; the work is done in EndisableCore.
		/// </summary>
		public override void Endisable()
		{
			ConciseInvoke.Call(EndisableCore);
		}

		private void EndisableCore()
		{
			// Without a current set nothing changes.
			if (CurrentSet != null)
			{
				// Plan and History sources show both splitter panels and the mode combo.
				switch (CurrentSet.CollectCriteria.Source)
				{
				case CollectSource.Plan:
				case CollectSource.History:
					splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
					cmbPlanOrActual.Visible = true;
					break;
				default:
					// Sources other than Plan and History get no timeslot chart panel and no mode
					// switch.
					splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
					cmbPlanOrActual.Visible = false;
					break;
				}
				// Plan, SQLSet and History sources show the statistics header panel.
				switch (CurrentSet.CollectCriteria.Source)
				{
				case CollectSource.Plan:
				case CollectSource.SQLSet:
				case CollectSource.History:
					// The statistics header also shows for SQLSet, although the mode combo stays
					// hidden there.
					panelControl6.Visible = true;
					break;
				default:
					panelControl6.Visible = false;
					break;
				}
				// Other analyze types keep the tab selected before.
				switch (CurrentSet.AnalyzeType)
				{
				case AnalyzeType.DatabaseVersion:
					xtraTabControl1.SelectedTabPage = tabDBDiff;
					break;
				case AnalyzeType.Indexing:
					xtraTabControl1.SelectedTabPage = tabIndex;
					break;
				case AnalyzeType.ParametersChanges:
					xtraTabControl1.SelectedTabPage = tabParam;
					break;
				case AnalyzeType.Custom:
					xtraTabControl1.SelectedTabPage = tabCustom;
					break;
				}
				// The database-difference link shows only when the summary has elements.
				hypDBDiff.Visible = CurrentImpact != null && TCommon.HasElement((ICollection)CurrentImpact.DBDifferenceSummary);
				// The link text names the mode shown, so it reads plan statistics when
				// FShowProjected is false.
				hypPlanOrActual.Text = (FShowProjected ? rcAIM.ProjectedActualStatistics : rcAIM.Plan_Statistics);
				// The single combo item offers the mode not currently shown.
				// cmbPlanOrActual_EditValueChanged matches its text by substring.
				cmbPlanOrActual.Properties.Items[0] = string.Format(rcAIM.Switch_to, FShowProjected ? rcAIM.Plan_Statistics : rcAIM.ProjectedActualStatistics);
				// The timeslot chart and the progress bar are refreshed last, after the panels are
				// set.
				ucCriteriaTimeChangeChart1.Endisable();
				RefreshProgressBar(CurrentSet);
			}
		}

		/// <summary>
		/// Only assigns the impact; the page content is loaded later through LoadPageContent or
		/// LoadContent.
		/// </summary>
		public void Set(Impact aImp)
		{
			CurrentImpact = aImp;
		}

		/// <summary>
		/// Shows a grid row only if its SQL falls in a selected timeslot, or in any row when
		/// nothing is selected.
		/// </summary>
		private void ucAIMImpactDetailListOfSQLMidUI1_CustomRowFilter(object sender, RowFilterEventArgs e)
		{
			// Hidden and handled by default. This covers a missing impact, missing timeslot data
			// and out-of-range rows.
			e.Visible = false;
			e.Handled = true;
			// ListSourceRow indexes CurrentImpact.SQLs directly, so the grid source must keep the
			// same order.
			if (CurrentImpact != null && CurrentImpact.TimeslotedSQLIDs != null && TCommon.HasElement((ICollection)CurrentImpact.SQLs) && ((IListDictionary<WorkloadSQL>)(object)CurrentImpact.SQLs).Count > e.ListSourceRow)
			{
				WorkloadSQL workloadSQL = ((IListDictionary<WorkloadSQL>)(object)CurrentImpact.SQLs)[e.ListSourceRow];
				// SQLs whose plan or module was removed are never shown.
				if (workloadSQL.AffectedSQLStatus == AffectedSQLStatus.PlanRemoved || workloadSQL.AffectedSQLStatus == AffectedSQLStatus.ModuleRemoved)
				{
					e.Visible = false;
					return;
				}
				// A non-numeric ID parses to 0 and is then looked up as 0.
				int.TryParse(((UniqueID)workloadSQL).ID, out var parseValue);
				// Timeslots now selected in the chart; an empty or null list means no selection.
				List<ProjectionStats> list = ucCriteriaTimeChangeChart1.SelectedData();
				if (TCommon.HasElement((ICollection)list))
				{
					foreach (ProjectionStats item in list)
					{
						// For example, with timeslots 3 and 5 selected, the SQL with ID "42" is
						// shown if timeslot 3 or timeslot 5 lists 42.
						if (CurrentImpact.TimeslotedSQLIDs.DictTimeslot.TryGetValue(item.TimeslotID, out var value) && value.Contains(parseValue))
						{
							e.Visible = true;
							e.Handled = false;
							break;
						}
					}
				}
				else
				{
					// Handled is reset so the grid's own filtering still applies to visible rows.
					e.Visible = true;
					e.Handled = false;
				}
			}
		}

		/// <summary>
		/// Starts the analysis of the current set again.
		/// </summary>
		private void hypReanalyze_OpenLink(object sender, OpenLinkEventArgs e)
		{
			base.RestartAnalyze(CurrentSet, true, true, true);
			e.Handled = true;
		}

		/// <summary>
		/// Re-reads the grid's SQLs and rebuilds the index list from all of the impact's indexes;
		/// nothing happens without a current impact.
		/// </summary>
		internal void RefreshSQLsIndexes()
		{
			if (CurrentImpact != null)
			{
				ucAIMImpactDetailListOfSQLMidUI1.RefreshSQLs();
				DisplayImpactedIndexObject(CurrentImpact.Indexes);
			}
		}

		private void ucImpactSummaryInfo1_OpenLink(object sender, OpenLinkEventArgs e)
		{
			// An ImpactSQLOutcome value other than the three below keeps this empty caption and
			// still navigates.
			string text = string.Empty;
			if (e.EditValue is ImpactSQLOutcome)
			{
				ImpactSQLOutcome impactSQLOutcome = (ImpactSQLOutcome)e.EditValue;
				switch (impactSQLOutcome)
				{
				case ImpactSQLOutcome.Normal:
					text = rcAIM.ImpactedSQL;
					break;
				case ImpactSQLOutcome.CostOnly:
					text = rcAIM.SQLWithCostDifferenceOnly;
					break;
				case ImpactSQLOutcome.Invalid:
					text = rcAIM.InvalidSQL;
					break;
				}
				// The outcome value itself becomes the breadcrumb tag, matching the tags built by
				// GetGroupedSQLBreadcrumbChild.
				AddGroupedSQLBreadcrumb(text, e.EditValue);
			}
			else if (object.Equals(e.EditValue, ImpactSummaryOutcome.NoImpact))
			{
				text = rcAIM.SQLWithoutPlanChanges;
				AddGroupedSQLBreadcrumb(text, e.EditValue);
			}
			// The link is marked handled even when the value matches no group and nothing opens.
			e.Handled = true;
		}

		/// <summary>
		/// Navigates to the SQL list filtered by the tag, with a one-item sibling list; true is
		/// passed here, unlike the false passed by the single-page links.
		/// </summary>
		public void AddGroupedSQLBreadcrumb(string s, object tag)
		{
			BreadCrumbItemCollection breadCrumbItemCollection = new BreadCrumbItemCollection();
			breadCrumbItemCollection.Add(new BreadCrumbItem(s, new BreadcrumbTag(AIMControl.ImpactDetailSQLList, tag, BreadCrumbItemSourceType.SQLList), null));
			BreadcrumbNavigate(s, new BreadcrumbTag(AIMControl.ImpactDetailSQLList, tag, BreadCrumbItemSourceType.SQLList), breadCrumbItemCollection, true);
		}

		/// <summary>
		/// Does nothing without a current set and impact. The timeslot chart is filled only when
		/// the impact has projection statistics.
		/// </summary>
		private void DisplayBothChart()
		{
			if (CurrentSet != null && CurrentImpact != null)
			{
				// Projected mode charts ProjectionStats. Plan mode charts plan statistics
				// converted into projection form.
				if (IsEstimatePlanAndActual())
				{
					// The summary chart is fed the impact plus the collect source in projected
					// mode, and the impact alone in plan mode.
					ucStatChart1.UpdateSummaryProjection(CurrentImpact, CurrentSet.CollectCriteria.Source);
					if (CurrentImpact.ProjectionStats != null)
					{
						// KeepSelection takes the same two series as in the plan branch, in
						// reverse order.
						ucWorkloadChartTimeslotProjection.KeepSelection(CurrentImpact.PlanStatAsProjection, CurrentImpact.ProjectionStats);
						// In projected mode the timeslot chart draws ProjectionStats, with the
						// last three flags false where the plan branch passes true.
						ucCriteriaTimeChangeChart1.PopulateTimeslotChangeChart(Goal.Cost, CurrentImpact.ProjectionStats, CurrentSet.CollectCriteria.SnapIDs, CurrentSet.CollectCriteria.Date, false, false, false);
					}
				}
				else
				{
					ucStatChart1.UpdateSummaryPlanStat(CurrentImpact);
					if (CurrentImpact.ProjectionStats != null)
					{
						// The plan-to-projection conversion is done once and cached on the impact.
						CurrentImpact.PlanStatAsProjection = CurrentImpact.PlanStatAsProjection ?? ucWorkloadChartTimeslotProjection.ToProjectionStats(CurrentImpact.Stat, null);
						ucWorkloadChartTimeslotProjection.KeepSelection(CurrentImpact.ProjectionStats, CurrentImpact.PlanStatAsProjection);
						ucCriteriaTimeChangeChart1.PopulateTimeslotChangeChart(Goal.Cost, CurrentImpact.PlanStatAsProjection, CurrentSet.CollectCriteria.SnapIDs, CurrentSet.CollectCriteria.Date, true, true, true);
					}
				}
			}
		}

		/// <summary>
		/// Tells DisplayBothChart which mode to draw; false when the set or its criteria are
		/// missing.
		/// </summary>
		private bool IsEstimatePlanAndActual()
		{
			if (CurrentSet != null && CurrentSet.CollectCriteria != null)
			{
				// Scenario-analysis sources always use plan statistics, even if projected was
				// chosen.
				return CurrentSet.CollectCriteria.Source != CollectSource.ScenarioAnalysis && FShowProjected;
			}
			return false;
		}

		/// <summary>
		/// Runs when an item is picked from the popup opened by hypPlanOrActual_OpenLink.
		/// </summary>
		private void cmbPlanOrActual_EditValueChanged(object sender, EventArgs e)
		{
			// Tag is set only when the popup is opened from the link, so value changes made
			// without it do nothing.
			if (cmbPlanOrActual.Tag != null)
			{
				// The combo is hidden once an item is picked; EndisableCore may show it again for
				// Plan and History sources.
				cmbPlanOrActual.Visible = false;
				if (cmbPlanOrActual.EditValue is string text)
				{
					// Plan is tested first, so an item containing both texts selects plan
					// statistics.
					if (text.Contains(rcAIM.Plan_Statistics))
					{
						FShowProjected = false;
					}
					else if (text.Contains(rcAIM.ProjectedActualStatistics))
					{
						FShowProjected = true;
					}
				}
				// Resetting the value lets the same item be chosen again next time.
				cmbPlanOrActual.EditValue = null;
				cmbPlanOrActual.Tag = null;
				// The charts are redrawn in the new mode before the link and combo texts are
				// refreshed.
				DisplayBothChart();
				Endisable();
			}
		}

		/// <summary>
		/// Turns the hidden combo into a popup menu placed under the link and matching its width.
		/// </summary>
		private void hypPlanOrActual_OpenLink(object sender, OpenLinkEventArgs e)
		{
			// The combo must be visible for ShowPopup to open its list.
			cmbPlanOrActual.Visible = true;
			cmbPlanOrActual.Width = hypPlanOrActual.Width;
			// Zero height leaves only the popup visible, directly under the link.
			cmbPlanOrActual.Height = 0;
			// The link and the combo have different parents, so the point is mapped through screen
			// coordinates.
			cmbPlanOrActual.Location = cmbPlanOrActual.Parent.PointToClient(hypPlanOrActual.Parent.PointToScreen(new Point(hypPlanOrActual.Left, hypPlanOrActual.Top + hypPlanOrActual.Height)));
			// Tag marks that the popup came from the link, which cmbPlanOrActual_EditValueChanged
			// checks and then clears.
			cmbPlanOrActual.Tag = hypPlanOrActual;
			cmbPlanOrActual.ShowPopup();
			e.Handled = true;
		}

		/// <summary>
		/// Same navigation as hypGoIndexScript_OpenLink, raised from the index control, with no
		/// link event to mark handled.
		/// </summary>
		private void ucVirtualIndex1_OnClickGoIndexScript()
		{
			BreadCrumbItemCollection breadCrumbItemCollection = new BreadCrumbItemCollection();
			breadCrumbItemCollection.Add(new BreadCrumbItem(rcAIM.IndexScript, new BreadcrumbTag(AIMControl.ImpactDetailIndexScript, null, BreadCrumbItemSourceType.None), null));
			if (CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(CurrentSet.ValidateSQLConnProfile))
			{
				BreadcrumbNavigate(rcAIM.IndexScript, new BreadcrumbTag(AIMControl.ImpactDetailIndexScript, null, BreadCrumbItemSourceType.None), breadCrumbItemCollection, false);
			}
		}

		/// <summary>
		/// Disposes the designer components before the base control is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The splitter's first panel holds the statistics table and the second
		/// the timeslot chart, with minimum sizes 310 and 350 and a starting position of 310. The
		/// dock manager hosts three tool windows with keys tlwNewIndexes, tlwProjectedWorkload and
		/// SQL. hypReport is wired to hypDetails_OpenLink, hypAnalyzeAgain to hypReanalyze_OpenLink
		/// and hypGoLog to hypViewLog_OpenLink. The combo gets one item from resources, which
		/// EndisableCore overwrites.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMImpactDetailsSummary));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject = new DevExpress.Utils.SerializableAppearanceObject();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.tlpProjectedWorkloadStatistics = new ZenmeMex.Common.BaseTableLayoutPanel();
			this.panSummaryButtonGroup = new DevExpress.XtraEditors.PanelControl();
			this.lbEmptyForLayout = new DevExpress.XtraEditors.LabelControl();
			this.vsFlowLayoutPanel2 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
			this.hypReport = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.simpleLine2 = new ZenmeMex.Common.SimpleLine();
			this.hypAnalyzeAgain = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
			this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
			this.simpleLine1 = new ZenmeMex.Common.SimpleLine();
			this.hypGoLog = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
			this.ucImpactSummaryInfo1 = new ZenmeMex.Oracle.AnalyzeImpact.ucImpactSummaryInfo();
			this.panSummaryChart = new DevExpress.XtraEditors.PanelControl();
			this.ucStatChart1 = new ZenmeMex.SQLWorkload.ucStatChart();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.vsFlowLayoutPanel1 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.cmbPlanOrActual = new DevExpress.XtraEditors.ComboBoxEdit();
			this.hypPlanOrActual = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
			this.ucCriteriaTimeChangeChart1 = new ZenmeMex.SQLWorkload.ucWorkloadChartTimeslotProjection();
			this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager(this.components);
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.ucScriptPanelPre = new ZenmeMex.Oracle.AnalyzeImpact.ucScriptPanel();
			this.tlwNewIndexes = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.basePanel1 = new ZenmeMex.Common.BasePanel();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabIndex = new DevExpress.XtraTab.XtraTabPage();
			this.ucVirtualIndex1 = new ZenmeMex.Oracle.Common.ucVirtualIndex();
			this.tabDBDiff = new DevExpress.XtraTab.XtraTabPage();
			this.ucDBDifferenceSummary1 = new ZenmeMex.Oracle.AnalyzeImpact.ucDBDifferenceSummary();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.hypDBDiff = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
			this.tabParam = new DevExpress.XtraTab.XtraTabPage();
			this.ucParameterChangesViewer1 = new ZenmeMex.Oracle.AnalyzeImpact.ucParameterChangesViewer();
			this.tabCustom = new DevExpress.XtraTab.XtraTabPage();
			this.tlwProjectedWorkload = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.basePanel2 = new ZenmeMex.Common.BasePanel();
			this.ucAIMImpactDetailListOfSQLMidUI1 = new ZenmeMex.Oracle.AnalyzeImpact.ucAIMImpactDetailListOfSQLMidUI();
			this.toolWindow1 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.autoHideTabStripPanel1 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer1 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel2 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer2 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel3 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer3 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel4 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer4 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel5 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer5 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel6 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer6 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel7 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer7 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel8 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer8 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			this.tlpProjectedWorkloadStatistics.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panSummaryButtonGroup)).BeginInit();
			this.panSummaryButtonGroup.SuspendLayout();
			this.vsFlowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hypReport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hypAnalyzeAgain.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
			this.panelControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hypGoLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panSummaryChart)).BeginInit();
			this.panSummaryChart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			this.vsFlowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbPlanOrActual.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hypPlanOrActual.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.tlwNewIndexes.SuspendLayout();
			this.basePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabIndex.SuspendLayout();
			this.tabDBDiff.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hypDBDiff.Properties)).BeginInit();
			this.tabParam.SuspendLayout();
			this.tabCustom.SuspendLayout();
			this.tlwProjectedWorkload.SuspendLayout();
			this.basePanel2.SuspendLayout();
			this.toolWindow1.SuspendLayout();
			this.toolWindowContainer2.SuspendLayout();
			this.toolWindowContainer1.SuspendLayout();
			this.toolWindowContainer3.SuspendLayout();
			base.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("splitContainerControl1.Appearance.BackColor")));
            this.splitContainerControl1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
			this.splitContainerControl1.LookAndFeel.SkinName = "Caramel";
			this.splitContainerControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.splitContainerControl1.Name = "splitContainerControl1";
			resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
			this.splitContainerControl1.Panel1.Controls.Add(this.panelControl3);
			this.splitContainerControl1.Panel1.MinSize = 310;
			resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
			this.splitContainerControl1.Panel2.Controls.Add(this.ucCriteriaTimeChangeChart1);
			this.splitContainerControl1.Panel2.MinSize = 350;
			this.splitContainerControl1.SplitterPosition = 310;
            // 
            // panelControl3
            // 
			resources.ApplyResources(this.panelControl3, "panelControl3");
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.tlpProjectedWorkloadStatistics);
			this.panelControl3.Name = "panelControl3";
            // 
            // tlpProjectedWorkloadStatistics
            // 
			resources.ApplyResources(this.tlpProjectedWorkloadStatistics, "tlpProjectedWorkloadStatistics");
			this.tlpProjectedWorkloadStatistics.Controls.Add(this.panSummaryButtonGroup, 0, 3);
			this.tlpProjectedWorkloadStatistics.Controls.Add(this.ucImpactSummaryInfo1, 0, 2);
			this.tlpProjectedWorkloadStatistics.Controls.Add(this.panSummaryChart, 0, 1);
			this.tlpProjectedWorkloadStatistics.Controls.Add(this.panelControl6, 0, 0);
			this.tlpProjectedWorkloadStatistics.Name = "tlpProjectedWorkloadStatistics";
            // 
            // panSummaryButtonGroup
            // 
            this.panSummaryButtonGroup.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panSummaryButtonGroup.Appearance.BackColor")));
            this.panSummaryButtonGroup.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.panSummaryButtonGroup, "panSummaryButtonGroup");
			this.panSummaryButtonGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panSummaryButtonGroup.Controls.Add(this.lbEmptyForLayout);
			this.panSummaryButtonGroup.Controls.Add(this.vsFlowLayoutPanel2);
			this.panSummaryButtonGroup.Name = "panSummaryButtonGroup";
            // 
            // lbEmptyForLayout
            // 
			resources.ApplyResources(this.lbEmptyForLayout, "lbEmptyForLayout");
			this.lbEmptyForLayout.Name = "lbEmptyForLayout";
            // 
            // vsFlowLayoutPanel2
            // 
			resources.ApplyResources(this.vsFlowLayoutPanel2, "vsFlowLayoutPanel2");
			this.vsFlowLayoutPanel2.Controls.Add(this.hypReport);
			this.vsFlowLayoutPanel2.Controls.Add(this.panelControl2);
			this.vsFlowLayoutPanel2.Controls.Add(this.hypAnalyzeAgain);
			this.vsFlowLayoutPanel2.Controls.Add(this.panelControl5);
			this.vsFlowLayoutPanel2.Controls.Add(this.hypGoLog);
			this.vsFlowLayoutPanel2.Name = "vsFlowLayoutPanel2";
            // 
            // hypReport
            // 
			resources.ApplyResources(this.hypReport, "hypReport");
			this.hypReport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hypReport.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
			this.hypReport.Name = "hypReport";
            this.hypReport.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypReport.Properties.Appearance.BackColor")));
            this.hypReport.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypReport.Properties.Appearance.Font")));
            this.hypReport.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypReport.Properties.Appearance.ForeColor")));
            this.hypReport.Properties.Appearance.Options.UseBackColor = true;
            this.hypReport.Properties.Appearance.Options.UseFont = true;
            this.hypReport.Properties.Appearance.Options.UseForeColor = true;
            this.hypReport.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypReport.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
			((DevExpress.XtraEditors.HyperLinkEdit)(this.hypReport)).OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypDetails_OpenLink);
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
            this.panelControl2.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.simpleLine2);
			this.panelControl2.Name = "panelControl2";
            // 
            // simpleLine2
            // 
			resources.ApplyResources(this.simpleLine2, "simpleLine2");
			this.simpleLine2.Name = "simpleLine2";
			this.simpleLine2.Style = ZenmeMex.Common.LineStyle.Horizontal;
            // 
            // hypAnalyzeAgain
            // 
			resources.ApplyResources(this.hypAnalyzeAgain, "hypAnalyzeAgain");
			this.hypAnalyzeAgain.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hypAnalyzeAgain.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
			this.hypAnalyzeAgain.Name = "hypAnalyzeAgain";
            this.hypAnalyzeAgain.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypAnalyzeAgain.Properties.Appearance.BackColor")));
            this.hypAnalyzeAgain.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypAnalyzeAgain.Properties.Appearance.Font")));
            this.hypAnalyzeAgain.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypAnalyzeAgain.Properties.Appearance.ForeColor")));
            this.hypAnalyzeAgain.Properties.Appearance.Options.UseBackColor = true;
            this.hypAnalyzeAgain.Properties.Appearance.Options.UseFont = true;
            this.hypAnalyzeAgain.Properties.Appearance.Options.UseForeColor = true;
            this.hypAnalyzeAgain.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypAnalyzeAgain.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
			((DevExpress.XtraEditors.HyperLinkEdit)(this.hypAnalyzeAgain)).OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypReanalyze_OpenLink);
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl5.Appearance.BackColor")));
            this.panelControl5.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.panelControl5, "panelControl5");
			this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl5.Controls.Add(this.simpleLine1);
			this.panelControl5.Name = "panelControl5";
            // 
            // simpleLine1
            // 
			resources.ApplyResources(this.simpleLine1, "simpleLine1");
			this.simpleLine1.Name = "simpleLine1";
			this.simpleLine1.Style = ZenmeMex.Common.LineStyle.Horizontal;
            // 
            // hypGoLog
            // 
			resources.ApplyResources(this.hypGoLog, "hypGoLog");
			this.hypGoLog.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hypGoLog.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
			this.hypGoLog.Name = "hypGoLog";
            this.hypGoLog.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypGoLog.Properties.Appearance.BackColor")));
            this.hypGoLog.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypGoLog.Properties.Appearance.Font")));
            this.hypGoLog.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypGoLog.Properties.Appearance.ForeColor")));
            this.hypGoLog.Properties.Appearance.Options.UseBackColor = true;
            this.hypGoLog.Properties.Appearance.Options.UseFont = true;
            this.hypGoLog.Properties.Appearance.Options.UseForeColor = true;
            this.hypGoLog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypGoLog.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
			((DevExpress.XtraEditors.HyperLinkEdit)(this.hypGoLog)).OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypViewLog_OpenLink);
            // 
            // ucImpactSummaryInfo1
            // 
            this.ucImpactSummaryInfo1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucImpactSummaryInfo1.Appearance.BackColor")));
            this.ucImpactSummaryInfo1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucImpactSummaryInfo1, "ucImpactSummaryInfo1");
			this.ucImpactSummaryInfo1.Name = "ucImpactSummaryInfo1";
			this.ucImpactSummaryInfo1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ucImpactSummaryInfo1_OpenLink);
            // 
            // panSummaryChart
            // 
			this.panSummaryChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panSummaryChart.Controls.Add(this.ucStatChart1);
			resources.ApplyResources(this.panSummaryChart, "panSummaryChart");
			this.panSummaryChart.Name = "panSummaryChart";
            // 
            // ucStatChart1
            // 
            this.ucStatChart1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucStatChart1.Appearance.BackColor")));
            this.ucStatChart1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucStatChart1, "ucStatChart1");
			this.ucStatChart1.ChartPadding = new System.Windows.Forms.Padding(10, 5, 3, 3);
			this.ucStatChart1.Name = "ucStatChart1";
			this.ucStatChart1.SummaryChartMode = ZenmeMex.SQLWorkload.SummaryChartMode.Workload;
			this.ucStatChart1.TopPanelMinHeight = 0;
            // 
            // panelControl6
            // 
            this.panelControl6.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl6.Appearance.BackColor")));
            this.panelControl6.Appearance.Options.UseBackColor = true;
			this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl6.Controls.Add(this.vsFlowLayoutPanel1);
			resources.ApplyResources(this.panelControl6, "panelControl6");
			this.panelControl6.Name = "panelControl6";
            // 
            // vsFlowLayoutPanel1
            // 
			resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
			this.vsFlowLayoutPanel1.Controls.Add(this.labelControl1);
			this.vsFlowLayoutPanel1.Controls.Add(this.panelControl4);
			this.vsFlowLayoutPanel1.Controls.Add(this.hypPlanOrActual);
			this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            // 
            // labelControl1
            // 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
            // 
            // panelControl4
            // 
			this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl4.Controls.Add(this.cmbPlanOrActual);
			resources.ApplyResources(this.panelControl4, "panelControl4");
			this.panelControl4.Name = "panelControl4";
            // 
            // cmbPlanOrActual
            // 
			this.cmbPlanOrActual.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.cmbPlanOrActual, "cmbPlanOrActual");
			this.cmbPlanOrActual.Name = "cmbPlanOrActual";
			this.cmbPlanOrActual.Properties.AllowFocused = false;
			this.cmbPlanOrActual.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cmbPlanOrActual.Properties.Appearance.Font")));
			this.cmbPlanOrActual.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cmbPlanOrActual.Properties.Appearance.ForeColor")));
			this.cmbPlanOrActual.Properties.Appearance.Options.UseFont = true;
			this.cmbPlanOrActual.Properties.Appearance.Options.UseForeColor = true;
			this.cmbPlanOrActual.Properties.AutoHeight = ((bool)(resources.GetObject("cmbPlanOrActual.Properties.AutoHeight")));
			this.cmbPlanOrActual.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmbPlanOrActual.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbPlanOrActual.Properties.Buttons"))), resources.GetString("cmbPlanOrActual.Properties.Buttons1"), ((int)(resources.GetObject("cmbPlanOrActual.Properties.Buttons2"))), ((bool)(resources.GetObject("cmbPlanOrActual.Properties.Buttons3"))), ((bool)(resources.GetObject("cmbPlanOrActual.Properties.Buttons4"))), ((bool)(resources.GetObject("cmbPlanOrActual.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cmbPlanOrActual.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cmbPlanOrActual.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space), serializableAppearanceObject, resources.GetString("cmbPlanOrActual.Properties.Buttons8"), ((object)(resources.GetObject("cmbPlanOrActual.Properties.Buttons9"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cmbPlanOrActual.Properties.Buttons10"))), ((bool)(resources.GetObject("cmbPlanOrActual.Properties.Buttons11")))),
            });
			this.cmbPlanOrActual.Properties.Items.AddRange(new object[]
			{
				resources.GetString("cmbPlanOrActual.Properties.Items")
			});
			this.cmbPlanOrActual.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cmbPlanOrActual.EditValueChanged += new System.EventHandler(this.cmbPlanOrActual_EditValueChanged);
            // 
            // hypPlanOrActual
            // 
			resources.ApplyResources(this.hypPlanOrActual, "hypPlanOrActual");
			this.hypPlanOrActual.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hypPlanOrActual.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
			this.hypPlanOrActual.Name = "hypPlanOrActual";
            this.hypPlanOrActual.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypPlanOrActual.Properties.Appearance.BackColor")));
            this.hypPlanOrActual.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypPlanOrActual.Properties.Appearance.Font")));
            this.hypPlanOrActual.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypPlanOrActual.Properties.Appearance.ForeColor")));
            this.hypPlanOrActual.Properties.Appearance.Options.UseBackColor = true;
            this.hypPlanOrActual.Properties.Appearance.Options.UseFont = true;
            this.hypPlanOrActual.Properties.Appearance.Options.UseForeColor = true;
            this.hypPlanOrActual.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypPlanOrActual.Properties.AppearanceDisabled.Font")));
            this.hypPlanOrActual.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypPlanOrActual.Properties.AppearanceDisabled.ForeColor")));
            this.hypPlanOrActual.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypPlanOrActual.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypPlanOrActual.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypPlanOrActual.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
			((DevExpress.XtraEditors.HyperLinkEdit)(this.hypPlanOrActual)).OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypPlanOrActual_OpenLink);
            // 
            // ucCriteriaTimeChangeChart1
            // 
            this.ucCriteriaTimeChangeChart1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCriteriaTimeChangeChart1.Appearance.BackColor")));
            this.ucCriteriaTimeChangeChart1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucCriteriaTimeChangeChart1, "ucCriteriaTimeChangeChart1");
			this.ucCriteriaTimeChangeChart1.Name = "ucCriteriaTimeChangeChart1";
            // 
            // dockManager1
            // 
			this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.ToolWindowInnerFill;
			this.dockManager1.HostContainerControl = this;
            // 
            // toolTipController1
            // 
			this.toolTipController1.AutoPopDelay = 60000;
			this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // ucScriptPanelPre
            // 
			resources.ApplyResources(this.ucScriptPanelPre, "ucScriptPanelPre");
			this.ucScriptPanelPre.Name = "ucScriptPanelPre";
			this.ucScriptPanelPre.ReadOnly = true;
			this.ucScriptPanelPre.ShowGroupCaption = false;
			this.toolTipController1.SetTitle(this.ucScriptPanelPre, resources.GetString("ucScriptPanelPre.Title1"));
            // 
            // tlwNewIndexes
            // 
			this.tlwNewIndexes.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwNewIndexes.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwNewIndexes.Controls.Add(this.basePanel1);
			resources.ApplyResources(this.tlwNewIndexes, "tlwNewIndexes");
			this.tlwNewIndexes.DockedSize = new System.Drawing.Size(489, 289);
			this.tlwNewIndexes.DockManager = this.dockManager1;
			this.tlwNewIndexes.Key = "tlwNewIndexes";
			this.tlwNewIndexes.Name = "tlwNewIndexes";
            // 
            // basePanel1
            // 
			resources.ApplyResources(this.basePanel1, "basePanel1");
			this.basePanel1.BackColor = System.Drawing.Color.Transparent;
			this.basePanel1.Controls.Add(this.xtraTabControl1);
			this.basePanel1.Name = "basePanel1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("xtraTabControl1.Appearance.BackColor")));
            this.xtraTabControl1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.xtraTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.tabIndex;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.tabIndex,
			this.tabDBDiff,
			this.tabParam,
			this.tabCustom});
            // 
            // tabIndex
            // 
            this.tabIndex.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabIndex.Appearance.PageClient.BackColor")));
            this.tabIndex.Appearance.PageClient.Options.UseBackColor = true;
			this.tabIndex.Controls.Add(this.ucVirtualIndex1);
			this.tabIndex.Name = "tabIndex";
			resources.ApplyResources(this.tabIndex, "tabIndex");
            // 
            // ucVirtualIndex1
            // 
            this.ucVirtualIndex1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucVirtualIndex1.Appearance.BackColor")));
            this.ucVirtualIndex1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucVirtualIndex1, "ucVirtualIndex1");
			this.ucVirtualIndex1.Name = "ucVirtualIndex1";
			this.ucVirtualIndex1.ShowPlanUsage = false;
			this.ucVirtualIndex1.OnClickGoIndexScript += new ZenmeMex.Oracle.Common.ucVirtualIndex.voidvoid(this.ucVirtualIndex1_OnClickGoIndexScript);
            // 
            // tabDBDiff
            // 
            this.tabDBDiff.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabDBDiff.Appearance.PageClient.BackColor")));
            this.tabDBDiff.Appearance.PageClient.Options.UseBackColor = true;
			this.tabDBDiff.Controls.Add(this.ucDBDifferenceSummary1);
			this.tabDBDiff.Controls.Add(this.panelControl1);
			this.tabDBDiff.Name = "tabDBDiff";
			resources.ApplyResources(this.tabDBDiff, "tabDBDiff");
            // 
            // ucDBDifferenceSummary1
            // 
            this.ucDBDifferenceSummary1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDBDifferenceSummary1.Appearance.BackColor")));
            this.ucDBDifferenceSummary1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucDBDifferenceSummary1, "ucDBDifferenceSummary1");
			this.ucDBDifferenceSummary1.Name = "ucDBDifferenceSummary1";
            // 
            // panelControl1
            // 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.hypDBDiff);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
            // 
            // hypDBDiff
            // 
			resources.ApplyResources(this.hypDBDiff, "hypDBDiff");
			this.hypDBDiff.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hypDBDiff.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
			this.hypDBDiff.Name = "hypDBDiff";
            this.hypDBDiff.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypDBDiff.Properties.Appearance.BackColor")));
            this.hypDBDiff.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypDBDiff.Properties.Appearance.Font")));
            this.hypDBDiff.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypDBDiff.Properties.Appearance.ForeColor")));
            this.hypDBDiff.Properties.Appearance.Options.UseBackColor = true;
            this.hypDBDiff.Properties.Appearance.Options.UseFont = true;
            this.hypDBDiff.Properties.Appearance.Options.UseForeColor = true;
            this.hypDBDiff.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypDBDiff.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
			((DevExpress.XtraEditors.HyperLinkEdit)(this.hypDBDiff)).OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypDBDiff_OpenLink);
            // 
            // tabParam
            // 
            this.tabParam.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabParam.Appearance.PageClient.BackColor")));
            this.tabParam.Appearance.PageClient.Options.UseBackColor = true;
			this.tabParam.Controls.Add(this.ucParameterChangesViewer1);
			this.tabParam.Name = "tabParam";
			resources.ApplyResources(this.tabParam, "tabParam");
            // 
            // ucParameterChangesViewer1
            // 
			resources.ApplyResources(this.ucParameterChangesViewer1, "ucParameterChangesViewer1");
			this.ucParameterChangesViewer1.Name = "ucParameterChangesViewer1";
            // 
            // tabCustom
            // 
			this.tabCustom.Controls.Add(this.ucScriptPanelPre);
			this.tabCustom.Name = "tabCustom";
			resources.ApplyResources(this.tabCustom, "tabCustom");
            // 
            // tlwProjectedWorkload
            // 
			this.tlwProjectedWorkload.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwProjectedWorkload.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwProjectedWorkload.Controls.Add(this.basePanel2);
			resources.ApplyResources(this.tlwProjectedWorkload, "tlwProjectedWorkload");
			this.tlwProjectedWorkload.DockedSize = new System.Drawing.Size(632, 441);
			this.tlwProjectedWorkload.DockManager = this.dockManager1;
			this.tlwProjectedWorkload.Key = "tlwProjectedWorkload";
			this.tlwProjectedWorkload.Name = "tlwProjectedWorkload";
            // 
            // basePanel2
            // 
			resources.ApplyResources(this.basePanel2, "basePanel2");
			this.basePanel2.BackColor = System.Drawing.Color.Transparent;
			this.basePanel2.Controls.Add(this.splitContainerControl1);
			this.basePanel2.Name = "basePanel2";
            // 
            // ucAIMImpactDetailListOfSQLMidUI1
            // 
			this.ucAIMImpactDetailListOfSQLMidUI1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.ucAIMImpactDetailListOfSQLMidUI1.ChosenSQL = null;
			resources.ApplyResources(this.ucAIMImpactDetailListOfSQLMidUI1, "ucAIMImpactDetailListOfSQLMidUI1");
			this.ucAIMImpactDetailListOfSQLMidUI1.LoadNoChangeSQL = false;
			this.ucAIMImpactDetailListOfSQLMidUI1.Name = "ucAIMImpactDetailListOfSQLMidUI1";
			this.ucAIMImpactDetailListOfSQLMidUI1.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.ucAIMImpactDetailListOfSQLMidUI1_CustomRowFilter);
            // 
            // toolWindow1
            // 
			this.toolWindow1.Controls.Add(this.ucAIMImpactDetailListOfSQLMidUI1);
			resources.ApplyResources(this.toolWindow1, "toolWindow1");
			this.toolWindow1.DockedSize = new System.Drawing.Size(35, 133);
			this.toolWindow1.DockManager = this.dockManager1;
			this.toolWindow1.Key = "SQL";
			this.toolWindow1.Name = "toolWindow1";
            // 
            // toolWindowContainer2
            // 
			this.toolWindowContainer2.Controls.Add(this.tlwProjectedWorkload);
			resources.ApplyResources(this.toolWindowContainer2, "toolWindowContainer2");
			this.toolWindowContainer2.DockManager = this.dockManager1;
			this.toolWindowContainer2.Name = "toolWindowContainer2";
            // 
            // toolWindowContainer1
            // 
			this.toolWindowContainer1.Controls.Add(this.tlwNewIndexes);
			resources.ApplyResources(this.toolWindowContainer1, "toolWindowContainer1");
			this.toolWindowContainer1.DockManager = this.dockManager1;
			this.toolWindowContainer1.Name = "toolWindowContainer1";
            // 
            // toolWindowContainer3
            // 
			this.toolWindowContainer3.Controls.Add(this.toolWindow1);
			resources.ApplyResources(this.toolWindowContainer3, "toolWindowContainer3");
			this.toolWindowContainer3.DockManager = this.dockManager1;
			this.toolWindowContainer3.Name = "toolWindowContainer3";
            // 
            // autoHideTabStripPanel1
            // 
			this.autoHideTabStripPanel1.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel1, "autoHideTabStripPanel1");
			this.autoHideTabStripPanel1.DockManager = this.dockManager1;
			this.autoHideTabStripPanel1.Name = "autoHideTabStripPanel1";
			this.autoHideContainer1.AutoHideTabStripPanel = this.autoHideTabStripPanel1;
			this.autoHideContainer1.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer1, "autoHideContainer1");
			this.autoHideContainer1.Name = "autoHideContainer1";
            // 
            // autoHideTabStripPanel2
            // 
			this.autoHideTabStripPanel2.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel2, "autoHideTabStripPanel2");
			this.autoHideTabStripPanel2.DockManager = this.dockManager1;
			this.autoHideTabStripPanel2.Name = "autoHideTabStripPanel2";
			this.autoHideContainer2.AutoHideTabStripPanel = this.autoHideTabStripPanel2;
			this.autoHideContainer2.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer2, "autoHideContainer2");
			this.autoHideContainer2.Name = "autoHideContainer2";
            // 
            // autoHideTabStripPanel3
            // 
			this.autoHideTabStripPanel3.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel3, "autoHideTabStripPanel3");
			this.autoHideTabStripPanel3.DockManager = this.dockManager1;
			this.autoHideTabStripPanel3.Name = "autoHideTabStripPanel3";
			this.autoHideContainer3.AutoHideTabStripPanel = this.autoHideTabStripPanel3;
			this.autoHideContainer3.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer3, "autoHideContainer3");
			this.autoHideContainer3.Name = "autoHideContainer3";
            // 
            // autoHideTabStripPanel4
            // 
			this.autoHideTabStripPanel4.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel4, "autoHideTabStripPanel4");
			this.autoHideTabStripPanel4.DockManager = this.dockManager1;
			this.autoHideTabStripPanel4.Name = "autoHideTabStripPanel4";
			this.autoHideContainer4.AutoHideTabStripPanel = this.autoHideTabStripPanel4;
			this.autoHideContainer4.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer4, "autoHideContainer4");
			this.autoHideContainer4.Name = "autoHideContainer4";
            // 
            // autoHideTabStripPanel5
            // 
			this.autoHideTabStripPanel5.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel5, "autoHideTabStripPanel5");
			this.autoHideTabStripPanel5.DockManager = this.dockManager1;
			this.autoHideTabStripPanel5.Name = "autoHideTabStripPanel5";
			this.autoHideContainer5.AutoHideTabStripPanel = this.autoHideTabStripPanel5;
			this.autoHideContainer5.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer5, "autoHideContainer5");
			this.autoHideContainer5.Name = "autoHideContainer5";
            // 
            // autoHideTabStripPanel6
            // 
			this.autoHideTabStripPanel6.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel6, "autoHideTabStripPanel6");
			this.autoHideTabStripPanel6.DockManager = this.dockManager1;
			this.autoHideTabStripPanel6.Name = "autoHideTabStripPanel6";
			this.autoHideContainer6.AutoHideTabStripPanel = this.autoHideTabStripPanel6;
			this.autoHideContainer6.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer6, "autoHideContainer6");
			this.autoHideContainer6.Name = "autoHideContainer6";
            // 
            // autoHideTabStripPanel7
            // 
			this.autoHideTabStripPanel7.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel7, "autoHideTabStripPanel7");
			this.autoHideTabStripPanel7.DockManager = this.dockManager1;
			this.autoHideTabStripPanel7.Name = "autoHideTabStripPanel7";
			this.autoHideContainer7.AutoHideTabStripPanel = this.autoHideTabStripPanel7;
			this.autoHideContainer7.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer7, "autoHideContainer7");
			this.autoHideContainer7.Name = "autoHideContainer7";
            // 
            // autoHideTabStripPanel8
            // 
			this.autoHideTabStripPanel8.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel8, "autoHideTabStripPanel8");
			this.autoHideTabStripPanel8.DockManager = this.dockManager1;
			this.autoHideTabStripPanel8.Name = "autoHideTabStripPanel8";
			this.autoHideContainer8.AutoHideTabStripPanel = this.autoHideTabStripPanel8;
			this.autoHideContainer8.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer8, "autoHideContainer8");
			this.autoHideContainer8.Name = "autoHideContainer8";
            // 
            // ucAIMImpactDetailsSummary
            // 
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.toolWindowContainer2);
			base.Controls.Add(this.toolWindowContainer1);
			base.Controls.Add(this.autoHideContainer1);
			base.Controls.Add(this.autoHideContainer2);
			base.Controls.Add(this.toolWindowContainer3);
			base.Controls.Add(this.autoHideContainer3);
			base.Controls.Add(this.autoHideContainer4);
			base.Controls.Add(this.autoHideTabStripPanel2);
			base.Controls.Add(this.autoHideContainer5);
			base.Controls.Add(this.autoHideContainer6);
			base.Controls.Add(this.autoHideTabStripPanel4);
			base.Controls.Add(this.autoHideContainer7);
			base.Controls.Add(this.autoHideContainer8);
			base.Controls.Add(this.autoHideTabStripPanel6);
			base.Controls.Add(this.autoHideTabStripPanel8);
			base.Controls.Add(this.autoHideTabStripPanel7);
			base.Controls.Add(this.autoHideTabStripPanel5);
			base.Controls.Add(this.autoHideTabStripPanel3);
			base.Controls.Add(this.autoHideTabStripPanel1);
			base.Name = "ucAIMImpactDetailsSummary";
			base.Load += new System.EventHandler(this.ucAIMImpactDetailsSummary_Load);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			this.tlpProjectedWorkloadStatistics.ResumeLayout(false);
			this.tlpProjectedWorkloadStatistics.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panSummaryButtonGroup)).EndInit();
			this.panSummaryButtonGroup.ResumeLayout(false);
			this.panSummaryButtonGroup.PerformLayout();
			this.vsFlowLayoutPanel2.ResumeLayout(false);
			this.vsFlowLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hypReport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hypAnalyzeAgain.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hypGoLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panSummaryChart)).EndInit();
			this.panSummaryChart.ResumeLayout(false);
			this.panSummaryChart.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			this.panelControl6.PerformLayout();
			this.vsFlowLayoutPanel1.ResumeLayout(false);
			this.vsFlowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbPlanOrActual.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hypPlanOrActual.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.tlwNewIndexes.ResumeLayout(false);
			this.basePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabIndex.ResumeLayout(false);
			this.tabDBDiff.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hypDBDiff.Properties)).EndInit();
			this.tabParam.ResumeLayout(false);
			this.tabCustom.ResumeLayout(false);
			this.tlwProjectedWorkload.ResumeLayout(false);
			this.basePanel2.ResumeLayout(false);
			this.toolWindow1.ResumeLayout(false);
			this.toolWindowContainer2.ResumeLayout(false);
			this.toolWindowContainer1.ResumeLayout(false);
			this.toolWindowContainer3.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
