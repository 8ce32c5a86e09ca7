// Stand-in for DevExpress.XtraEditors.Controls.ButtonPredefines (DevExpress, not served): the glyph of an editor button.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Ellipsis, Plus, Minus, Close, Delete, OK, Up, Down, Left, Right, SpinUp, SpinDown, DropDown, Search, Clear }
}
