// Stand-in for DevExpress.Xpf.Grid.TableView: the grid's view, which knows the focused column.
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class TableView : FrameworkContentElement
    {
        public GridColumn FocusedColumn { get; set; }
        public int FocusedRowHandle { get; set; }
    }
}
