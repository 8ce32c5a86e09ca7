// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemColorEdit (DevExpress, not served): colour editor
// settings.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public Color[] CustomColors { get; set; } = new Color[0];
        public bool StoreColorAsInteger { get; set; }
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowWebColors { get; set; } = true;

        protected internal override Control CreateEditor() { return new ColorEdit(this); }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            return editValue is Color c ? (c.IsNamedColor ? c.Name : ColorTranslator.ToHtml(c)) : base.GetDisplayText(format, editValue);
        }
    }
}
