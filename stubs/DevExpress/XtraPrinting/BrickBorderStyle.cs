// Stand-in for DevExpress.XtraPrinting.BrickBorderStyle (DevExpress, not served).
namespace DevExpress.XtraPrinting
{
    public enum BrickBorderStyle { Inset, Outset, Center }
}
