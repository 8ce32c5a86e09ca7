// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress, not served): a WinForms Form with an appearance.
using DevExpress.Utils;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
