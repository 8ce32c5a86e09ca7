// Stand-in for DevExpress.XtraCharts.Diagram (DevExpress, not served): the area series are drawn in.
namespace DevExpress.XtraCharts
{
    public abstract class Diagram : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        /// <summary>The chart showing this diagram (for coordinate conversion and the axes' automatic ranges).</summary>
        internal ChartCore Core { get; set; }
    }
}
