// Stand-in for DevExpress.XtraCharts.FillOptionsBase (DevExpress, not served): settings of a fill mode.
namespace DevExpress.XtraCharts
{
    public class FillOptionsBase
    {
    }
}
