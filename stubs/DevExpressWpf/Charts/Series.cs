// Stand-in for DevExpress.Xpf.Charts.Series: points made from the chart's DataSource (ArgumentDataMember,
// ValueDataMember; each point's Tag is its row) or added to Points.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    public class Series : Control
    {
        public string ArgumentDataMember { get; set; }
        public string ValueDataMember { get; set; }
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        public SolidColorBrush Brush { get; set; } = new SolidColorBrush(Colors.SteelBlue);
        public ObservableCollection<SeriesPoint> Points { get; } = new ObservableCollection<SeriesPoint>();

        internal void Bind(IEnumerable aRows)
        {
            if (aRows == null || string.IsNullOrEmpty(ValueDataMember)) return;
            Points.Clear();
            foreach (var lRow in aRows)
            {
                var lType = lRow.GetType();
                var lArgument = string.IsNullOrEmpty(ArgumentDataMember) ? null : lType.GetProperty(ArgumentDataMember)?.GetValue(lRow, null);
                var lValue = lType.GetProperty(ValueDataMember)?.GetValue(lRow, null);
                Points.Add(new SeriesPoint { Argument = lArgument ?? Points.Count, Value = System.Convert.ToDouble(lValue ?? 0), Tag = lRow });
            }
        }
    }
}
