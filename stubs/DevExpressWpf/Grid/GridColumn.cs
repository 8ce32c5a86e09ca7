// Stand-in for DevExpress.Xpf.Grid.GridColumn: a grid column bound to a field of the rows.
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class GridColumn : FrameworkContentElement
    {
        public string FieldName { get; set; }
        public double Width { get; set; } = double.NaN;
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
    }
}
