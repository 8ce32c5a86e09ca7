// Stand-in for DevExpress.XtraEditors.Controls.PictureStoreMode (DevExpress, not served): how a picture editor keeps its value.
namespace DevExpress.XtraEditors.Controls
{
    public enum PictureStoreMode { Default, Image, ByteArray }
}
