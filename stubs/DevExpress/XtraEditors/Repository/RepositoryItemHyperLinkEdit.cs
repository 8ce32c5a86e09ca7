// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit (DevExpress, not served): the settings of a
// HyperLinkEdit: its link colour, the key that opens the link, and the OpenLink event.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public event OpenLinkEventHandler OpenLink;

        public KeyShortcut StartKey { get; set; }
        public Color LinkColor { get; set; } = Color.Blue;
        public string Caption { get; set; } = string.Empty;
        /// <summary>Kept: the stand-in grid opens a cell's link with one click either way.</summary>
        public bool SingleClick { get; set; }
        public Image Image { get; set; }
        public HorzAlignment ImageAlignment { get; set; }

        protected internal override System.Windows.Forms.Control CreateEditor() { return new HyperLinkEdit(this); }

        internal bool RaiseOpenLink(object sender, OpenLinkEventArgs e) { OpenLink?.Invoke(sender, e); return e.Handled; }
    }
}
