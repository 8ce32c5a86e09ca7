// Stand-in for DevExpress.XtraEditors.IPanelControlOwner (DevExpress, not served): a panel a group painter draws for.
using System.Drawing;

namespace DevExpress.XtraEditors
{
    public interface IPanelControlOwner
    {
        Color GetForeColor();
    }
}
