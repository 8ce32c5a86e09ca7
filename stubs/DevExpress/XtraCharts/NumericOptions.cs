// Stand-in for DevExpress.XtraCharts.NumericOptions (DevExpress, not served): how a value is formatted (its decimals).
namespace DevExpress.XtraCharts
{
    public class NumericOptions
    {
        public int Precision { get; set; } = 2;
    }
}
