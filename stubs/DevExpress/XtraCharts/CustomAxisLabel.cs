// Stand-in for DevExpress.XtraCharts.CustomAxisLabel (DevExpress, not served): a label put on an axis at a value
// instead of the automatic ones; Name is its text.
namespace DevExpress.XtraCharts
{
    public class CustomAxisLabel
    {
        public CustomAxisLabel() : this(string.Empty) { }
        public CustomAxisLabel(string name) { Name = name; }
        public CustomAxisLabel(string name, object axisValue) : this(name) { AxisValue = axisValue; }

        public string Name { get; set; }
        public object AxisValue { get; set; }
        public bool Visible { get; set; } = true;
    }
}
