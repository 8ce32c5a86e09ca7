// Stand-in for DevExpress.XtraEditors.LineLocation (DevExpress, not served): where a label draws its line.
namespace DevExpress.XtraEditors
{
    public enum LineLocation { Default, Left, Top, Right, Bottom, Center }
}
