// Stand-in for DevExpress.XtraEditors.Controls.ShowDropDown (DevExpress, not served): when a popup opens by a click.
namespace DevExpress.XtraEditors.Controls
{
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
}
