// Stand-in for DevExpress.XtraTreeList.HitInfoType (DevExpress, not served): what lies at a point of a tree.
namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Empty, Cell, Button, StateImage, SelectImage, Column, RowIndicator, RowFooter }
}
