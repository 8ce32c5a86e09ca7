/*
 * Extends the DevExpress grid view with three behaviours that share state: pinned ("fixed")
 * data-source rows, a rule that at least one row stays selected, and holding back focus events
 * while rows are deleted. Fixed rows live in a de-duplicated list of data-source indices; after
 * each sort, a copy is ordered by the first non-grouped sort column, and DrawFixedRowLine
 * underlines the lowest visible one. Focus changes pass through RaiseFocusedRowChanged, which
 * reselects a row when needed and records the previous and new handles. BeginDeleting and
 * EndDeleting must bracket a deletion so those events are held back and then raised once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.Customization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using ZenmeMex.Common.Business;
using System.Linq;

namespace ZenmeMex.Common
{
   /// <summary>
   /// DevExpress GridView，支持固定行、至少选中一行以及删除行时的焦点处理。
   /// </summary>
   public class DevExpressGridView : GridView, IDevExpressGridViewAdvance, IUseCustomFont, IFixedRowView
   {
      /// <summary>
      /// True only between BeginDeleting and EndDeleting; while set, focus-changed events and the
      /// automatic reselection are skipped.
      /// </summary>
      private bool FIsDeletingRow = false;
      private bool FEnableFixedRows;
      /// <summary>
      /// Every handle and index starts at int.MinValue, meaning no focus change has been recorded
      /// yet.
      /// </summary>
      private GridViewFocusedInfo FPreviousFocusedInfo = new GridViewFocusedInfo(int.MinValue, int.MinValue, int.MinValue, int.MinValue);
      private bool FMustHasRowSelected = true;
      /// <summary>
      /// Data-source row indices of the fixed rows, in the order they were added; the ListChanged
      /// handler keeps each value unique.
      /// </summary>
      private readonly BindingList<int> FFixedRowsList = new BindingList<int>();
      /// <summary>
      /// Copy of the fixed rows ordered by the current sort column; it is empty when no sort
      /// applies, so FixedRowsActualDisplayList falls back to insertion order.
      /// </summary>
      private readonly List<int> FSortedFixedRowList = new List<int>();
      /// <summary>
      /// First non-grouped sort entry found by OnAfterSorting; FixedRowSortAlgorithm reads its
      /// column and direction.
      /// </summary>
      private GridColumnSortInfo FSortedColumnForFixedRow = null;
      private bool FEnableDrawFixedRowLine = true;
      private Color FFixedRowLineColor = Color.Black;
      private int FFixedRowLineWidth = 2;
      private TMultiversionLayout FMultiversionLayout;

      /// <summary>
      /// 自定义固定行排序的时候触发的事件。
      /// </summary>
      [Category("Quest")]
      [Description("Provides the ability to sort fixed row data using custom rules.")]
      public event CustomFixedRowsColumnSortEventHandler CustomFixedRowsColumnSort;

      public event ListChangedEventHandler OnAfterDataControllerListChanged;

      public const string C_ViewName = "DevExpressGridView";

      protected override string ViewName
      {
         get
         {
            // The custom view name is reported only when the view is hosted by a
            // DevExpressGridControl; any other grid control gets the base name.
            if (GridControl is DevExpressGridControl)
            {
               return C_ViewName;
            }
            else
            {
               return base.ViewName;
            }
         }
      }


      #region 固定行

      /// <summary>
      /// 获取或设置是否打开固定行功能。
      /// </summary>
      [Category("Quest - Fxied Rows")]
      [Description("Gets or sets a value indicating whether use fixed rows style. Remember, it is use the source row index to fixed the row.")]
      [Browsable(true)]
      [DefaultValue(false)]
      public bool EnableFixedRows
      {
         get { return FEnableFixedRows; }
         set
         {
            if (FEnableFixedRows != value)
            {
               FEnableFixedRows = value;
               // With fixed rows on, partial redraw during scrolling is turned off so each scroll
               // repaints the whole view, including the custom-drawn fixed-row line.
               if (FEnableFixedRows)
               {
                  OptionsBehavior.AllowPartialRedrawOnScrolling = false;
               }
               else
               {
                  OptionsBehavior.AllowPartialRedrawOnScrolling = true;
               }
            }
         }
      }

      /// <summary>
      /// 获取固定行ID列表。
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public IList<int> FixedRowsList
      {
         get { return FFixedRowsList; }
      }

      /// <summary>
      /// 是否绘制固定行的下划线。
      /// </summary>
      [Category("Quest - Fxied Rows")]
      [Description("Gets or sets a value indicating whether allow draw the fixed row line.")]
      [Browsable(true)]
      [DefaultValue(true)]
      public bool EnableDrawFixedRowLine
      {
         get { return FEnableDrawFixedRowLine; }
         set { FEnableDrawFixedRowLine = value; }
      }

      /// <summary>
      /// 获取或设置固定行的下划线的颜色。
      /// </summary>
      [Category("Quest - Fxied Rows")]
      [Description("Gets or sets the color of fixed row line.")]
      [Browsable(true)]
      [DefaultValue(typeof(Color), "Black")]
      public Color FixedRowLineColor
      {
         get { return FFixedRowLineColor; }
         set { FFixedRowLineColor = value; }
      }

      /// <summary>
      /// 获取或设置固定行的下划线的宽度。
      /// </summary>
      [Category("Quest - Fxied Rows")]
      [Description("Gets or sets the width of fixed row line.")]
      [Browsable(true)]
      [DefaultValue(2)]
      public int FixedRowLineWidth
      {
         get { return FFixedRowLineWidth; }
         set { FFixedRowLineWidth = value; }
      }

      /// <summary>
      /// 获取固定行ID列表。
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public IEnumerable<int> FixedRowsActualDisplayList
      {
         get
         {
            // Nonempty only after a sort by a non-grouped column, so the sorted order wins
            // whenever one exists.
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

      #endregion

      /// <summary>
      /// 获取最后一次的焦点变化的信息。
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public GridViewFocusedInfo PreviousFocusedInfo
      {
         get { return FPreviousFocusedInfo; }
      }

      /// <summary>
      /// 获取或设置是否必须至少选择一行。
      /// </summary>
      [Category("Quest")]
      [Description("Gets or sets whether must has one row selected at least.")]
      [Browsable(true)]
      [DefaultValue(true)]
      public bool MustHasRowSelected
      {
         get { return FMustHasRowSelected; }
         set
         {
            if (FMustHasRowSelected != value)
            {
               FMustHasRowSelected = value;
               // Turning the rule on while nothing is selected selects the focused row at once.
               CheckAndSetMustHasRowSelected(FocusedRowHandle);
            }
         }
      }

      private bool NeedAvoidFocuseRowChanged
      {
         get
         {
            var result = false;

            // True only in multi-select mode while Shift or Ctrl is held and the grid control has
            // focus, which is the case of a range or toggle selection.
            if (OptionsSelection.MultiSelect)
            {
               if (((Control.ModifierKeys & Keys.Shift) == Keys.Shift && GridControl.Focused) ||
                   ((Control.ModifierKeys & Keys.Control) == Keys.Control && GridControl.Focused))
               {
                  result = true;
               }
            }

            return result;
         }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public TMultiversionLayout MultiversionLayout
      {
         get
         {
            // Created lazily on first access and then reused for the life of the view.
            if (FMultiversionLayout == null)
            {
               FMultiversionLayout = new TMultiversionLayout(this);
            }
            return FMultiversionLayout;
         }
      }

      public DevExpressGridView()
         : this(null)
      {
         OptionsBehavior.FocusLeaveOnTab = true;
         OptionsNavigation.UseTabKey = false;
      }

      public DevExpressGridView(GridControl grid)
         : base(grid)
      {
         OptionsBehavior.FocusLeaveOnTab = true;
         OptionsNavigation.UseTabKey = false;
         // With an Oracle database the auto-filter-row item is hidden from the column menu.
         if (TCommon.DatabaseType == TDatabaseType.Oracle)
         {
            OptionsMenu.ShowAutoFilterRowItem = false;
         }

         FFixedRowsList.ListChanged += FFixedRowsList_ListChanged;
      }

      private void FFixedRowsList_ListChanged(object sender, ListChangedEventArgs e)
      {
         // Keeps values unique: Remove deletes the first match, so the earlier copy goes and the
         // newly added one stays. Example: [3, 5] plus 3 gives [3, 5, 3], then [5, 3].
         if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemChanged)
         {
            var item = FFixedRowsList[e.NewIndex];
            while (FFixedRowsList.Count(arg => arg == item) > 1)
            {
               FFixedRowsList.Remove(item);
            }
         }
      }

      protected override void Dispose(bool disposing)
      {
         // The custom font subscription is released here, then the base view is disposed.
         CustomFontUtil.Unsubscribe(this);
         base.Dispose(disposing);
      }

      private void CheckAndSetMustHasRowSelected(int aRowHandle)
      {
         // Selects a row only when the rule is on, the selection is empty and no deletion is in
         // progress; a deletion leaves it to EndDeleting.
         if (FMustHasRowSelected && SelectedRowsCount == 0 && ! FIsDeletingRow)
         {
            SelectRow(aRowHandle);
         }
      }

      private void CreatePreviousFocuseInfo(int prevFocused, int focusedRowHandle)
      {
         // Stores both row handles with their data-source indices; a negative handle such as the
         // int.MinValue sentinel maps to index -1.
         FPreviousFocusedInfo = new GridViewFocusedInfo(prevFocused, GetCorrectDataSourceRowIndex(prevFocused), focusedRowHandle, GetCorrectDataSourceRowIndex(focusedRowHandle));
      }

      /// <summary>
      /// Comparison for List.Sort over data-source indices: each index is turned into a row handle
      /// and cell values are compared in the sort column. Example: ascending, fixed [7, 2] with
      /// values "B" and "A" sorts to [2, 7].
      /// </summary>
      private int FixedRowSortAlgorithm(int listSourceRow1, int listSourceRow2)
      {
         int result = 0;

         var sortMode = FSortedColumnForFixedRow.Column.SortMode;
         // Custom mode asks the CustomFixedRowsColumnSort handlers first; if there is no handler
         // or it leaves Handled false, the rows are compared by value.
         if (sortMode == ColumnSortMode.Custom)
         {
            if (CustomFixedRowsColumnSort != null)
            {
               var arg = new CustomFixedRowsColumnSortEventArgs(FSortedColumnForFixedRow.Column,
                                                                listSourceRow1,
                                                                GetRowCellValue(GetRowHandle(listSourceRow1),
                                                                                FSortedColumnForFixedRow.Column),
                                                                listSourceRow2,
                                                                GetRowCellValue(GetRowHandle(listSourceRow2),
                                                                                FSortedColumnForFixedRow.Column),
                                                                FSortedColumnForFixedRow.SortOrder);
               CustomFixedRowsColumnSort(this, arg);
               if (arg.Handled)
               {
                  result = arg.Result;
               }
               else
               {
                  // A handled custom result keeps sortMode at Custom, so the comparisons below
                  // skip it and arg.Result passes through.
                  sortMode = ColumnSortMode.Default;
               }
            }
            else
            {
               sortMode = ColumnSortMode.Default;
            }
         }

         if (sortMode != ColumnSortMode.Default &&
             sortMode != ColumnSortMode.Value)
         {
            // DisplayText compares the formatted cell text as strings; modes other than Default,
            // Value, DisplayText and a handled Custom leave the result at 0.
            if (sortMode == ColumnSortMode.DisplayText)
            {
               result = Comparer<string>.Default.Compare(GetRowCellDisplayText(GetRowHandle(listSourceRow1), FSortedColumnForFixedRow.Column), GetRowCellDisplayText(GetRowHandle(listSourceRow2), FSortedColumnForFixedRow.Column));
            }
         }
         else
         {
            // Raw cell values are compared through Comparer<object>.Default, which needs
            // IComparable values; a null sorts before any other value.
            result = Comparer<object>.Default.Compare(GetRowCellValue(GetRowHandle(listSourceRow1), FSortedColumnForFixedRow.Column), GetRowCellValue(GetRowHandle(listSourceRow2), FSortedColumnForFixedRow.Column));
         }

         // Applied after every mode, so a handled custom result is negated too when the sort is
         // descending.
         if (FSortedColumnForFixedRow.SortOrder == ColumnSortOrder.Descending)
         {
            result *= -1;
         }

         return result;
      }

      protected override ColumnViewOptionsView CreateOptionsView()
      {
         return new DevExpressGridOptionsView();
      }

      protected override GridOptionsMenu CreateOptionsMenu()
      {
         GridOptionsMenu result = null;
         // The custom menu options are used only with SQL Server; other databases get the standard
         // menu options.
         if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
         {
            result = new DevExpressGridOptionsMenu();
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

      protected override void DoChangeFocusedRowInternal(int newRowHandle, bool updateCurrentRow)
      {
         base.DoChangeFocusedRowInternal(newRowHandle, updateCurrentRow);
      }

      protected override void DoChangeFocusedRow(int currentRowHandle, int newRowHandle, bool raiseUpdateCurrentRow)
      {
         base.DoChangeFocusedRow(currentRowHandle, newRowHandle, raiseUpdateCurrentRow);
      }

      protected override void RaiseFocusedRowChanged(int prevFocused, int focusedRowHandle)
      {
         // While a deletion is in progress the event, the reselection and the update of the
         // recorded focus info are all skipped; EndDeleting raises the event later.
         if (!FIsDeletingRow)
         {
            base.RaiseFocusedRowChanged(prevFocused, focusedRowHandle);
            // Runs after the base event, so handlers of the focus event may still see an empty
            // selection before the focused row is selected.
            CheckAndSetMustHasRowSelected(focusedRowHandle);
            CreatePreviousFocuseInfo(prevFocused, focusedRowHandle);
         }
      }

      protected override void RaiseSelectionChanged(SelectionChangedEventArgs e)
      {
         // When a removal leaves the selection empty, a row is reselected before listeners get the
         // event, so they see the rule already kept.
         if (e.Action == CollectionChangeAction.Remove && SelectedRowsCount == 0)
         {
            CheckAndSetMustHasRowSelected(e.ControllerRow);
         }

         base.RaiseSelectionChanged(e);
      }

      protected override void OnDataController_ListChanged(object sender, ListChangedEventArgs e)
      {
         // A deletion made outside BeginDeleting and EndDeleting replays the last recorded focus
         // change before the base view handles the deletion.
         if (e.ListChangedType == ListChangedType.ItemDeleted && !FIsDeletingRow)
         {
            RaiseFocusedRowChanged(FPreviousFocusedInfo.PrevFocusedRowHandle, FPreviousFocusedInfo.FocusedRowHandle);
         }
         base.OnDataController_ListChanged(sender, e);
         // Raised after the base view has handled the change, so subscribers see the updated row
         // state.
         if (OnAfterDataControllerListChanged != null)
         {
            OnAfterDataControllerListChanged(sender, e);
         }
      }

      protected override void OnAfterSorting()
      {
         base.OnAfterSorting();
         // The old sort result is dropped first, so a view that is now sorted only by grouped
         // columns shows fixed rows in insertion order.
         FSortedColumnForFixedRow = null;
         FSortedFixedRowList.Clear();

         foreach (GridColumnSortInfo columnSortInfo in SortInfo)
         {
            if (!columnSortInfo.IsGrouped)
            {
               FSortedColumnForFixedRow = columnSortInfo;
               break;
            }
         }

         if (FSortedColumnForFixedRow != null)
         {
            // Sorts a copy; FixedRowsList itself keeps its insertion order.
            FSortedFixedRowList.AddRange(FixedRowsList);
            FSortedFixedRowList.Sort(FixedRowSortAlgorithm);
         }
      }

      protected override void OnColumnSortInfoCollectionChanged(CollectionChangeEventArgs e)
      {
         // Removing the last sort entry clears the sorted copy before the base view reacts, so the
         // display order goes back to insertion order.
         if (SortInfo.Count == 0)
         {
            FSortedFixedRowList.Clear();
         }

         base.OnColumnSortInfoCollectionChanged(e);
      }

      protected override CustomizationForm CreateCustomizationForm()
      {
         var result = base.CreateCustomizationForm();
         // Giving the customization form the main child form as owner keeps it above that form and
         // closes it along with it.
         if (MainChildForm.Form != null)
         {
            result.Owner = MainChildForm.Form;
         }

         return result;
      }

      #region IFixedRowView members

      object IFixedRowView.GetRowKey(Int32 aRowHandle)
      {
         return GetRowKey(aRowHandle);
      }

      #endregion

      internal void DrawFixedRowLine(Graphics aGraphics)
      {
         // Draws nothing unless fixed rows are on, at least one is present and the line is
         // enabled.
         if (EnableFixedRows && FixedRowsList.Count > 0 && EnableDrawFixedRowLine)
         {
            var view = this;
            var viewInfo = ViewInfo;
            //从下到上找到FFixedRowsList中第一个可见的行句柄。因为FFixedRowsList是由上往下排列的。
            for (var idx = FixedRowsActualDisplayList.Count() - 1; idx >= 0; idx--)
            {
               var wRowHandle = view.GetRowHandle(FixedRowsActualDisplayList.ElementAt(idx));
               var wRowInfo = viewInfo.GetGridRowInfo(wRowHandle);
               if (wRowInfo != null)
               {
                  // The line runs along the row's bottom pixel from just right of the row
                  // indicator to the right edge of the data cells.
                  var p1 = new Point(wRowInfo.Bounds.Left + wRowInfo.IndicatorRect.Width, wRowInfo.Bounds.Bottom - 1);
                  var p2 = new Point(wRowInfo.DataBounds.Right - 1, wRowInfo.Bounds.Bottom - 1);

                  using (var p = new Pen(FixedRowLineColor))
                  {
                     p.Width = FixedRowLineWidth;
                     aGraphics.DrawLine(p, p1, p2);
                  }

                  break;
               }
            }
         }
      }

      /// <summary>
      /// 开始删除行，则不会触发焦点的改变事件。
      /// </summary>
      public void BeginDeleting()
      {
         FIsDeletingRow = true;
         // Records the row focused before deletion as the previous handle; int.MinValue marks the
         // new handle as not known yet.
         CreatePreviousFocuseInfo(FocusedRowHandle, int.MinValue);
      }

      /// <summary>
      /// 结束删除行，会触发焦点的改变事件。
      /// </summary>
      public void EndDeleting()
      {
         // Does nothing unless BeginDeleting ran; the flag is cleared first so the
         // RaiseFocusedRowChanged calls below are not suppressed.
         if (FIsDeletingRow)
         {
            FIsDeletingRow = false;
            // If the focused row survived and is selected, one event goes from the recorded
            // pre-deletion handle to it; otherwise focus moves to the first selected row, or stays
            // on the current row when nothing is selected, with int.MinValue as the previous
            // handle.
            if (IsRowSelected(FocusedRowHandle))
            {
               RaiseFocusedRowChanged(FPreviousFocusedInfo.PrevFocusedRowHandle, FocusedRowHandle);
            }
            else
            {
               if (SelectedRowsCount > 0)
               {
                  DoChangeFocusedRow(int.MinValue, GetSelectedRows()[0], true);
                  RaiseFocusedRowChanged(int.MinValue, GetSelectedRows()[0]);
               }
               else
               {
                  DoChangeFocusedRow(int.MinValue, FocusedRowHandle, true);
                  RaiseFocusedRowChanged(int.MinValue, FocusedRowHandle);
               }
            }
         }
      }

      public void SetFocusAndSelectRow(int aRowHandle)
      {
         // Focus is set first because SelectFocusedRowCore selects whichever row is focused at
         // that moment.
         FocusedRowHandle = aRowHandle;
         SelectFocusedRowCore();
      }

      /// <summary>
      /// 对View使用自定义字体。
      /// </summary>
      /// <param name="type">使用替换该字体的类型。</param>
      /// <param name="newFont">要替换旧字体的新字体。</param>
      public void UseCustomFont(CustomFontUserType type, Font newFont)
      {
         // Applies newFont to this view through CustomFontUtil.
         CustomFontUtil.GridViewUseCustomFont(this, newFont);
      }

      /// <summary>
      /// 获取固定单元格的 Popup 类型的控件（比如 SearchLookUpEdit, PopupContainerEdit 之类的控件）左上角的坐标。
      /// 这里主要考虑滚动 Grid 的情况。
      /// </summary>
      /// <param name="aGridView"></param>
      /// <param name="aRowHandle"></param>
      /// <param name="aColumn"></param>
      /// <param name="p"></param>
      /// <returns></returns>
      public static Boolean GetCellPopupPoint(GridView aGridView, Int32 aRowHandle, GridColumn aColumn, out Point p)
      {
         p = new Point();

         //此种方法主要利用到了 DevExpress 中 GridView.GetViewInfo 的方法获取到相应的数据属性。
         var wGridViewInfo = aGridView.GetViewInfo() as GridViewInfo;
         // Returns false with an empty point when the view info is not a GridViewInfo or the cell
         // has no cell info, which is what happens when the cell is not on screen; otherwise p is
         // the cell's bottom-left corner.
         if (wGridViewInfo != null)
         {
            var wGridCellInfo = wGridViewInfo.GetGridCellInfo(aRowHandle, aColumn);
            if (wGridCellInfo != null)
            {
               p = new System.Drawing.Point(wGridCellInfo.Bounds.X, wGridCellInfo.Bounds.Bottom);
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// 当DataSource绑定的是一个已经排序了的DataView或者是被调整过顺序的DataView，或者grid设置了order by，
      /// GetDataSourceRowIndex返回的值可能与DataView的期望不符，造成取出来的值不对，所以需要取正确的ID。。
      /// </summary>
      /// <param name="aRowHandle"></param>
      /// <returns></returns>
      public int GetCorrectDataSourceRowIndex(Int32 aRowHandle)
      {
         var result = -1;
         // Negative handles, such as group rows or the int.MinValue sentinel, give -1 instead of
         // being passed to GetDataSourceRowIndex.
         if (aRowHandle < 0)
         {
            result = -1;
         }
         else
         {
            result = GetDataSourceRowIndex(aRowHandle);
         }

         return result;
      }

      /// <summary>
      /// 当DataSource绑定的是一个已经排序了的DataView或者是被调整过顺序的DataView，这个方法其实不再使用了，
      /// 当Grid设置GridView.OptionsBehavior.AlignGroupSummaryInGroupRow = false,orderby的临时表时排序关系不对
      /// </summary>
      /// <param name="aDataSourceRowIndex"></param>
      /// <returns></returns>
      public Int32 GetCorrectRowHandle(Int32 aDataSourceRowIndex)
      {
         var result = -1;

         // Without sorting, the handle is found directly; with sorting, handles 0 to RowCount - 1
         // are scanned in turn until one maps to the index. The result stays -1 if none does.
         if (SortInfo.Count == 0)
         {
            result = GetRowHandle(aDataSourceRowIndex);
         }
         else
         {
            for (var i = 0; i < RowCount; i++)
            {
               if (GetCorrectDataSourceRowIndex(i) == aDataSourceRowIndex)
               {
                  result = i;
                  break;
               }
            }
         }

         return result;
      }
   }
}
