// Stand-in for DevExpress.XtraEditors.Controls.CheckStyles (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles { Standard, Radio, UserDefined }
}
