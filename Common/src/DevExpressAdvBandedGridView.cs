/*
 * Extends the DevExpress advanced banded grid view with fixed rows, a rule that keeps at least one
 * row selected, and focus handling that is held back during deletes and layout restores. The view
 * keeps a list of data source row indexes as fixed rows, with duplicates removed. The view info
 * passes these rows and the normal row list to a shared helper to build the loaded rows, and the
 * painter asks the view to draw a line under a fixed row. After each sort, the fixed rows are
 * copied and ordered by the first non-grouped sort column. Callers bracket deletes with
 * BeginDeleting/EndDeleting and layout restores with BeginRestoreLayout/EndRestroeLayout. The
 * registrator links the view name, view, view info and painter so the grid can create them
 * together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Customization;
using DevExpress.XtraGrid.Views.BandedGrid.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.Customization;

namespace ZenmeMex.Common
{
	#region DevExpressGridViewAdvance
	public class DevExpressAdvBandedGridView : AdvBandedGridView, IDevExpressGridViewAdvance, IUseCustomFont, IFixedRowView
	{
		#region Data and Property
		[Category("Quest")]
		[Description("Provides the ability to sort fixed row data using custom rules.")]
		public event CustomFixedRowsColumnSortEventHandler CustomFixedRowsColumnSort;

		/// <summary>
		/// Raised after the base view has handled a data controller list change, with the same
		/// sender and arguments.
		/// </summary>
		public event ListChangedEventHandler OnAfterDataControllerListChanged;
		// Fields...
		private bool FIsDeletingRow;
		/// <summary>
		/// Set by BeginRestoreLayout only when rows are selected; while true, internal focused-row
		/// changes are ignored.
		/// </summary>
		private bool FIsRestoringLayout;
		private bool FEnableFixedRows = false;
		/// <summary>
		/// First non-grouped sort column found by the last OnAfterSorting, or null if there is
		/// none; FixedRowSortAlgorithm depends on it being set.
		/// </summary>
		private GridColumnSortInfo FSortedColumnForFixedRow;
		/// <summary>
		/// All four slots start at int.MinValue, so no real row handle matches before the first
		/// recorded focus change.
		/// </summary>
		private GridViewFocusedInfo FPreviousFocusedInfo = new GridViewFocusedInfo(int.MinValue, int.MinValue, int.MinValue, int.MinValue);
		private bool FMustHasRowSelected = true;
		private int FRowHandleBeforeAvoidFocuseChanged = int.MinValue;
		/// <summary>
		/// Data source row indexes of the fixed rows; the ListChanged handler removes duplicates as
		/// items are added or changed.
		/// </summary>
		private readonly BindingList<int> FFixedRowsList = new BindingList<int>();
		/// <summary>
		/// Copy of the fixed rows in the current sort order; empty when no non-grouped sort is
		/// active.
		/// </summary>
		private readonly List<int> FSortedFixedRowList = new List<int>();
		private bool FEnableDrawFixedRowLine = true;
		private Color FFixedRowLineColor = Color.Black;
		private int FFixedRowLineWidth = 2;

		public const string C_ViewName = "DevExpressAdvBandedGridView";
		/// <summary>
		/// Reports the custom name only when the grid has registered it among its available views;
		/// otherwise falls back to the base view name.
		/// </summary>
		protected override string ViewName
		{
			get
			{
				if (this.GridControl.AvailableViews.Contains(C_ViewName) == true)
				{
					return C_ViewName;
				}
				else
				{
					return base.ViewName;
				}
			}
		}

		// Properties for fixed rows controller...
		[Category("Quest - Fxied Rows")]
		[Description("Gets or sets a value indicating whether use fixed rows style. Remember, it is use the source row index to fixed the row.")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool EnableFixedRows
		{
			get { return FEnableFixedRows; }
			// Partial redraw on scrolling is switched off while fixed rows are on, so scrolling
			// repaints the whole view, and is switched back on when they are turned off.
			set
			{
				if (FEnableFixedRows != value)
				{
					FEnableFixedRows = value;
					if (FEnableFixedRows == true)
					{
						this.OptionsBehavior.AllowPartialRedrawOnScrolling = false;
					}
					else
					{
						this.OptionsBehavior.AllowPartialRedrawOnScrolling = true;
					}
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IList<int> FixedRowsList
		{
			get { return FFixedRowsList; }
		}

		[Category("Quest - Fxied Rows")]
		[Description("Gets or sets a value indicating whether allow draw the fixed row line.")]
		[Browsable(true)]
		[DefaultValueAttribute(true)]
		public bool EnableDrawFixedRowLine
		{
			get { return FEnableDrawFixedRowLine; }
			set { FEnableDrawFixedRowLine = value; }
		}

		[Category("Quest - Fxied Rows")]
		[Description("Gets or sets the color of fixed row line.")]
		[Browsable(true)]
		[DefaultValueAttribute(typeof(Color), "Black")]
		public Color FixedRowLineColor
		{
			get { return FFixedRowLineColor; }
			set { FFixedRowLineColor = value; }
		}

		[Category("Quest - Fxied Rows")]
		[Description("Gets or sets the width of fixed row line.")]
		[Browsable(true)]
		[DefaultValueAttribute(2)]
		public int FixedRowLineWidth
		{
			get { return FFixedRowLineWidth; }
			set { FFixedRowLineWidth = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<int> FixedRowsActualDisplayList
		{
			get
			{
				if (FSortedFixedRowList.Count > 0)
				{
					return FSortedFixedRowList;
				}
				else
				{
					return FFixedRowsList;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridViewFocusedInfo PreviousFocusedInfo
		{
			get { return FPreviousFocusedInfo; }
		}

		[Category("Quest")]
		[Description("Gets or sets whether must has one row selected at least.")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool MustHasRowSelected
		{
			get { return FMustHasRowSelected; }
			// Turning the rule on immediately selects the focused row if nothing is selected and
			// no delete is running.
			set
			{
				if (FMustHasRowSelected != value)
				{
					FMustHasRowSelected = value;
					CheckAndSetMustHasRowSelected(this.FocusedRowHandle);
				}
			}
		}

		#endregion Data and Property
		#region Init

		/// <summary>
		/// Chains to the grid constructor with null, which already sets the same two options.
		/// </summary>
		public DevExpressAdvBandedGridView()
			: this(null)
		{
			this.OptionsBehavior.FocusLeaveOnTab = true;
			this.OptionsNavigation.UseTabKey = false;
		}

		public DevExpressAdvBandedGridView(GridControl aGrid)
			: base(aGrid)
		{
			this.OptionsBehavior.FocusLeaveOnTab = true;
			this.OptionsNavigation.UseTabKey = false;
            // Under Oracle the auto filter row menu item is hidden here; for SQL Server,
            // CreateOptionsMenu supplies a menu that hides it by default.
            if (TCommon.DatabaseType == TDatabaseType.Oracle)
            {
                OptionsMenu.ShowAutoFilterRowItem = false;
            }
            // Set event handlers...
            this.FFixedRowsList.ListChanged += FFixedRowsList_ListChanged;
		}

		#endregion Init
		#region Event Handler

		/// <summary>
		/// Example: adding 5 to [3, 5] raises ItemAdded at index 2; 5 now occurs twice, so Remove
		/// deletes the first 5, leaving [3, 5]. The ItemDeleted event that Remove raises is ignored
		/// here.
		/// </summary>
		private void FFixedRowsList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemChanged)
			{
				int newValue = FFixedRowsList[e.NewIndex];
				// Keep each fixed row only once...
				while (FFixedRowsList.Count(arg => arg == newValue) > 1)
				{
					FFixedRowsList.Remove(newValue);
				}
			}
		}

		#endregion Event Handler
		#region Utility Routines

		/// <summary>
		/// Stops custom font notifications before the base view is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			CustomFontUtil.Unsubscribe(this);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Selects the given row only when the rule is on, nothing is selected and no delete is
		/// running.
		/// </summary>
		private void CheckAndSetMustHasRowSelected(int aRowHandle)
		{
			if (FMustHasRowSelected == true && this.SelectedRowsCount == 0 && FIsDeletingRow == false)
			{
				this.SelectRow(aRowHandle);
			}
		}

		/// <summary>
		/// Stores both handles with their data source indexes; negative handles map to -1, so the
		/// int.MinValue passed by BeginDeleting becomes index -1.
		/// </summary>
		private void CreatePreviousFocuseInfo(int prevFocused, int focusedRowHandle)
		{
			FPreviousFocusedInfo = new GridViewFocusedInfo(
				prevFocused, GetCorrectDataSourceRowIndex(prevFocused),
				focusedRowHandle, GetCorrectDataSourceRowIndex(focusedRowHandle));
		}

		/// <summary>
		/// Comparison used by List.Sort over data source row indexes. Each index is turned into a
		/// row handle, and the sort column's cell values are compared. Custom mode raises
		/// CustomFixedRowsColumnSort and uses its Result only if Handled; with no handler, or an
		/// unhandled event, it falls back to default value comparison.
		/// </summary>
		private int FixedRowSortAlgorithm(int listSourceRow1, int listSourceRow2)
		{
			// http://documentation.devexpress.com/#WindowsForms/DevExpressXtraGridViewsBaseColumnViewOptionsCustomizationBase_UnboundAllowSortingtopic
			int result = 0;
			// First identify if using custom sorting rule...
			ColumnSortMode sortMode = FSortedColumnForFixedRow.Column.SortMode;
			if (sortMode == ColumnSortMode.Custom)
			{
				if (CustomFixedRowsColumnSort != null)
				{
					CustomFixedRowsColumnSortEventArgs e = new CustomFixedRowsColumnSortEventArgs(
						FSortedColumnForFixedRow.Column,
						listSourceRow1,
						this.GetRowCellValue(this.GetRowHandle(listSourceRow1), FSortedColumnForFixedRow.Column),
						listSourceRow2,
						this.GetRowCellValue(this.GetRowHandle(listSourceRow2), FSortedColumnForFixedRow.Column),
						FSortedColumnForFixedRow.SortOrder);
					CustomFixedRowsColumnSort(this, e);
					if (e.Handled == true)
					{
						result = e.Result;
					}
					else
					{
						// Sorting is not handled - use the built-in logic...
						sortMode = ColumnSortMode.Default;
					}
				}
				else
				{
					// Sorting is not handled - use the built-in logic...
					sortMode = ColumnSortMode.Default;
				}
			}
			// In other cases ...
			if (sortMode == ColumnSortMode.Default)
			{
				// Default and Value modes compare raw cell values with the default object
				// comparer.
				result = Comparer<object>.Default.Compare(
					this.GetRowCellValue(this.GetRowHandle(listSourceRow1), FSortedColumnForFixedRow.Column),
					this.GetRowCellValue(this.GetRowHandle(listSourceRow2), FSortedColumnForFixedRow.Column));
			}
			else if(sortMode == ColumnSortMode.Value)
			{

				result = Comparer<object>.Default.Compare(
					this.GetRowCellValue(this.GetRowHandle(listSourceRow1), FSortedColumnForFixedRow.Column),
					this.GetRowCellValue(this.GetRowHandle(listSourceRow2), FSortedColumnForFixedRow.Column));
			}
			else if(sortMode == ColumnSortMode.DisplayText)
			{

				// DisplayText mode compares the formatted strings with the default string
				// comparer.
				result = Comparer<string>.Default.Compare(
					this.GetRowCellDisplayText(this.GetRowHandle(listSourceRow1), FSortedColumnForFixedRow.Column),
					this.GetRowCellDisplayText(this.GetRowHandle(listSourceRow2), FSortedColumnForFixedRow.Column));
			}
			// Order...
			if (FSortedColumnForFixedRow.SortOrder == ColumnSortOrder.Descending)
			{
				// Flips the order for descending sorts; for example, a result of 1 becomes -1.
				result *= -1;
			}
			return result;
		}

		#endregion Utility Routines
		#region Overrides
		#region Init Objects

		/// <summary>
		/// Options view with the group panel and column auto width off by default.
		/// </summary>
		protected override ColumnViewOptionsView CreateOptionsView()
		{
			return new DevExpressAdvBandedGridOptionsView();
		}

		/// <summary>
		/// SQL Server gets a menu whose auto filter row item is hidden by default; other databases
		/// keep the base menu.
		/// </summary>
		protected override GridOptionsMenu CreateOptionsMenu()
		{
			GridOptionsMenu result = null;
            if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
            {
                result = new DevExpressAdvBandedGridOptionsMenu();
            }
            else
            {
                result = base.CreateOptionsMenu();
            }
            return result;
		}

		protected override GridOptionsDetail CreateOptionsDetail()
		{
			return new DevExpressGridOptionsDetail();
		}
		#endregion Init Objects

		/// <summary>
		/// During a layout restore, focused-row changes requested by the grid are dropped, so focus
		/// stays where it was before the restore.
		/// </summary>
		protected override void DoChangeFocusedRowInternal(int newRowHandle, bool updateCurrentRow)
		{
			if (FIsRestoringLayout == false)
			{
				base.DoChangeFocusedRowInternal(newRowHandle, updateCurrentRow);
			}
		}

		protected override void DoChangeFocusedRow(int currentRowHandle, int newRowHandle, bool raiseUpdateCurrentRow)
		{
			base.DoChangeFocusedRow(currentRowHandle, newRowHandle, raiseUpdateCurrentRow);
		}

		/// <summary>
		/// Skipped entirely while deleting, and EndDeleting replays it once. After the base event,
		/// the selection rule is applied and the snapshot is refreshed, so PreviousFocusedInfo
		/// describes this change.
		/// </summary>
		protected override void RaiseFocusedRowChanged(int prevFocused, int focusedRowHandle)
		{
			if (FIsDeletingRow == false)
			{
				base.RaiseFocusedRowChanged(prevFocused, focusedRowHandle);
				CheckAndSetMustHasRowSelected(focusedRowHandle);
				// Create previous focused info...
				CreatePreviousFocuseInfo(prevFocused, focusedRowHandle);
			}
		}

		/// <summary>
		/// When the last selected row is deselected, the rule reselects the controller row before
		/// subscribers see the event.
		/// </summary>
		protected override void RaiseSelectionChanged(SelectionChangedEventArgs e)
		{
			if (e.Action == CollectionChangeAction.Remove && this.SelectedRowsCount == 0)
			{
				CheckAndSetMustHasRowSelected(e.ControllerRow);
			}
			base.RaiseSelectionChanged(e);
		}

		/// <summary>
		/// A deletion outside a BeginDeleting/EndDeleting bracket replays the last recorded focus
		/// change before base processing, so the selection rule and snapshot run again.
		/// </summary>
		protected override void OnDataController_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemDeleted && FIsDeletingRow == false)
			{
				this.RaiseFocusedRowChanged(FPreviousFocusedInfo.PrevFocusedRowHandle, FPreviousFocusedInfo.FocusedRowHandle);
			}
			base.OnDataController_ListChanged(sender, e);
			if (OnAfterDataControllerListChanged != null)
			{
				OnAfterDataControllerListChanged(sender, e);
			}
		}

		/// <summary>
		/// If only grouped columns are sorted, no sort column is found, and the sorted copy stays
		/// empty, so the display list falls back to insertion order.
		/// </summary>
		protected override void OnAfterSorting()
		{
			base.OnAfterSorting();
			// Reset...
			FSortedColumnForFixedRow = null;
			FSortedFixedRowList.Clear();
			// Find the column...
			foreach (GridColumnSortInfo item in this.SortInfo)
			{
				if (item.IsGrouped == false)
				{
					FSortedColumnForFixedRow = item;
					break;
				}
			}
			// Sort...
			if (FSortedColumnForFixedRow != null)
			{
				FSortedFixedRowList.AddRange(FixedRowsList);
				FSortedFixedRowList.Sort(FixedRowSortAlgorithm);
			}
		}

		/// <summary>
		/// When no sort columns remain, the sorted copy is cleared before base handling, so the
		/// display list reverts to insertion order.
		/// </summary>
		protected override void OnColumnSortInfoCollectionChanged(CollectionChangeEventArgs e)
		{
			// Item will be removed, so must clear the sorted fixed row list...
            if (SortInfo.Count == 0)
			{
				FSortedFixedRowList.Clear();
			}
			base.OnColumnSortInfoCollectionChanged(e);
		}

		/// <summary>
		/// When the main child form exists, it owns the customization form, so the customization
		/// form shows in front of it.
		/// </summary>
		protected override CustomizationForm CreateCustomizationForm()
		{
			CustomizationForm result = base.CreateCustomizationForm();
			// Set its owner...
			if (MainChildForm.Form != null)
			{
				result.Owner = MainChildForm.Form;
			}
			return result;
		}

		#endregion Overrides
		#region Interface Implmentation

		#region IFixedRowView Implmentation

		/// <summary>
		/// Explicit interface member that forwards to the view's own GetRowKey.
		/// </summary>
		object IFixedRowView.GetRowKey(int aRowHandle)
		{
			return GetRowKey(aRowHandle);
		}

		#endregion IFixedRowView Implmentation
		#endregion Interface Implmentation
		#region Scope Routines
		#endregion Scope Routines
		#region Interface Routines

		/// <summary>
		/// Walks the display list from last to first and draws under the first entry whose row info
		/// exists, which is the last fixed row in display order that is currently loaded. The line
		/// runs from just right of the row indicator to the right edge of the data area, along the
		/// row's bottom pixel row.
		/// </summary>
		internal void DrawFixedRowLine(Graphics aGraphics)
		{
			if (this.EnableFixedRows == true && this.FixedRowsList.Count > 0 && this.EnableDrawFixedRowLine == true)
			{
				GridView grid = this;
				GridViewInfo info = this.ViewInfo;
				for (int i = this.FixedRowsActualDisplayList.Count() - 1; i >= 0; i--)
				{
					int rowHandle = grid.GetRowHandle(this.FixedRowsActualDisplayList.ElementAt(i));
					GridRowInfo rowInfo = info.GetGridRowInfo(rowHandle);
					if (rowInfo != null)
					{
						Point start = new Point(
							rowInfo.Bounds.Left + rowInfo.IndicatorRect.Width,
							rowInfo.Bounds.Bottom - 1);
						Point end = new Point(
							rowInfo.DataBounds.Right - 1,
							rowInfo.Bounds.Bottom - 1);
						using (Pen p = new Pen(FixedRowLineColor))
						{
							p.Width = FixedRowLineWidth;
							aGraphics.DrawLine(p, start, end);
						}
						// Only one line is drawn per paint.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Records the focused row as the previous row, with int.MinValue as the current row,
		/// before focus events are suppressed.
		/// </summary>
		public void BeginDeleting()
		{
			this.FIsDeletingRow = true;
			this.CreatePreviousFocuseInfo(this.FocusedRowHandle, int.MinValue);
		}

		/// <summary>
		/// Enters restore mode only when at least one row is selected; otherwise nothing changes.
		/// </summary>
		public void BeginRestoreLayout()
		{
			if (this.GetSelectedRows().Length != 0)
			{
				this.FIsRestoringLayout = true;
				this.CreatePreviousFocuseInfo(this.FocusedRowHandle, int.MinValue);
			}
		}

		public void EndRestroeLayout()
		{
			// The flag is cleared only while at least one row is selected.
			if (this.GetSelectedRows().Length != 0 && this.FIsRestoringLayout == true)
			{
				this.FIsRestoringLayout = false;
			}
		}

		/// <summary>
		/// Clears the flag and raises a focus change from the row focused before the delete to the
		/// current row, which also reapplies the selection rule and refreshes the snapshot.
		/// </summary>
		public void EndDeleting()
		{
			if (this.FIsDeletingRow)
			{
				this.FIsDeletingRow = false;
				this.RaiseFocusedRowChanged(this.FPreviousFocusedInfo.PrevFocusedRowHandle, this.FocusedRowHandle);
			}
		}

		/// <summary>
		/// Negative handles, such as group rows or int.MinValue, return -1 without querying the
		/// data source.
		/// </summary>
		public int GetCorrectDataSourceRowIndex(int aRowHandle)
		{
			int result = -1;
			if (aRowHandle < 0)
			{
				result = -1;
			}
			else
			{
				result = this.GetDataSourceRowIndex(aRowHandle);
			}
			return result;
		}

		#endregion Interface Routines
		#region Public Methods

		/// <summary>
		/// Moves focus first, so that SelectFocusedRowCore selects the newly focused row.
		/// </summary>
		public void SetFocusAndSelectRow(int aRowHandle)
		{
			FocusedRowHandle = aRowHandle;
			SelectFocusedRowCore();
		}

		#endregion Public Methods
		#region IUsedCustomFont implement

		/// <summary>
		/// The user type is not used; the font is applied to the whole view through CustomFontUtil.
		/// </summary>
		public void UseCustomFont( CustomFontUserType type, Font newFont)
		{
			CustomFontUtil.GridViewUseCustomFont(this, newFont);
		}

		#endregion
	}
	#endregion DevExpressGridViewAdvance
	#region DevExpressAdvBandedGridViewInfoRegistrator
	/// <summary>
	/// Creates the custom view, and swaps in the custom view info and painter only when the base
	/// creates the advanced banded types.
	/// </summary>
	public class DevExpressAdvBandedGridViewInfoRegistrator : AdvBandedGridInfoRegistrator
	{
		#region Init

		#endregion Init
		#region Overrided Members

		public override string ViewName
		{
			get { return DevExpressAdvBandedGridView.C_ViewName; }
		}

		public override BaseView CreateView(GridControl grid)
		{
			return new DevExpressAdvBandedGridView(grid);
		}

		public override BaseViewInfo CreateViewInfo(BaseView view)
		{
			// Default...
			BaseViewInfo result = base.CreateViewInfo(view);
			// My own...
			if (result is AdvBandedGridViewInfo)
			{
				result = new DevExpressAdvBandedGridViewInfo((DevExpressAdvBandedGridView)view);
			}
			return result;
		}

		public override BaseViewPainter CreatePainter(BaseView view)
		{
			// Default...
			BaseViewPainter result = base.CreatePainter(view);
			// My own...
			if (result is AdvBandedGridPainter)
			{
				result = new DevExpressAdvBandedGridPainter((DevExpressAdvBandedGridView)view);
			}
			return result;
		}

		#endregion Overrided Members
	}
	#endregion DevExpressAdvBandedGridViewInfoRegistrator
	#region DevExpressAdvBandedGridViewInfo
	/// <summary>
	/// View info that overrides the minimum row height and inserts fixed rows when rows are loaded.
	/// </summary>
	public class DevExpressAdvBandedGridViewInfo : AdvBandedGridViewInfo
	{
		#region Init

		public DevExpressAdvBandedGridViewInfo(DevExpressAdvBandedGridView gridView)
			: base(gridView)
		{
		}

		#endregion Init
		#region Properties

		protected DevExpressAdvBandedGridView ActualView
		{
			get { return View as DevExpressAdvBandedGridView; }
		}

		/// <summary>
		/// With auto height off and a positive RowHeight, that height is the minimum; for example,
		/// RowHeight 30 gives 30, while 0 or less uses the base value.
		/// </summary>
		public override int MinRowHeight
		{
			get
			{
				if (ActualView != null)
				{
					if (ActualView.OptionsView.RowAutoHeight == false && ((GridView)ActualView).RowHeight > 0)
					{
						return ((GridView)ActualView).RowHeight;
					}
					else
					{
						return base.MinRowHeight;
					}
				}
				else
				{
					return
						base.MinRowHeight;
				}
			}
		}

		#endregion Properties
		#region Overrides

		/// <summary>
		/// The possibly replaced list is also written back to e.ResultRows, so the loader's
		/// argument matches the return value.
		/// </summary>
		protected override GridRowCollection LoadRowsCore(GridRowsLoadInfo e)
		{
			GridRowCollection result = base.LoadRowsCore(e);
			if (ActualView.EnableFixedRows == true && ActualView.FixedRowsList.Count > 0)
			{
				result = ReturnRowListWithFixedRows(e, result);
			}
			e.ResultRows = result;
			return result;
		}

		private GridRowCollection ReturnRowListWithFixedRows(GridRowsLoadInfo e, GridRowCollection aOriginalRowList)
		{
			// Makes a second base load and passes it by reference, with the original list, to the
			// shared helper that builds the result.
			GridRowCollection allRows = base.LoadRowsCore(new GridRowsLoadInfo(e.Graphics, int.MinValue));
			return DevExpressGridViewUtils.ReturnRowListWithFixedRows(ActualView, this, e, aOriginalRowList, ref allRows);
		}

		#endregion Overrides
	}
	#endregion DevExpressAdvBandedGridViewInfo
	#region DevExpressAdvBandedGridOptionsView
	/// <summary>
	/// Group panel and auto width default to off; the overrides restate DefaultValue(false) so
	/// serialization treats false as the default.
	/// </summary>
	public class DevExpressAdvBandedGridOptionsView : AdvBandedGridOptionsView
	{
		public DevExpressAdvBandedGridOptionsView()
		{
			this.ShowGroupPanel = false;
			this.ColumnAutoWidth = false;
		}

		#region Serializable Properties

		[DefaultValue(false)]
		[XtraSerializableProperty]
		[Description("Gets or sets a value specifying whether the group panel is displayed.")]
		public override bool ShowGroupPanel
		{
			get
			{
				return base.ShowGroupPanel;
			}
			set
			{
				base.ShowGroupPanel = value;
			}
		}

		[DefaultValue(false)]
		[XtraSerializableProperty]
		[Description("Gets or sets a value specifying whether column widths are automatically modified so that the total columns' width matches the View's width.")]
		public override bool ColumnAutoWidth
		{
			get
			{
				return base.ColumnAutoWidth;
			}
			set
			{
				base.ColumnAutoWidth = value;
			}
		}

		#endregion Serializable Properties
	}
	#endregion DevExpressAdvBandedGridOptionsView
	#region DevExpressAdvBandedGridPainter
	/// <summary>
	/// Painter that draws the normal rows, then the fixed row line when the row area needs drawing.
	/// </summary>
	public class DevExpressAdvBandedGridPainter : AdvBandedGridPainter
	{
		#region Init

		public DevExpressAdvBandedGridPainter(DevExpressAdvBandedGridView gridView)
			: base(gridView)
		{
		}

		#endregion Init
		#region Properties

		protected DevExpressAdvBandedGridView ActualView
		{
			get { return View as DevExpressAdvBandedGridView; }
		}

		#endregion Properties
		#region Overrides

		protected override void DrawRows(GridViewDrawArgs e)
		{
			base.DrawRows(e);
			if (IsNeedDrawRect(e, e.ViewInfo.ViewRects.Rows) &&
				ActualView.EnableFixedRows == true)
			{
				ActualView.DrawFixedRowLine(e.PaintArgs.Graphics);
			}
		}

		#endregion Overrides
	}
	#endregion DevExpressAdvBandedGridPainter
	#region DevExpressAdvBandedGridOptionsMenu
	/// <summary>
	/// Options menu that hides the auto filter row item by default and marks false as its
	/// serialized default.
	/// </summary>
	public class DevExpressAdvBandedGridOptionsMenu : GridOptionsMenu
	{
		public DevExpressAdvBandedGridOptionsMenu()
		{
			this.ShowAutoFilterRowItem = false;
		}

		[DefaultValue(false)]
		[XtraSerializableProperty]
		[Description("Gets whether the \"Show Auto Filter Row\" check item is displayed within the Column Header Context Menu.")]
		public override bool ShowAutoFilterRowItem
		{
			get
			{
				return base.ShowAutoFilterRowItem;
			}
			set
			{
				base.ShowAutoFilterRowItem = value;
			}
		}
	}
	#endregion DevExpressAdvBandedGridOptionsMenu
}
