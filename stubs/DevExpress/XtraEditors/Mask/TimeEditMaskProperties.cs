// Stand-in for DevExpress.XtraEditors.Mask.TimeEditMaskProperties (DevExpress, not served): a time editor's mask.
namespace DevExpress.XtraEditors.Mask
{
    public class TimeEditMaskProperties : MaskProperties
    {
        public TimeEditMaskProperties() { MaskType = MaskType.DateTime; EditMask = "T"; }
    }
}
