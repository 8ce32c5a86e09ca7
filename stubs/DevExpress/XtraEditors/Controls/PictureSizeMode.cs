// Stand-in for DevExpress.XtraEditors.Controls.PictureSizeMode (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze }
}
