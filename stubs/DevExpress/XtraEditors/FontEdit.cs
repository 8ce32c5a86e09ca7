// Stand-in for DevExpress.XtraEditors.FontEdit (DevExpress, not served): a combo box editor listing the installed
// font names.
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraEditors
{
    public class FontEdit : ComboBoxEdit
    {
        public FontEdit() { Properties.Items.AddRange(FontFamily.Families.Select(f => (object)f.Name).ToArray()); }
    }
}
