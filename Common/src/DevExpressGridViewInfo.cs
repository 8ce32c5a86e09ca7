/*
 * View info for DevExpressGridView that can force a fixed row height and splice fixed rows into
 * the loaded row list. LoadRowsCore lets the base load rows first. When fixed rows are enabled and
 * present, it hands them to DevExpressGridViewUtils along with a second load, and it publishes
 * whichever list results on the load info.
 */
namespace ZenmeMex.Common
{
   using DevExpress.XtraGrid.Views.Base;
   using DevExpress.XtraGrid.Views.Grid.ViewInfo;
   using DevExpress.XtraGrid.Views.Grid;

   public class DevExpressGridViewInfo : GridViewInfo
   {
      public DevExpressGridViewInfo(GridView gridView) : base(gridView) { }

      protected DevExpressGridView ActualView { get { return View as DevExpressGridView; } }

      /// <summary>
      /// Returns RowHeight only when auto height is off and RowHeight is positive; RowHeight 0, or
      /// auto height on, falls back to the base value.
      /// </summary>
      public override int MinRowHeight
      {
         get
         {
            if (this.ActualView != null)
            {
               if ((!this.ActualView.OptionsView.RowAutoHeight) && this.ActualView.RowHeight > 0)
               {
                  return this.ActualView.RowHeight;                  
               }
               else
               {
                  return base.MinRowHeight;
               }
            }
            else
            {
               return base.MinRowHeight;
            }
         }
      }

      protected override GridRowCollection LoadRowsCore(GridRowsLoadInfo e)
      {
         GridRowCollection resultRows = base.LoadRowsCore(e);
         
         GridRowCollection finalRows;
         if (this.ActualView.EnableFixedRows && this.ActualView.FixedRowsList.Count > 0)
         {
            finalRows = this.ReturnRowListWithFixedRows(e, resultRows);
         }
         else
         {
            finalRows = resultRows;
         }

         e.ResultRows = finalRows;
         return finalRows;
      }

      private GridRowCollection ReturnRowListWithFixedRows(GridRowsLoadInfo e, GridRowCollection aOriginalRowList)
      {
         // This extra base load uses the same Graphics with int.MinValue; its result is passed by
         // ref, so the utility may replace it.
         GridRowCollection uncalculatedRows = base.LoadRowsCore(new GridRowsLoadInfo(e.Graphics, int.MinValue));
         return DevExpressGridViewUtils.ReturnRowListWithFixedRows(this.ActualView, this, e, aOriginalRowList, ref uncalculatedRows);
      }
   }
}
