// Stand-in for DevExpress.XtraEditors.Mask.MaskProperties (DevExpress, not served): an editor's input mask.
using System.Globalization;

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public bool UseMaskAsDisplayFormat { get; set; }
        public CultureInfo Culture { get; set; }

        public virtual void Assign(MaskProperties source)
        {
            MaskType = source.MaskType; EditMask = source.EditMask; UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat; Culture = source.Culture;
        }
    }
}
