/*
 * Shows the impact-analysis sets in a grid, with a summary panel for the focused set, and passes
 * open and delete requests to its host through events. The controller feeds the list through
 * ExecuteInUIFromUserControl, which sends LoadSetList returns to LoadSetListReturn. Those returns
 * clear and fill FSetList, the list the grid is bound to, and an ending return focuses row 0.
 * Focus changes drive UpdateActiveSetSumamry, and selection changes drive UpdateUI, which enables
 * Open and Delete and raises OnEnableDisableChanged. Grid and dock layouts are saved to, restored
 * from and deleted under two fixed XML names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Preferences;
using ZenmeMex.SQLWorkload;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	// PRQA S 2104 ++

	public partial class ucAIMSetList : AIMPageMidLvl
	{
		private System.ComponentModel.IContainer components;
		private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSessionList;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSessionSummary;
		private DevExpressGridControl gridControl1;
		private DevExpressGridView gridView1;
		private GridColumn gridColumnName;
		private GridColumn gridColumnState;
		private GridColumn gridColumnConnectionProfile;
		private GridColumn gridColumnCreateTime;
		private GridColumn gridColumnModifiedTime;
		private PanelControl panImpactSummary;
		private LabelControl lblSessionName;
		private LabelControl lblSessionNameContent;
		private LabelControl lblLastModified;
		private LabelControl lblLastModifiedContent;
		private LabelControl lblAnalyzerSummary;
		private LabelControl lblGeneralInformation;
		private LabelControl lblConnection;
		private LabelControl lblConnectionContent;
		private ImageCollection imageCollection1;
		/// <summary>
		/// Open and Delete are public and are the two links in popupMenuAction. Their Enabled state
		/// is set only by UpdateUI.
		/// </summary>
		public BarButtonItem btnOpen;
		public BarButtonItem btnDelete;
		private PopupMenu popupMenuAction;
		public BarButtonItem barButtonItem1;
		public BarButtonItem barButtonItem2;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlTop;
		public BarButtonItem barButtonItem3;
		public BarButtonItem barButtonItem4;
		public BarButtonItem barButtonItem5;
		public BarButtonItem barButtonItem6;
		/// <summary>
		/// Hosts popupMenuAction and supplies imageCollection1 for its icons. The constructor
		/// attaches it to the grid at run time.
		/// </summary>
		private DevExpress.XtraBars.BarManager barManager2;
		private BarButtonItem barButtonItem7;
		private BarButtonItem barButtonItem8;	
		private PanelControl pnlSummaryChartAndText;
		private TableLayoutPanel tableLayoutPanelSummary;
		private PanelControl pnlSummaryChart;
		private ZenmeMex.SQLWorkload.ucStatChart ucStatChart1;
		private ucImpactSummaryInfo ucImpactSummaryInfo1;
		private DevExpressPopupContainerControl popupCtrlCostOnly;
		private PanelControl pnlAnalyzer;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
		private BasePanel basePanel1;
		private BaseTableLayoutPanel baseTableLayoutPanel_Summary;
		private BaseTableLayoutPanel baseTableLayoutPanel_AnalysisSummary;
		private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer1;
		private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel1;
		private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer2;
		private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel2;
		private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
		private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer3;
		private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel3;
		private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer4;
		private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel4;
		#region Constructor and Destructor

		public ucAIMSetList()
		{
			// The list is created before InitializeComponent wires the grid handlers and is never
			// replaced afterwards, so every method below reads the same list the grid is bound to.
			FSetList = new List<Set>();

			InitializeComponent();

			// The popup menu and custom-font subscriptions are attached only at run time, not in
			// the designer.
			if (!DesignMode)
			{
				// Attaches popupMenuAction to the grid through barManager2. gridView1_ShowGridMenu
				// then shows it at the mouse position.
				TCommonPopupActions.GridView.AttachMenu(this.barManager2, popupMenuAction, gridView1);

				CustomFontUtil.Subscribe(CustomFontUserType.DataGrid, gridView1);
				CustomFontUtil.Subscribe(CustomFontUserType.DataGrid, this);
			}
		}

		/// <summary>
		/// The font is applied only to the session-name and connection value labels. All other
		/// labels keep their own fonts.
		/// </summary>
		public override void UseCustomFont(CustomFontUserType type, Font font)
		{
			// A font broadcast can arrive after disposal, so it is ignored then.
			if (!IsDisposed)
				this.lblSessionNameContent.Font = this.lblConnectionContent.Font = font;
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribes before the base disposal, so font changes no longer reach this control
			// once it is being disposed.
			CustomFontUtil.Unsubscribe(this);
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised with the grid's own Set row, either from a double-click on a row or from the Open
		/// button.
		/// </summary>
		public event delegate_GeneralProcSendSet OpenSet;
		/// <summary>
		/// Receives the copies built in btnDelete_ItemClick. When it returns true, those sets are
		/// removed from FSetList.
		/// </summary>
		public event delegate_GeneralProcSendSet_RtnBool DeleteSet;
		/// <summary>
		/// Raised by UpdateUI each time the Open and Delete buttons are recalculated.
		/// </summary>
		public event delegate_General OnEnableDisableChanged;
		#endregion

		/// <summary>
		/// Returns the first set with a matching ID, or null when there is none or the list is
		/// null.
		/// </summary>
		private Set GetSet(string aSetID)
		{
			if (FSetList != null)
			{
				foreach (Set set in FSetList)
				{
					// String == compares ordinally, so an ID matches only if it is identical,
					// including case.
					if (set.ID == aSetID)
						return set;
				}
			}

			return null;
		}


		/// <summary>
		/// The grid's data source. LoadSetListReturn fills it, btnDelete_ItemClick removes from it,
		/// and GetSet searches it by ID.
		/// </summary>
		List<Set> FSetList;

		/// <summary>
		/// Dispatches controller callbacks. CommandReturn handles LoadSetList and the end of LoadSet.
		/// ControllerAction updates the local copy of a set's state, or clears its SQLs.
		/// </summary>
		public override object ExecuteInUIFromUserControl(object aAction, object aObject)
		{
			object result = null;

			// This is null when aObject is not a Set, as for LoadSetList, where aObject carries a
			// List<Set> instead.
			Set set = aObject as Set;

			if (aAction is CommandReturn)
			{
				CommandReturn commonReturn = aAction as CommandReturn;

				switch (commonReturn.Command)
				{
					case AIMCommand.LoadSetList:
						// If aObject is not a List<Set>, the batch passed on is null and the Data
						// case adds nothing.
						LoadSetListReturn(commonReturn, aObject as List<Set>);
						break;
					case AIMCommand.LoadSet:
						// The focused set's load (UpdateActiveSetSumamry) has ended: its process is over.
						if (commonReturn.Type == ReturnType.Handled && set != null)
							ConcurrentRemove(set.ID, Processing.LoadSet);
						break;
					default:
						break;
				}
			}
			else if (aAction is ControllerAction)
			{
				switch ((ControllerAction)aAction)
				{
					case ControllerAction.UpdateSetState:
						if (FSetList != null)
						{
							// Only State is copied into the listed set; the other fields of the
							// incoming set are ignored. The grid is not refreshed here.
							Set hasSet = GetSet(set.ID);

							// update our local copy
							if (null != hasSet)
								hasSet.State = set.State;
						}

						break;
					case ControllerAction.DeleteSetSQLs:
						// GetSet returns null when the ID is not in FSetList, and then nothing is
						// cleared.
						Set clearSet = GetSet(set.ID);
						if (null != clearSet)
							clearSet.SQLs.Clear();
						break;
					default:
						break;
				}
			}
			else if (aAction is UIToUI)
			{
				UIToUI uiAction = (UIToUI)aAction;
			}

			return result;
		}

		/// <summary>
		/// Forwards only LoadSetList to the controller dispatcher; any other command does nothing.
		/// The result is always null.
		/// </summary>
		private object Action(AIMCommand action, object arg)
		{
			if (AIMCommand.LoadSetList == action)
				ExecuteInController_Dispatcher(AIMCommand.LoadSetList, arg);

			return null;
		}

		#region UI Event Handlers
		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Runs both when the user moves the focus and when LoadSetListReturn sets
			// FocusedRowHandle to 0, so the summary follows both.
			UpdateActiveSetSumamry();
		}
		/// <summary>
		/// Only a double-click that lands on a row opens the set. Clicks on headers or empty space
		/// are ignored.
		/// </summary>
		private void gridControl1_DoubleClick(object sender, EventArgs e)
		{
			GridView gridView = gridView1;

			// The mouse position is read when the handler runs and converted to grid client
			// coordinates for the hit test.
			GridHitInfo hitInfo = gridView.CalcHitInfo(gridControl1.PointToClient(Control.MousePosition));

			if (hitInfo.InRow)
			{
				Set info = gridView.GetRow(hitInfo.RowHandle) as Set;

				if (null != info && null != OpenSet)
					OpenSet(info);
			}
		}
		#endregion

		#region Utility
		private void EnsureBindSetList()
		{
			// Assigning the same list again keeps the binding, and RefreshDataSource makes the
			// grid read it again.
			this.gridControl1.DataSource = FSetList;
			this.gridControl1.RefreshDataSource();
		}

		private bool IsSetListOpen()
		{
			// The cast unboxes the reply, so a null reply or a reply that is not a bool throws
			// instead of returning false.
			return (bool)BaseExecuteUIToUI(UIToUI.IsSetListOpen, AIMControl.Desc, null);
		}

		/// <summary>
		/// Resets the three detail labels to NotAvailable, then fills them and the chart from the
		/// focused row. The summary table is hidden when the list is empty or no data row is
		/// focused. Layout is suspended for the whole update and resumed at the end.
		/// </summary>
		private void UpdateActiveSetSumamry()
		{
			TCommon.SuspendLayoutCascade(this);

			// The defaults are set first, so a focused row that is not a Set shows NotAvailable
			// rather than the previous set's values.
			this.lblSessionNameContent.Text = rcAIM.NotAvailable;
			this.lblConnectionContent.Text = rcAIM.NotAvailable;
			this.lblLastModifiedContent.Text = rcAIM.NotAvailable;

			if (FSetList.Count > 0)
			{
				if (gridView1.FocusedRowHandle >= 0)
				{
					Set info = gridView1.GetRow(gridView1.FocusedRowHandle) as Set;

					if (null != info)
					{
						this.lblSessionNameContent.Text = info.Name;
						// A null or empty profile shows NotAvailable and is never passed to
						// ReverseConnectionString.
						this.lblConnectionContent.Text = !string.IsNullOrEmpty(info.SourceConnectionProfile) ? CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.ReverseConnectionString(info.SourceConnectionProfile) : rcAIM.NotAvailable;
						this.lblLastModifiedContent.Text = DisplayFormat.ToDisplay(info.ModifiedTime);

						// The listed set is loaded with false before its impacts are read. Its
						// LoadSet process entry is removed later, when the controller reports
						// LoadSet as Handled.
						LoadSet(info, false);

						// An analyzed set whose Impacts are still null gets a new impact created
						// and its summary loaded before the chart reads Impacts[0].
						if (info.State == SetState.AIAnalyzed && info.Impacts == null)
						{
							// Create an impact and get the latest (by id) impact
							info.IDCopy().NewImpact();
							LoadImpactSummary(info);
						}

						Impact impact = null;

						// Only the first impact is charted, and only when it has a Summary.
						// Otherwise the chart is cleared, and Populate receives a null impact.
						if (TCommon.HasElement(info.Impacts) && info.Impacts[0].Summary != null)
						{
							impact = info.Impacts[0];
							this.ucStatChart1.UpdateSummaryPlanStat(impact);
						}
						else
						{
							this.ucStatChart1.Clear();
						}

						this.ucImpactSummaryInfo1.Populate(info, impact, false);
					}

					// The table is shown whenever a data row is focused, even when that row's
					// object is not a Set.
					this.tableLayoutPanelSummary.Visible = true;
				}
				else
					this.tableLayoutPanelSummary.Visible = false;
			}
			else
				this.tableLayoutPanelSummary.Visible = false;

			// Pairs with the suspend at the top. No branch returns early, so every path reaches
			// this line.
			TCommon.ResumeLayoutCascade(this);
		}

		private void UpdateUI()
		{
			// Open and Delete are enabled only when the grid has rows and at least one is
			// selected. Listeners of OnEnableDisableChanged are told after every recalculation, so
			// UpdateUI must run after any change to the list or the selection.
			this.btnOpen.Enabled = this.btnDelete.Enabled = (this.gridView1.RowCount > 0 && this.gridView1.SelectedRowsCount > 0);

			if (null != OnEnableDisableChanged)
				OnEnableDisableChanged();
		}

		/// <summary>
		/// The controller sends the set list as a sequence of returns. BeginLoading binds the grid
		/// and empties FSetList, Data appends batches, and an End* return focuses the first row.
		/// Data that arrives without a BeginLoading is added on top of whatever is already listed.
		/// </summary>
		private void LoadSetListReturn(CommandReturn aResult, List<Set> aSets)
		{
			// ProgressContent clears the list and then jumps into Data, so one reply replaces the
			// whole list. BeginLoading only clears the list and waits for later Data returns.
			switch (aResult.Type)
			{
				case ReturnType.BeginLoading:
				case ReturnType.ProgressContent:
					// The grid is bound to FSetList itself, so clearing and appending change the
					// same list the grid shows, and RefreshDataSource is enough to show them.
					EnsureBindSetList();
					FSetList.Clear();
					// The dispatched load answers its whole list in one content reply before Complete.
					if (aResult.Type == ReturnType.ProgressContent)
						goto case ReturnType.Data;
					break;
				case ReturnType.Complete:
				case ReturnType.EndDelete:
				case ReturnType.EndLoading:
				case ReturnType.EndUpdate:
					// PRQA S 1481, 3199 2
					this.gridControl1.SuspendLayout();

					// UpdateUI runs before row 0 is focused, so the buttons match the new row
					// count before the focus change fills the summary.
					UpdateUI();

					// Setting the focus to row 0 raises FocusedRowChanged, which fills the summary
					// panel for the first session after a load, update or delete.
					if (this.gridView1.RowCount > 0)
						this.gridView1.FocusedRowHandle = 0;

					this.gridControl1.Refresh();

					break;
				case ReturnType.Data:
					if (null != aSets)
					{
						foreach (Set info in aSets)
						{
							// Sets are appended in the order they arrive, and duplicate IDs are
							// not checked.
							FSetList.Add(info);
						}

						this.gridControl1.RefreshDataSource();

						RefreshCountText();
					}

					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Example: 1 gives "1 " followed by rcAIM.Set. Counts of 0 and 2 or more use rcAIM.Sets.
		/// </summary>
		protected override string CountText()
		{
			int rows = 0;

			if (null != FSetList)
				rows = FSetList.Count;

			return rows + " " + (rows > 1 ? rcAIM.Sets : rcAIM.Set);
		}
		#endregion

		#region Initialize
		public override void LoadPageContent()
		{
			// This only sends the request to the controller. The rows arrive later through
			// ExecuteInUIFromUserControl, so the grid may still be empty when base.LoadPageContent
			// runs.
			Action(AIMCommand.LoadSetList, false);
			base.LoadPageContent();
		}
		#endregion

		#region Control Events
		/// <summary>
		/// Each selected set is copied with its ID, name and state, and checked against
		/// Processing.DeleteSet. The first set that fails the check stops the loop and cancels the
		/// whole delete, so nothing is deleted unless every selected set passes.
		/// </summary>
		private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)  // PRQA S 3447
		{
			List<Set> deletedInfos = new List<Set>();

			// Group-row handles are negative and are skipped below, so only data rows are
			// collected.
			int[] rowHandles = gridView1.GetSelectedRows();

			// Stays false when no selected row yields a Set, and in that case the confirmation is
			// never shown.
			bool successfulPass = false;

			for (int i = 0; i < rowHandles.Length; i++) // PRQA S 3010
			{
				if (rowHandles[i] >= 0)
				{
					Set info = gridView1.GetRow(rowHandles[i]) as Set;

					if (null != info)
					{
						// Only ID, Name and State are carried into the copy that DeleteSet
						// receives.
						Set deletedInfo = info.IDCopy();

						deletedInfo.Name = info.Name;
						deletedInfo.State = info.State;

						deletedInfos.Add(deletedInfo);

						// Each set is checked as soon as it is copied. For example, with three
						// selected sets where the second fails, the third is never checked and
						// nothing is deleted.
						successfulPass = base.ConcurrentNoHit_ShowError(deletedInfo.ID, Processing.DeleteSet);

						if (!successfulPass)
							break;
					}
				}
			}

			// The user is asked to confirm only after every check has passed. Local rows are
			// removed only when the DeleteSet handler returns true.
			if (successfulPass && null != DeleteSet && deletedInfos.Count > 0)
			{
				if (MessageBox.ShowMessage.Question(rcAIM.DeleteSelectedAnalyzeImpactSession, rcAIM.DeleteAnalyzeImpactSession, "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					if (DeleteSet(deletedInfos))
					{
						foreach (Set deletedInfo in deletedInfos)
						{
							// Remove is called with the copies made by IDCopy, not with the grid's
							// own row objects, so which rows actually leave FSetList depends on
							// how Set defines equality.
							FSetList.Remove(deletedInfo);
						}

						// The same list is reassigned and refreshed so that the removed rows
						// disappear from the grid.
						this.gridControl1.DataSource = FSetList;
						this.gridView1.RefreshData();
					}
				}
			}

			// Runs on every path, including a declined confirmation or a failed delete, so the
			// buttons match the current selection.
			UpdateUI();
		}

		private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)  // PRQA S 3447
		{
			UpdateUI();
		}

		/// <summary>
		/// The focused row is opened, not the whole selection. The handler gets the listed set, whole as the
		/// engine answers it (the pages read its criteria and connections), as a double-click gives it.
		/// </summary>
		private void btnOpen_ItemClick(object sender, ItemClickEventArgs e) // PRQA S 3447
		{
			if (gridView1.FocusedRowHandle >= 0)
			{
				Set info = gridView1.GetRow(gridView1.FocusedRowHandle) as Set;

				if (null != info && null != OpenSet)
					OpenSet(info);
			}
		}
		private void gridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			TCommonPopupActions.GridView.ShowGridMenu(sender, e, popupMenuAction, Control.MousePosition, false, false);
		}
	
		/// <summary>
		/// The same two file names are used when the layout is loaded and reset, so all three
		/// methods have to change together.
		/// </summary>
		public void SaveLayout()
		{
			this.tlwSessionSummary.Text = rcAIM.AnalyzeImpactSummary;
			SaveLoadLayout.SaveGridView(this.gridView1, "AIMSetListGrid.xml");
			SaveLoadLayout.SaveDockManager(this.dockManager1, "AIMSetListDock.xml");
		}

		/// <summary>
		/// The dock layout is restored before the grid layout. rsLayoutsRM is passed in as well as
		/// the file name.
		/// </summary>
		public void LoadLayout()
		{
			SaveLoadLayout.LoadDockManager(TOracleCommon.rsLayoutsRM, this.dockManager1,
				"AIMSetListDock.xml");
			SaveLoadLayout.LoadGridView(TOracleCommon.rsLayoutsRM, this.gridView1,
				"AIMSetListGrid.xml");
		}

		/// <summary>
		/// Static, so the saved files can be removed without a control instance.
		/// </summary>
		public static void ResetLayout()
		{
			SaveLoadLayout.DeleteLayout("AIMSetListGrid.xml");
			SaveLoadLayout.DeleteLayout("AIMSetListDock.xml");
		}
		#endregion

		/// <summary>
		/// Only data rows are drawn here, since negative handles are skipped. The State and
		/// connection-profile cells are turned into display text and left-aligned. Null values in
		/// these cells and the time cells show as empty.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.RowHandle >= 0)
			{
				if (e.Column == gridColumnState)
				{
					if (e.CellValue == null)
						e.DisplayText = string.Empty;
					else
					{
						// The cell value is unboxed straight to SetState, so the State field must
						// hold SetState values.
						e.DisplayText = AIMString.ToDisplayText((SetState)e.CellValue);
						e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
					}
				}
				if (e.Column == gridColumnConnectionProfile)
				{
					if (e.CellValue == null)
						e.DisplayText = string.Empty;
					else
					{
						// The grid uses TConnectionManager.ReverseConnectionString, while the
						// summary label uses the CommonMidLvl version.
						e.DisplayText = TConnectionManager.ReverseConnectionString(e.CellValue.ToString());
						e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
					}
				}
				if ((e.Column == gridColumnCreateTime) || (e.Column == gridColumnModifiedTime))
				{
					if (e.CellValue == null)
						e.DisplayText = string.Empty;
					else
						e.DisplayText = e.CellValue.ToString();
				}
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds a vertical dock container that stacks the list window holding the grid and the
		/// summary window holding the labels and the chart. It also wires the grid's draw, menu,
		/// selection, focus and double-click handlers, and the Open and Delete clicks.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMSetList));
			this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager();
			this.tlwSessionSummary = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.basePanel1 = new ZenmeMex.Common.BasePanel();
			this.pnlSummaryChartAndText = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanelSummary = new System.Windows.Forms.TableLayoutPanel();
			this.panImpactSummary = new DevExpress.XtraEditors.PanelControl();
			this.baseTableLayoutPanel_Summary = new ZenmeMex.Common.BaseTableLayoutPanel();
			this.pnlAnalyzer = new DevExpress.XtraEditors.PanelControl();
			this.baseTableLayoutPanel_AnalysisSummary = new ZenmeMex.Common.BaseTableLayoutPanel();
			this.ucImpactSummaryInfo1 = new ZenmeMex.Oracle.AnalyzeImpact.ucImpactSummaryInfo();
			this.popupCtrlCostOnly = new ZenmeMex.Common.DevExpressPopupContainerControl();
			this.lblAnalyzerSummary = new DevExpress.XtraEditors.LabelControl();
			this.lblLastModified = new DevExpress.XtraEditors.LabelControl();
			this.lblLastModifiedContent = new DevExpress.XtraEditors.LabelControl();
			this.lblConnectionContent = new DevExpress.XtraEditors.LabelControl();
			this.lblConnection = new DevExpress.XtraEditors.LabelControl();
			this.lblGeneralInformation = new DevExpress.XtraEditors.LabelControl();
			this.lblSessionNameContent = new DevExpress.XtraEditors.LabelControl();
			this.lblSessionName = new DevExpress.XtraEditors.LabelControl();
			this.pnlSummaryChart = new DevExpress.XtraEditors.PanelControl();
			this.ucStatChart1 = new ZenmeMex.SQLWorkload.ucStatChart();
			this.tlwSessionList = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.gridControl1 = new ZenmeMex.Common.DevExpressGridControl();
			this.gridView1 = new ZenmeMex.Common.DevExpressGridView();
			this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnState = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnConnectionProfile = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreateTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnModifiedTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection();
			this.btnOpen = new DevExpress.XtraBars.BarButtonItem();
			this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenuAction = new DevExpress.XtraBars.PopupMenu();
			this.barManager2 = new DevExpress.XtraBars.BarManager();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
			this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.autoHideTabStripPanel1 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer1 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel2 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer2 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel3 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer3 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.autoHideTabStripPanel4 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			this.autoHideContainer4 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.tlwSessionSummary.SuspendLayout();
			this.basePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlSummaryChartAndText)).BeginInit();
			this.pnlSummaryChartAndText.SuspendLayout();
			this.tableLayoutPanelSummary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panImpactSummary)).BeginInit();
			this.panImpactSummary.SuspendLayout();
			this.baseTableLayoutPanel_Summary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAnalyzer)).BeginInit();
			this.pnlAnalyzer.SuspendLayout();
			this.baseTableLayoutPanel_AnalysisSummary.SuspendLayout();
			this.ucImpactSummaryInfo1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupCtrlCostOnly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSummaryChart)).BeginInit();
			this.pnlSummaryChart.SuspendLayout();
			this.tlwSessionList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuAction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
			this.toolWindowContainer2.SuspendLayout();
			this.toolWindowContainer1.SuspendLayout();
			this.dockContainerContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dockManager1
			// 
			this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.ModernDocument;
			this.dockManager1.HostContainerControl = this;
			this.dockManager1.ToolWindowsCanClose = false;
			// 
			// tlwSessionSummary
			// 
			this.tlwSessionSummary.Controls.Add(this.basePanel1);
			resources.ApplyResources(this.tlwSessionSummary, "tlwSessionSummary");
			this.tlwSessionSummary.DockedSize = new System.Drawing.Size(35, 35);
			this.tlwSessionSummary.DockManager = this.dockManager1;
			this.tlwSessionSummary.Key = "tlwSessionSummary";
			this.tlwSessionSummary.Name = "tlwSessionSummary";
			// 
			// basePanel1
			// 
			resources.ApplyResources(this.basePanel1, "basePanel1");
			this.basePanel1.BackColor = System.Drawing.Color.Transparent;
			this.basePanel1.Controls.Add(this.pnlSummaryChartAndText);
			this.basePanel1.Name = "basePanel1";
			// 
			// pnlSummaryChartAndText
			// 
			this.pnlSummaryChartAndText.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlSummaryChartAndText.Appearance.BackColor")));
			this.pnlSummaryChartAndText.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.pnlSummaryChartAndText, "pnlSummaryChartAndText");
			this.pnlSummaryChartAndText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlSummaryChartAndText.Controls.Add(this.tableLayoutPanelSummary);
			this.pnlSummaryChartAndText.Name = "pnlSummaryChartAndText";
			// 
			// tableLayoutPanelSummary
			// 
			resources.ApplyResources(this.tableLayoutPanelSummary, "tableLayoutPanelSummary");
			this.tableLayoutPanelSummary.Controls.Add(this.panImpactSummary, 0, 0);
			this.tableLayoutPanelSummary.Controls.Add(this.pnlSummaryChart, 1, 0);
			this.tableLayoutPanelSummary.Name = "tableLayoutPanelSummary";
			// 
			// panImpactSummary
			// 
			this.panImpactSummary.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panImpactSummary.Appearance.BackColor")));
			this.panImpactSummary.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.panImpactSummary, "panImpactSummary");
			this.panImpactSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panImpactSummary.Controls.Add(this.baseTableLayoutPanel_Summary);
			this.panImpactSummary.Name = "panImpactSummary";
			// 
			// baseTableLayoutPanel_Summary
			// 
			resources.ApplyResources(this.baseTableLayoutPanel_Summary, "baseTableLayoutPanel_Summary");
			this.baseTableLayoutPanel_Summary.Controls.Add(this.pnlAnalyzer, 0, 4);
			this.baseTableLayoutPanel_Summary.Controls.Add(this.lblLastModified, 0, 3);
			this.baseTableLayoutPanel_Summary.Controls.Add(this.lblLastModifiedContent, 1, 3);
			this.baseTableLayoutPanel_Summary.Controls.Add(this.lblConnectionContent, 1, 2);
			this.baseTableLayoutPanel_Summary.Controls.Add(this.lblConnection, 0, 2);
			this.baseTableLayoutPanel_Summary.Controls.Add(this.lblGeneralInformation, 0, 0);
			this.baseTableLayoutPanel_Summary.Controls.Add(this.lblSessionNameContent, 1, 1);
			this.baseTableLayoutPanel_Summary.Controls.Add(this.lblSessionName, 0, 1);
			this.baseTableLayoutPanel_Summary.Name = "baseTableLayoutPanel_Summary";
			// 
			// pnlAnalyzer
			// 
			resources.ApplyResources(this.pnlAnalyzer, "pnlAnalyzer");
			this.pnlAnalyzer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.baseTableLayoutPanel_Summary.SetColumnSpan(this.pnlAnalyzer, 2);
			this.pnlAnalyzer.Controls.Add(this.baseTableLayoutPanel_AnalysisSummary);
			this.pnlAnalyzer.Name = "pnlAnalyzer";
			// 
			// baseTableLayoutPanel_AnalysisSummary
			// 
			resources.ApplyResources(this.baseTableLayoutPanel_AnalysisSummary, "baseTableLayoutPanel_AnalysisSummary");
			this.baseTableLayoutPanel_AnalysisSummary.Controls.Add(this.ucImpactSummaryInfo1, 0, 1);
			this.baseTableLayoutPanel_AnalysisSummary.Controls.Add(this.lblAnalyzerSummary, 0, 0);
			this.baseTableLayoutPanel_AnalysisSummary.Name = "baseTableLayoutPanel_AnalysisSummary";
			// 
			// ucImpactSummaryInfo1
			// 
			this.ucImpactSummaryInfo1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucImpactSummaryInfo1.Appearance.BackColor")));
			this.ucImpactSummaryInfo1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucImpactSummaryInfo1, "ucImpactSummaryInfo1");
			this.ucImpactSummaryInfo1.Controls.Add(this.popupCtrlCostOnly);
			this.ucImpactSummaryInfo1.Name = "ucImpactSummaryInfo1";
			// 
			// popupCtrlCostOnly
			// 
			this.popupCtrlCostOnly.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("popupCtrlCostOnly.Appearance.BackColor")));
			this.popupCtrlCostOnly.Appearance.Options.UseBackColor = true;
			this.popupCtrlCostOnly.AutoSetPopupFormMinWidth = false;
			resources.ApplyResources(this.popupCtrlCostOnly, "popupCtrlCostOnly");
			this.popupCtrlCostOnly.Name = "popupCtrlCostOnly";
			this.popupCtrlCostOnly.PopupFormMinSize = new System.Drawing.Size(224, 81);
			this.popupCtrlCostOnly.PopupFormSize = new System.Drawing.Size(224, 81);
			this.popupCtrlCostOnly.PopupSizeable = false;
			this.popupCtrlCostOnly.ShowPopupCloseButton = false;
			// 
			// lblAnalyzerSummary
			// 
			this.lblAnalyzerSummary.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblAnalyzerSummary.Appearance.ForeColor")));
			resources.ApplyResources(this.lblAnalyzerSummary, "lblAnalyzerSummary");
			this.lblAnalyzerSummary.Name = "lblAnalyzerSummary";
			// 
			// lblLastModified
			// 
			this.lblLastModified.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblLastModified.Appearance.ForeColor")));
			resources.ApplyResources(this.lblLastModified, "lblLastModified");
			this.lblLastModified.Name = "lblLastModified";
			// 
			// lblLastModifiedContent
			// 
			this.lblLastModifiedContent.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblLastModifiedContent.Appearance.ForeColor")));
			resources.ApplyResources(this.lblLastModifiedContent, "lblLastModifiedContent");
			this.lblLastModifiedContent.Name = "lblLastModifiedContent";
			// 
			// lblConnectionContent
			// 
			this.lblConnectionContent.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblConnectionContent.Appearance.ForeColor")));
			resources.ApplyResources(this.lblConnectionContent, "lblConnectionContent");
			this.lblConnectionContent.Name = "lblConnectionContent";
			// 
			// lblConnection
			// 
			this.lblConnection.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblConnection.Appearance.ForeColor")));
			resources.ApplyResources(this.lblConnection, "lblConnection");
			this.lblConnection.Name = "lblConnection";
			// 
			// lblGeneralInformation
			// 
			this.lblGeneralInformation.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblGeneralInformation.Appearance.ForeColor")));
			this.baseTableLayoutPanel_Summary.SetColumnSpan(this.lblGeneralInformation, 2);
			resources.ApplyResources(this.lblGeneralInformation, "lblGeneralInformation");
			this.lblGeneralInformation.Name = "lblGeneralInformation";
			// 
			// lblSessionNameContent
			// 
			this.lblSessionNameContent.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSessionNameContent.Appearance.ForeColor")));
			resources.ApplyResources(this.lblSessionNameContent, "lblSessionNameContent");
			this.lblSessionNameContent.Name = "lblSessionNameContent";
			// 
			// lblSessionName
			// 
			this.lblSessionName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSessionName.Appearance.ForeColor")));
			resources.ApplyResources(this.lblSessionName, "lblSessionName");
			this.lblSessionName.Name = "lblSessionName";
			// 
			// pnlSummaryChart
			// 
			this.pnlSummaryChart.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlSummaryChart.Appearance.BackColor")));
			this.pnlSummaryChart.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.pnlSummaryChart, "pnlSummaryChart");
			this.pnlSummaryChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlSummaryChart.Controls.Add(this.ucStatChart1);
			this.pnlSummaryChart.Name = "pnlSummaryChart";
			// 
			// ucStatChart1
			// 
			this.ucStatChart1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucStatChart1.Appearance.BackColor")));
			this.ucStatChart1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucStatChart1, "ucStatChart1");
			this.ucStatChart1.ChartPadding = new System.Windows.Forms.Padding(10);
			this.ucStatChart1.Name = "ucStatChart1";
			this.ucStatChart1.SummaryChartMode = ZenmeMex.SQLWorkload.SummaryChartMode.PlanStat;
			this.ucStatChart1.TopPanelMinHeight = 0;
			// 
			// tlwSessionList
			// 
			this.tlwSessionList.Controls.Add(this.gridControl1);
			resources.ApplyResources(this.tlwSessionList, "tlwSessionList");
			this.tlwSessionList.DockedSize = new System.Drawing.Size(35, 491);
			this.tlwSessionList.DockManager = this.dockManager1;
			this.tlwSessionList.Key = "tlwSessionList";
			this.tlwSessionList.Name = "tlwSessionList";
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnName,
            this.gridColumnState,
            this.gridColumnConnectionProfile,
            this.gridColumnCreateTime,
            this.gridColumnModifiedTime});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsBehavior.ReadOnly = true;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ColumnAutoWidth = true;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
			this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
			// 
			// gridColumnName
			// 
			resources.ApplyResources(this.gridColumnName, "gridColumnName");
			this.gridColumnName.FieldName = "Name";
			this.gridColumnName.Name = "gridColumnName";
			// 
			// gridColumnState
			// 
			resources.ApplyResources(this.gridColumnState, "gridColumnState");
			this.gridColumnState.FieldName = "State";
			this.gridColumnState.Name = "gridColumnState";
			// 
			// gridColumnConnectionProfile
			// 
			resources.ApplyResources(this.gridColumnConnectionProfile, "gridColumnConnectionProfile");
			this.gridColumnConnectionProfile.FieldName = "SourceConnectionProfile";
			this.gridColumnConnectionProfile.Name = "gridColumnConnectionProfile";
			// 
			// gridColumnCreateTime
			// 
			resources.ApplyResources(this.gridColumnCreateTime, "gridColumnCreateTime");
			this.gridColumnCreateTime.DisplayFormat.FormatString = "d";
			this.gridColumnCreateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.gridColumnCreateTime.FieldName = "CreateTime";
			this.gridColumnCreateTime.Name = "gridColumnCreateTime";
			// 
			// gridColumnModifiedTime
			// 
			resources.ApplyResources(this.gridColumnModifiedTime, "gridColumnModifiedTime");
			this.gridColumnModifiedTime.FieldName = "ModifiedTime";
			this.gridColumnModifiedTime.Name = "gridColumnModifiedTime";
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageCollection1.Images.SetKeyName(0, "qso_open.png");
			this.imageCollection1.Images.SetKeyName(1, "qso_deleteJob.png");
			// 
			// btnOpen
			// 
			resources.ApplyResources(this.btnOpen, "btnOpen");
			this.btnOpen.Id = 1;
			this.btnOpen.ImageIndex = 0;
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpen_ItemClick);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Id = 2;
			this.btnDelete.ImageIndex = 1;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
			// 
			// popupMenuAction
			// 
			this.popupMenuAction.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete)});
			this.popupMenuAction.Manager = this.barManager2;
			this.popupMenuAction.Name = "popupMenuAction";
			// 
			// barManager2
			// 
			this.barManager2.DockControls.Add(this.barDockControlTop);
			this.barManager2.DockControls.Add(this.barDockControlBottom);
			this.barManager2.DockControls.Add(this.barDockControlLeft);
			this.barManager2.DockControls.Add(this.barDockControlRight);
			this.barManager2.Form = this;
			this.barManager2.Images = this.imageCollection1;
			this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem7,
            this.barButtonItem8,
            this.btnOpen,
            this.btnDelete});
			this.barManager2.MaxItemId = 2;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// barButtonItem7
			// 
			resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
			this.barButtonItem7.Id = 0;
			this.barButtonItem7.ImageIndex = 0;
			this.barButtonItem7.Name = "barButtonItem7";
			// 
			// barButtonItem8
			// 
			resources.ApplyResources(this.barButtonItem8, "barButtonItem8");
			this.barButtonItem8.Id = 1;
			this.barButtonItem8.ImageIndex = 1;
			this.barButtonItem8.Name = "barButtonItem8";
			// 
			// barButtonItem1
			// 
			resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
			this.barButtonItem1.Id = 1;
			this.barButtonItem1.ImageIndex = 0;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// barButtonItem2
			// 
			resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
			this.barButtonItem2.Id = 2;
			this.barButtonItem2.ImageIndex = 1;
			this.barButtonItem2.Name = "barButtonItem2";
			// 
			// barButtonItem3
			// 
			resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
			this.barButtonItem3.Id = 1;
			this.barButtonItem3.ImageIndex = 0;
			this.barButtonItem3.Name = "barButtonItem3";
			// 
			// barButtonItem4
			// 
			resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
			this.barButtonItem4.Id = 2;
			this.barButtonItem4.ImageIndex = 1;
			this.barButtonItem4.Name = "barButtonItem4";
			// 
			// barButtonItem5
			// 
			resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
			this.barButtonItem5.Id = 1;
			this.barButtonItem5.ImageIndex = 0;
			this.barButtonItem5.Name = "barButtonItem5";
			// 
			// barButtonItem6
			// 
			resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
			this.barButtonItem6.Id = 2;
			this.barButtonItem6.ImageIndex = 1;
			this.barButtonItem6.Name = "barButtonItem6";
			// 
			// toolWindowContainer2
			// 
			this.toolWindowContainer2.Controls.Add(this.tlwSessionList);
			this.toolWindowContainer2.DockManager = this.dockManager1;
			resources.ApplyResources(this.toolWindowContainer2, "toolWindowContainer2");
			this.toolWindowContainer2.Name = "toolWindowContainer2";
			// 
			// autoHideTabStripPanel1
			// 
			this.autoHideTabStripPanel1.AllowDrop = true;
			resources.ApplyResources(this.autoHideTabStripPanel1, "autoHideTabStripPanel1");
			this.autoHideTabStripPanel1.DockManager = this.dockManager1;
			this.autoHideTabStripPanel1.Name = "autoHideTabStripPanel1";
			// 
			// autoHideContainer1
			// 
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
			// 
			// autoHideContainer2
			// 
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
			// 
			// autoHideContainer3
			// 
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
			// 
			// autoHideContainer4
			// 
			this.autoHideContainer4.AutoHideTabStripPanel = this.autoHideTabStripPanel4;
			this.autoHideContainer4.DockManager = this.dockManager1;
			resources.ApplyResources(this.autoHideContainer4, "autoHideContainer4");
			this.autoHideContainer4.Name = "autoHideContainer4";
			// 
			// toolWindowContainer1
			// 
			this.toolWindowContainer1.Controls.Add(this.tlwSessionSummary);
			this.toolWindowContainer1.DockManager = this.dockManager1;
			resources.ApplyResources(this.toolWindowContainer1, "toolWindowContainer1");
			this.toolWindowContainer1.Name = "toolWindowContainer1";
			// 
			// dockContainerContainer1
			// 
			this.dockContainerContainer1.Controls.Add(this.toolWindowContainer2);
			this.dockContainerContainer1.Controls.Add(this.toolWindowContainer1);
			resources.ApplyResources(this.dockContainerContainer1, "dockContainerContainer1");
			this.dockContainerContainer1.DockManager = this.dockManager1;
			this.dockContainerContainer1.Name = "dockContainerContainer1";
			this.dockContainerContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.dockContainerContainer1.SelectedToolWindow = null;
			// 
			// ucAIMSetList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.autoHideContainer1);
			this.Controls.Add(this.autoHideContainer2);
			this.Controls.Add(this.dockContainerContainer1);
			this.Controls.Add(this.autoHideContainer3);
			this.Controls.Add(this.autoHideContainer4);
			this.Controls.Add(this.autoHideTabStripPanel2);
			this.Controls.Add(this.autoHideTabStripPanel4);
			this.Controls.Add(this.autoHideTabStripPanel3);
			this.Controls.Add(this.autoHideTabStripPanel1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ucAIMSetList";
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.tlwSessionSummary.ResumeLayout(false);
			this.tlwSessionSummary.PerformLayout();
			this.basePanel1.ResumeLayout(false);
			this.basePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlSummaryChartAndText)).EndInit();
			this.pnlSummaryChartAndText.ResumeLayout(false);
			this.pnlSummaryChartAndText.PerformLayout();
			this.tableLayoutPanelSummary.ResumeLayout(false);
			this.tableLayoutPanelSummary.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panImpactSummary)).EndInit();
			this.panImpactSummary.ResumeLayout(false);
			this.panImpactSummary.PerformLayout();
			this.baseTableLayoutPanel_Summary.ResumeLayout(false);
			this.baseTableLayoutPanel_Summary.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAnalyzer)).EndInit();
			this.pnlAnalyzer.ResumeLayout(false);
			this.pnlAnalyzer.PerformLayout();
			this.baseTableLayoutPanel_AnalysisSummary.ResumeLayout(false);
			this.baseTableLayoutPanel_AnalysisSummary.PerformLayout();
			this.ucImpactSummaryInfo1.ResumeLayout(false);
			this.ucImpactSummaryInfo1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupCtrlCostOnly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSummaryChart)).EndInit();
			this.pnlSummaryChart.ResumeLayout(false);
			this.pnlSummaryChart.PerformLayout();
			this.tlwSessionList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuAction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
			this.toolWindowContainer2.ResumeLayout(false);
			this.toolWindowContainer1.ResumeLayout(false);
			this.dockContainerContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}

	// PRQA S 2104 --
}
