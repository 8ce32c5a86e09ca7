/*
 * Carries the data for a custom comparison of two rows in one grid column: the column, the two
 * data-source row indexes with their cell values, and the sort direction, all fixed at
 * construction.
 */
namespace ZenmeMex.Common
{
   using System;
   using DevExpress.XtraGrid.Columns;
   using DevExpress.Data;

   public class CustomFixedRowsColumnSortEventArgs : EventArgs
   {
      private GridColumn column;
      private bool handled;
      private int listSourceRow1;
      private int listSourceRow2;
      private int result;
      private ColumnSortOrder sortOrder;
      private object value1;
      private object value2;

      public GridColumn Column
      {
         get { return this.column; }
      }

      /// <summary>
      /// Handled and Result are the only writable members, so a handler reports its comparison back
      /// through them.
      /// </summary>
      public bool Handled
      {
         get { return this.handled; }
         set { this.handled = value; }
      }

      public int ListSourceRowIndex1
      {
         get { return this.listSourceRow1; }
      }

      public int ListSourceRowIndex2
      {
         get { return this.listSourceRow2; }
      }

      public int Result
      {
         get { return this.result; }
         set { this.result = value; }
      }

      public object RowObject1
      {
         get { return this.GetRow(this.listSourceRow1); }
      }

      public object RowObject2
      {
         get { return this.GetRow(this.listSourceRow2); }
      }

      public ColumnSortOrder SortOrder
      {
         get { return this.sortOrder; }
      }

      public object Value1
      {
         get { return this.value1; }
      }

      public object Value2
      {
         get { return this.value2; }
      }
	
      /// <summary>
      /// Handled starts false and Result zero until a handler sets them.
      /// </summary>
      public CustomFixedRowsColumnSortEventArgs(GridColumn column, int listSourceRow1, object value1, int listSourceRow2, object value2, ColumnSortOrder sortOrder)
      {
         this.column = column;
         this.sortOrder = sortOrder;
         this.listSourceRow1 = listSourceRow1;
         this.value1 = value1;
         this.listSourceRow2 = listSourceRow2;
         this.value2 = value2;
         this.sortOrder = sortOrder;
      }

      /// <summary>
      /// Resolves a data-source index to its row object on each access by turning it into a row
      /// handle of the column's view; returns null when the column or its view is null.
      /// </summary>
      private object GetRow(int listIndex)
      {
         if (this.column != null && this.column.View != null)
         {
            return this.column.View.GetRow(this.column.View.GetRowHandle(listIndex));
         }
         return null;
      }
   }
}
