// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit (DevExpress, not served): picture editor
// settings.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public System.Drawing.ContentAlignment PictureAlignment { get; set; } = System.Drawing.ContentAlignment.MiddleCenter;
        public bool ShowMenu { get; set; } = true;
        public string NullText { get; set; } = string.Empty;
        public double ZoomAccelerationFactor { get; set; } = 1;
        public PictureStoreMode PictureStoreMode { get; set; }

        protected internal override Control CreateEditor() { return new PictureEdit(this); }
    }
}
