/*
 * Input handler for the custom grid view that derives from the stock GridHandler; its key-down
 * override only forwards to the base behavior.
 */
namespace ZenmeMex.Common
{
   using DevExpress.XtraGrid.Views.Grid.Handler;
   using DevExpress.XtraGrid.Views.Grid;
   using System.Windows.Forms;

   public class DevExpressGridHandler : GridHandler
   {
      public DevExpressGridHandler(GridView gridView) : base(gridView) { }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         base.OnKeyDown(e);
      }
   }
}
