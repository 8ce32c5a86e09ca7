using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;
using System;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;

namespace ZenmeMex.Common
{
    public static class DevExpressGridViewUtils
    {

        /// <summary>
        /// Uses the minimum row height when the load info asks for it, otherwise measures the row.
        /// </summary>
        static int GetRowHeight(GridViewInfo aGridViewInfo, GridRowsLoadInfo aGridRowsLoadInfo, GridRow aRow)
        {
            return aGridRowsLoadInfo.UseMinRowHeight ?
                        aGridViewInfo.MinRowHeight :
                        aGridViewInfo.CalcTotalRowHeight(aGridViewInfo.GInfo.Graphics,
                        0, aRow.RowHandle, aRow.VisibleIndex, aRow.Level, aRow.ForcedRow);
        }
    
        //enable last and new row to show in vertical scrolling mode
        //
        //If LastRow and NewRow to be display in vertical scrolling mode, we need to re-implement
        //the DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowsLoadInfo.LoadRows(GridRowCollection aOriginal,
        //DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowsLoadInfo aGridRowsLoadInfo,GridViewInfo aGridViewInfo)
        //From the Aggrid construct, we will get :
          
		//	1	'View' = {DevExpress.XtraGrid.Views.Grid.GridView}	DevExpress.XtraGrid.Views.Grid.GridView {DevExpress.XtraGrid.Views.Grid.GridView}
        //  2	 'aOriginalRowList' = {DevExpress.XtraGrid.Views.Grid.GridRow[7] }  DevExpress.XtraGrid.Views.Grid.GridRowCollection {DevExpress.XtraGrid.Views.Grid.GridRow[]}
        //
        //From IFixRowView, we will also get a list fixed row data(aFixedRowView.FixedRowsActualDisplayList) to hold LastRow and NewRow.
        //
        //To display LastRow and NewRow properly, the number of rows we showed on the view doesn't count LastRow and NewRow(this is original DevExpress logic).
        //For example, if we fixed LastRow and NewRow, for there are originally already 10 rows, we need to add LastRow and NewRow to aFinalRowList with 10 rows.
        //the Aggrid construct will provide 9. We need to add 1(10-9=1) row dynamically.
        public static GridRowCollection ReturnRowListWithFixedRows(IFixedRowView aFixedRowView,
            GridViewInfo aGridViewInfo, GridRowsLoadInfo aGridRowsLoadInfo, GridRowCollection aOriginalRowList, ref GridRowCollection aFinalRowList)
        {
          // firstScrolledIndex becomes the first visible index used for scrolled rows. When
          // scrolling down, each fixed row at or above firstScrolledIndex moves it to the next
          // visible row. When scrolling up, each fixed row at or below firstScrolledIndex moves
          // it back.
          int firstScrolledIndex = aGridRowsLoadInfo.TopVisibleRowIndex;
          foreach (int fixedRowsIndexOnDisplay in aFixedRowView.FixedRowsActualDisplayList)
          {
            int fixedRowHandle = aGridViewInfo.View.GetRowHandle(fixedRowsIndexOnDisplay);
            if (fixedRowHandle != int.MinValue)
            {
              int visibleIndex = aGridViewInfo.View.GetVisibleIndex(fixedRowHandle);
              if (visibleIndex >= 0)
              {
                if (aGridRowsLoadInfo.TopVisibleRowIndex > aGridViewInfo.View.PrevTopRowIndex)
                {
                  if (visibleIndex <= firstScrolledIndex)
                    firstScrolledIndex = aGridViewInfo.View.GetNextVisibleRow(firstScrolledIndex);
                }
                else if (aGridRowsLoadInfo.TopVisibleRowIndex < aGridViewInfo.View.PrevTopRowIndex && visibleIndex >= firstScrolledIndex)
                  firstScrolledIndex = aGridViewInfo.View.GetPrevVisibleRow(firstScrolledIndex);
              }
            }
          }
          // When CalcOnly, the passed list is kept, so it must be non-null for the Count check
          // below.
          if (!aGridRowsLoadInfo.CalcOnly)
            aFinalRowList = new GridRowCollection();
          List<GridRow> gridRowList = new List<GridRow>();
          if (aOriginalRowList != null)
          {
            foreach (GridRow gridRow in aOriginalRowList)
            {
              // Rows whose data-source index is pinned are dropped here because they are drawn
              // first. Rows already in the final list by handle are also skipped.
              if (!aFixedRowView.FixedRowsActualDisplayList.Contains(aGridViewInfo.View.GetDataSourceRowIndex(gridRow.RowHandle)))
              {
                if (aFinalRowList.Count <= 0 || aFinalRowList.RowByHandle(gridRow.RowHandle) == null)
                  gridRowList.Add(gridRow);
              }
            }
          }
          aGridRowsLoadInfo.ResultRowsHeight = 0;
          aGridRowsLoadInfo.ResultRowCount = 0;
          int nextVisibleIndex = aGridRowsLoadInfo.TopVisibleRowIndex;
          // A negative MaxRowsHeight means the height of the view's row area.
          int maxRowsHeight = aGridRowsLoadInfo.MaxRowsHeight < 0 ? aGridViewInfo.ViewRects.Rows.Height : aGridRowsLoadInfo.MaxRowsHeight;
          // Graphics is added only when rows are measured, and the finally block releases it even
          // if measuring throws.
          if (!aGridRowsLoadInfo.UseMinRowHeight)
            aGridViewInfo.GInfo.AddGraphics(aGridRowsLoadInfo.Graphics);
          try
          {
            foreach (int fixedRowsIndexOnDisplay in aFixedRowView.FixedRowsActualDisplayList)
            {
              // The limit is checked before a row is added, so the last pinned row can overrun it.
              // With a limit of 100 and rows of 40, three rows are added for 120.
              if (aGridRowsLoadInfo.ResultRowsHeight <= maxRowsHeight)
              {
                int fixedRowHandle = aGridViewInfo.View.GetRowHandle(fixedRowsIndexOnDisplay);
                if (fixedRowHandle != int.MinValue)
                {
                  // Pinned rows are measured at level -1 but stored at level 0.
                  int rowHeight = aGridRowsLoadInfo.UseMinRowHeight ? aGridViewInfo.MinRowHeight : aGridViewInfo.CalcTotalRowHeight(aGridViewInfo.GInfo.Graphics, 0, fixedRowHandle, nextVisibleIndex, -1, false);
                  if (!aGridRowsLoadInfo.CalcOnly)
                    aFinalRowList.Add(fixedRowHandle, nextVisibleIndex, 0, aGridRowsLoadInfo.UseMinRowHeight ? 0 : rowHeight, aFixedRowView.GetRowKey(fixedRowHandle), false);
                  ++aGridRowsLoadInfo.ResultRowCount;
                  aGridRowsLoadInfo.ResultRowsHeight += rowHeight;
                  // Pinned rows take display slots from TopVisibleRowIndex on. With a top of 5 and
                  // two pinned rows, those get 5 and 6 and the first scrolled row gets 7.
                  ++nextVisibleIndex;
                }
              }
              else
                break;
            }
          }                    
          finally
          {
            if (!aGridRowsLoadInfo.UseMinRowHeight)
              aGridViewInfo.GInfo.ReleaseGraphics();
          }
          if (!aGridRowsLoadInfo.UseMinRowHeight)
            aGridViewInfo.GInfo.AddGraphics(aGridRowsLoadInfo.Graphics);
          try
          {
            // Scrolled rows get no height limit here; every remaining row at or after
            // firstScrolledIndex is appended.
            foreach (GridRow gridRow in gridRowList)
            {
              if (gridRow.VisibleIndex >= firstScrolledIndex)
              {
                int rowHeight = GetRowHeight(aGridViewInfo, aGridRowsLoadInfo, gridRow);
                aFinalRowList.Add(gridRow.RowHandle, nextVisibleIndex, gridRow.Level, rowHeight, gridRow.RowKey, gridRow.ForcedRow);
                ++aGridRowsLoadInfo.ResultRowCount;
                aGridRowsLoadInfo.ResultRowsHeight += rowHeight;
                ++nextVisibleIndex;
              }
            }
          }
          finally
          {
            if (!aGridRowsLoadInfo.UseMinRowHeight)
              aGridViewInfo.GInfo.ReleaseGraphics();
          }
          return aFinalRowList;
        }
    }
}
