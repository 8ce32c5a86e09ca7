// Stand-in for the DevExpress.XtraGrid.Controls namespace (DevExpress, not served): the code only imports the
// namespace, so it holds this one type (the grid's find panel) and nothing calls it.
namespace DevExpress.XtraGrid.Controls
{
    public class FindControl : System.Windows.Forms.TextBox
    {
    }
}
