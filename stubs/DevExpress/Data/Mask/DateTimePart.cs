// Stand-in for DevExpress.Data.Mask.DateTimePart (DevExpress, not served): the part of a date-time an element edits.
namespace DevExpress.Data.Mask
{
    public enum DateTimePart { None, Date, Time, Both }
}
