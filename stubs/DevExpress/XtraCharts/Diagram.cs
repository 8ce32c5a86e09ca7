// Stand-in for DevExpress.XtraCharts.Diagram (DevExpress, not served): the area series are drawn in.
namespace DevExpress.XtraCharts
{
    public abstract class Diagram
    {
        /// <summary>The chart that last drew this diagram (for coordinate conversion).</summary>
        internal ChartCore Core { get; set; }
    }
}
