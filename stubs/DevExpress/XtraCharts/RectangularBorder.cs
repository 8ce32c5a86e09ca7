// Stand-in for DevExpress.XtraCharts.RectangularBorder (DevExpress, not served): the border drawn round a rectangle.
namespace DevExpress.XtraCharts
{
    public class RectangularBorder : BorderBase
    {
    }
}
