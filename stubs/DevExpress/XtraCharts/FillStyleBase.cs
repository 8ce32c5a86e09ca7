// Stand-in for DevExpress.XtraCharts.FillStyleBase (DevExpress, not served): how a shape is filled; choosing the
// gradient mode gives gradient options.
namespace DevExpress.XtraCharts
{
    public abstract class FillStyleBase
    {
        private FillMode FFillMode = FillMode.Solid;

        public FillMode FillMode
        {
            get { return FFillMode; }
            set { FFillMode = value; Options = value == FillMode.Gradient ? CreateGradientOptions() : new FillOptionsBase(); }
        }

        public FillOptionsBase Options { get; private set; } = new FillOptionsBase();

        internal abstract FillOptionsBase CreateGradientOptions();
    }
}
