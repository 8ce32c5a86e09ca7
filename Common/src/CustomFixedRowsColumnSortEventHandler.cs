/*
 * Handler signature for custom sorting of a column when rows are fixed.
 */
namespace ZenmeMex.Common
{
    public delegate void CustomFixedRowsColumnSortEventHandler(object sender, CustomFixedRowsColumnSortEventArgs e);
}
