// Stand-in for DevExpress.Data.Mask.MaskManager (DevExpress, not served): turns an editor's value into the text its
// mask shows, and typed text back into a value.
namespace DevExpress.Data.Mask
{
    public abstract class MaskManager
    {
        public abstract void SetInitialEditText(string initialEditText);
        public abstract void SetInitialEditValue(object initialEditValue);
        public abstract string GetCurrentEditText();
        public abstract object GetCurrentEditValue();
    }
}
