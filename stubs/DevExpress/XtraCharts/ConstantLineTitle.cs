// Stand-in for DevExpress.XtraCharts.ConstantLineTitle (DevExpress, not served): the text drawn beside a constant line.
namespace DevExpress.XtraCharts
{
    public class ConstantLineTitle : Title
    {
    }
}
