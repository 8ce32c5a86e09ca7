/*
 * Registers the view type under the name DevExpressGridView and builds its parts for a grid
 * control. Each Create method first asks the base registrator. It swaps in the custom view info,
 * handler or painter when the base result is the stock grid type, and otherwise keeps the base
 * result.
 */
namespace ZenmeMex.Common
{
   using DevExpress.XtraGrid.Registrator;
   using DevExpress.XtraGrid;
   using DevExpress.XtraGrid.Views.Base;
   using DevExpress.XtraGrid.Views.Grid;
   using DevExpress.XtraGrid.Views.Grid.ViewInfo;
   using DevExpress.XtraGrid.Views.Base.ViewInfo;
   using DevExpress.XtraGrid.Views.Grid.Drawing;
   using DevExpress.XtraGrid.Views.Grid.Handler;
   using DevExpress.XtraGrid.Views.Base.Handler;

   public class DevExpressGridViewInfoRegistrator : GridInfoRegistrator
   {
      public override string ViewName
      {
         get { return "DevExpressGridView"; }
      }

      public override BaseView CreateView(GridControl grid)
      {
         return new DevExpressGridView(grid);
      }

      public override BaseViewInfo CreateViewInfo(BaseView view)
      {
         BaseViewInfo result = base.CreateViewInfo(view);
         // The is test also matches subclasses of GridViewInfo, and the cast of view to
         // DevExpressGridView throws if another view type arrives.
         if ((result is GridViewInfo))
         {
            result = new DevExpressGridViewInfo((DevExpressGridView)view);
         }
         return result;
      }

      public override BaseViewHandler CreateHandler(BaseView view)
      {
         BaseViewHandler result = base.CreateHandler(view);
         if ((result is GridHandler))
         {
            result = new DevExpressGridHandler((DevExpressGridView)view);
         }
         return result;
      }

      public override BaseViewPainter CreatePainter(BaseView view)
      {
         BaseViewPainter result = base.CreatePainter(view);
         if ((result is GridPainter))
         {
            result = new DevExpressGridPainter((DevExpressGridView)view);
         }
         return result;
      }
   }
}
