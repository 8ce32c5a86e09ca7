/*
 * Paint style that supplies the custom painter and view info for a grid view.
 */
namespace ZenmeMex.Common
{
   using DevExpress.XtraGrid.Views.Base;
   using DevExpress.XtraGrid.Views.Base.ViewInfo;
   using DevExpress.XtraGrid.Views.Grid.ViewInfo;
   using DevExpress.XtraGrid.Views.Grid.Drawing;
   using DevExpress.XtraGrid.Views.Grid.Handler;
   using DevExpress.XtraGrid.Views.Base.Handler;
   using System.Windows.Forms;
   using DevExpress.XtraGrid.Registrator;

   public class DevExpressGridPaintStyle : GridPaintStyle
   {
      public override BaseViewPainter CreatePainter(BaseView view)
      {
         // Both factory methods cast the view to DevExpressGridView, so any other view type throws
         // InvalidCastException.
         return new DevExpressGridPainter((DevExpressGridView)view);
      }

      public override BaseViewInfo CreateViewInfo(BaseView view)
      {
         return new DevExpressGridViewInfo((DevExpressGridView)view);
      }
   }
}
