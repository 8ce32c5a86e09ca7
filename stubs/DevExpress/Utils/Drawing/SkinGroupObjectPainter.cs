// Stand-in for DevExpress.Utils.Drawing.SkinGroupObjectPainter (DevExpress, not served): the group painter of skinned
// look and feel.
using DevExpress.Skins;
using DevExpress.XtraEditors;

namespace DevExpress.Utils.Drawing
{
    public class SkinGroupObjectPainter : GroupObjectPainter
    {
        public SkinGroupObjectPainter(IPanelControlOwner owner, ISkinProvider provider) : base(owner) { Provider = provider; }

        public ISkinProvider Provider { get; private set; }
    }
}
