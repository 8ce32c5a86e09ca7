// Stand-in for DevExpress.XtraPrinting.TextAlignment (DevExpress, not served): where text sits in a brick.
namespace DevExpress.XtraPrinting
{
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
}
