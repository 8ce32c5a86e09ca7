using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Oracle.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ZenmeMex.Common;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using ZenmeMex.Common.Business;

using ZenmeMex.Preferences;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	public class AIMImpactDetailMidLvl : AIMPageMidLvl
	{
		/// <summary>The result pages' kept UI state, shared by all of them (written for the build: no copy came with the source).</summary>
		private static readonly TUIStore FUIStore = new TUIStore();

		protected TUIStore UIStore
		{
			get { return FUIStore; }
		}

		protected string ComposeUIKey(object[] aParts)
		{
			return TUIStore.ComposeKey(aParts);
		}

		#region Private Fields
		#endregion

		#region Constructors
		public AIMImpactDetailMidLvl()
		{
			InitializeComponent();
		}
		#endregion

		#region DevForm Property
		/// <summary>
		/// Static, so every detail page shares it; moving to a different impact clears the selected
		/// SQL and index so they never point into an earlier impact.
		/// </summary>
		private static Impact FCurrentImpact = null;
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected static Impact CurrentImpact
		{
			get { return FCurrentImpact; }
			set
			{
				// Only a change of impact clears the selections; assigning the current impact
				// again keeps them.
				if ( FCurrentImpact != value )
				{
					CurrentIndex = null;
					CurrentSQL = null;
				}
				FCurrentImpact = value;
			}
		}

		protected static WorkloadSQL CurrentSQL = null;
		protected static RecommendedIndex CurrentIndex = null;
		#endregion

		#region Static Functions
		/// <summary>
		/// Fixed entries come first: with both flags set, (All) is item 0, (Default) item 1, and
		/// the list starts at item 2.
		/// </summary>
		static protected void RefillCombo<T>(RepositoryItemComboBox cbe, List<T> ls, bool canAny, bool canDefault)
		{
			//Empty ComboBox
			cbe.Items.Clear();

			// Set [(All)] [(Default)] if needed
			if ( canAny )
			{
				cbe.Items.Add( rsOracleCommon.All );
			}
			if ( canDefault )
			{
				cbe.Items.Add( rsOracleCommon.Default );
			}

			// Add item(s)
			cbe.Items.AddRange( ls );
		}
		#endregion

		#region Tab
		#region BreadCrumbNavigation
		protected BreadcrumbTag GetCurrentBreadcrumbTag()
		{
			// Yields null when the current breadcrumb carries no BreadcrumbTag.
			return this.BaseExecuteUIToUI( UIToUI.GetCurrentBreadcrumbTag, AIMControl.ImpactDetail, null ) as BreadcrumbTag;
		}

		//This function should be called when user clicks Breadcrumb button to move from current page
		protected void UpdateFocusToCurrentBreadcrumb(GridView gv)
		{
			//Get current breadcrumb tag
			BreadcrumbTag tag = GetCurrentBreadcrumbTag();
			// With no current tag or no grid, the stored focus is left as it was.
			if ( tag != null && gv != null )
			{
				//Update Focus GridView from caller page
				tag.FocusGridView = gv;
				if ( tag.FocusGridView != null )
				{
					//Update Focus Row handle from caller page
					tag.FocusRowHandle = tag.FocusGridView.FocusedRowHandle;
				}
			}
		}

		/// <summary>
		/// Navigate breadcrumb to 2nd level (indexing), other source IDs, list of SQL in next dropdwon button
		/// Breadcrumb out structure:
		/// [caption]
		///     - [DropDownButton List SQLs]
		/// </summary>
		protected void BreadcrumbNavigate(string caption, BreadcrumbTag btag, BreadCrumbItemCollection aChildList, bool aAllowShowDorpDown)
		{
			// Without a current impact the navigation request is dropped and nothing is raised.
			if ( CurrentImpact != null)
			{
				this.BaseExecuteUIToUI( UIToUI.BreadcrumbNavigate, AIMControl.ImpactDetail,
					new BreadCrumbItem( caption, btag, aChildList, aAllowShowDorpDown ) );
			}
		}

		/// <summary>
		/// Get child list of breadcrumb indexes page, used to reload when user select another recommended indexs in dropdown button in Breadcrumb
		/// Return empty list if no Impact Indexes
		/// </summary>
		/// <returns></returns>
		protected BreadCrumbItemCollection ToSiblings(IEnumerable<RecommendedIndex> indexes)
		{
			// Always returns a collection, empty when indexes is null, so callers can bind it
			// without a null check.
			BreadCrumbItemCollection retVal = new BreadCrumbItemCollection();

			if ( indexes != null )
			{
				foreach ( RecommendedIndex index in indexes )
				{
					retVal.Add(
						new BreadCrumbItem(
							index.Name, 
							new BreadcrumbTag( AIMControl.ImpactDetailIndex, index, BreadCrumbItemSourceType.Index ),
							null ) );
				}
			}

			return retVal;
		}

		/// <summary>
		/// Get child list of breadcrumb SQLs page, used to reload when user select another recommended indexs in dropdown button in Breadcrumb
		/// Return empty list if no current Impact Indexes
		/// </summary>
		/// <returns></returns>
		protected BreadCrumbItemCollection ToSiblings(ImpactSQLOutcome outcome, IEnumerable<WorkloadSQL> sqls)
		{
			BreadCrumbItemCollection retVal = new BreadCrumbItemCollection();

			if ( sqls != null )
			{
				foreach ( WorkloadSQL sql in sqls )
				{
					// Only SQL whose status maps to the requested outcome is listed; changed SQL
					// opens the changed-SQL page, all others the unchanged page.
					if ( AIMUtil.ToImpactSQLOutcome( sql.AffectedSQLStatus ) == outcome )
					{
						retVal.Add(
							new BreadCrumbItem(
								sql.CollectedSQLName, 
								new BreadcrumbTag( 
									( sql.AffectedSQLStatus == AffectedSQLStatus.AffectedSQLImpactChanged ? AIMControl.ImpactDetailSQL : AIMControl.ImpactDetailSQLUnchanged ), 
									sql, BreadCrumbItemSourceType.SQL ),
								null ) );
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Get child list of breadcrumb SQLs page, used to reload when user select another recommended indexs in dropdown button in Breadcrumb
		/// Return empty list if no current Impact Indexes
		/// </summary>
		/// <returns></returns>
		protected BreadCrumbItemCollection ToSiblings(ImpactSummaryOutcome outcome, IEnumerable<WorkloadSQL> sqls)
		{
			BreadCrumbItemCollection retVal = new BreadCrumbItemCollection();

			if ( sqls != null )
			{
				foreach ( WorkloadSQL sql in sqls )
				{
					// Same rule as the outcome overload above, but grouped by summary outcome.
					if ( AIMUtil.ToImpactSummaryOutcome( sql.AffectedSQLStatus ) == outcome )
					{
						retVal.Add(
							new BreadCrumbItem(
								sql.CollectedSQLName, 
								new BreadcrumbTag(
									( sql.AffectedSQLStatus == AffectedSQLStatus.AffectedSQLImpactChanged ? AIMControl.ImpactDetailSQL : AIMControl.ImpactDetailSQLUnchanged ), 
									sql, BreadCrumbItemSourceType.SQL ),
								null ) );
					}
				}
			}
			return retVal;
		}
		#endregion

		#region Cursors
		protected void DecideCursor(Control c, bool showHand)
		{
			if ( showHand )
			{
				c.Cursor = Cursors.Hand;
			}
			else
			{
				c.Cursor = Cursors.Default;
			}
		}
		#endregion

		#region RestoreFocus
		/// <summary>
		/// Prepare Restore Focus from Breadcrumb Tag. This function should be called before UIToUI event is raised to navigate to next page by BreadCrumb.
		/// After UIToUI event is raised, new page should call RestoreFocusFromBreadcrumb to restore focus on Grid and Grid Row
		/// </summary>
		/// <param name="tag"></param>
		public void PrepareRestoreFocusFromBreadcrumb(BreadcrumbTag tag)
		{
			// Tags that need no restore are ignored, so an earlier pending tag stays in place.
			if ( tag != null && tag.HasToRestoreFocus() )
			{
				RestoreFocusBreadcrumbTag = tag;
			}
		}
		//Allow BreadCrumb to restore focus when navigate back
		protected BreadcrumbTag RestoreFocusBreadcrumbTag = null;
		protected void RestoreFocusFromBreadcrumb(GridView gv)
		{
			// Only the grid that held focus when the user left gets its row back; the tag is then
			// cleared so later reloads of that grid keep their own focus.
			if ( RestoreFocusBreadcrumbTag != null &&
				RestoreFocusBreadcrumbTag.FocusGridView == gv )
			{
				gv.FocusedRowHandle = RestoreFocusBreadcrumbTag.FocusRowHandle;
				RestoreFocusBreadcrumbTag = null;
			}
		}
		#endregion
		#region IsCurrentImpact
		//True if input Impact is the same as Current Impact with Impact ID.
		protected bool IsCurrentImpact(Impact aImpact)
		{
			// Compared by ID, so a reloaded Impact object with the same ID still counts as
			// current; null on either side gives false.
			bool bRetVal = false;
			if (
				( CurrentImpact != null ) &&
				( aImpact != null ) &&
				( CurrentImpact.ID == aImpact.ID ) )
			{
				bRetVal = true;
			}
			return bRetVal;
		}
		#endregion
		#endregion

		#region Load Module
		#region MainList Loading State, Or IsLoadingMainList
		/// <summary>
		/// Nesting counter rather than a flag: Begin/End calls may nest, and IsLoadingMainList
		/// stays true until every Begin has its End.
		/// </summary>
		private int FIsLoadingMainList = 0;

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsLoadingMainList
		{
			get
			{
				bool retVal = false;

				if ( FIsLoadingMainList != 0 )
				{
					retVal = true;
				}

				return retVal;
			}
		}

		public void BeginLoadingMainList()
		{
			FIsLoadingMainList += 1;
		}

		public void EndLoadingMainList()
		{
			FIsLoadingMainList -= 1;

			// An End without a matching Begin throws; the counter has already been decremented
			// when it does.
			if (FIsLoadingMainList != 0 &&
					FIsLoadingMainList < 0)
			{
				throw new Exception( rcAIM.CallThisFunctionBeforeCallingBeginLoadingMainList );
			}
		}
		#endregion
		#endregion

		#region Other Methods
		/// <summary>
		/// Child pages must override this; the base version always throws.
		/// </summary>
		public virtual BreadCrumbItemCollection GetMainListForBreadCrumb()
		{
			throw new Exception( rcAIM.AIMImpactDetailMidLvlGetMainListForBreadCrumbFunctionNeedImplementByChildClass );
		}
		#endregion

		#region Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

		}

		#endregion

	}
}
