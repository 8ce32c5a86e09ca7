// Stand-in for DevExpress.Data.Mask.DateTimeElementEditor (DevExpress, not served): the editor of the element being
// typed in.
namespace DevExpress.Data.Mask
{
    public abstract class DateTimeElementEditor
    {
        /// <summary>The element's value as typed so far.</summary>
        public abstract int GetResult();
    }
}
