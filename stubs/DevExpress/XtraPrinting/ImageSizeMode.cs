// Stand-in for DevExpress.XtraPrinting.ImageSizeMode (DevExpress, not served): how a report picture fits its box.
namespace DevExpress.XtraPrinting
{
    public enum ImageSizeMode { Normal, StretchImage, AutoSize, ZoomImage, CenterImage }
}
