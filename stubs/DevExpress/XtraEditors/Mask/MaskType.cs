// Stand-in for DevExpress.XtraEditors.Mask.MaskType (DevExpress, not served).
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
}
