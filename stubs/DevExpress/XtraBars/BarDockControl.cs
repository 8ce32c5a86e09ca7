// Stand-in for DevExpress.XtraBars.BarDockControl (DevExpress, not served): the strip along a form's edge that holds the
// bars docked there; it sizes to them. A right click shows the manager's toolbars menu.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Panel
    {
        public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; CausesValidation = false; }

        public BarManager Manager { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right) Manager?.ShowToolbarsMenu(PointToScreen(e.Location));
        }
    }
}
