// Part of the DevExpress stand-ins (DevExpress, not served): the value an in-place editor edits, for the grid and tree
// that host it.
namespace DevExpress.XtraEditors
{
    internal interface IEditValue
    {
        object EditValue { get; set; }
    }
}
