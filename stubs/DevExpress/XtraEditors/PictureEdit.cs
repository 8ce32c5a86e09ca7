// Stand-in for DevExpress.XtraEditors.PictureEdit (DevExpress, not served): a WinForms PictureBox whose EditValue is its
// image.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : PictureBox, IEditValue
    {
        private readonly RepositoryItemPictureEdit FProperties;

        public event EventHandler EditValueChanged;

        public PictureEdit() : this(null) { }

        internal PictureEdit(RepositoryItem properties)
        {
            FProperties = (RepositoryItemPictureEdit)properties ?? new RepositoryItemPictureEdit();
            FProperties.Appearance.Changed += (s, e) => FProperties.Appearance.ApplyTo(this);
            FProperties.PropertiesChanged += (s, e) => SizeMode = Map(FProperties.SizeMode);
        }

        public RepositoryItemPictureEdit Properties { get { return FProperties; } }
        public object MenuManager { get; set; }

        public object EditValue
        {
            get { return Image; }
            set { Image = value as Image ?? (value is byte[] b && b.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(b)) : null); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override void OnPaint(PaintEventArgs pe) { SizeMode = Map(FProperties.SizeMode); base.OnPaint(pe); }

        /// <summary>
        /// Every mode but Stretch and Clip falls to Zoom in this stub, so Squeeze enlarges a small
        /// image, which DevExpress shows at its own size.
        /// </summary>
        private static PictureBoxSizeMode Map(PictureSizeMode m)
        {
            return m == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : m == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom;
        }
    }
}
