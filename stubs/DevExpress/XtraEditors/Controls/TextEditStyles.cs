// Stand-in for DevExpress.XtraEditors.Controls.TextEditStyles (DevExpress, not served): whether the text box of a
// button editor can be typed in.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
}
