// Stand-in for DevExpress.XtraCharts.MultilineTitle (DevExpress, not served): a title of one or more lines; Text is the
// lines joined by new lines.
namespace DevExpress.XtraCharts
{
    public abstract class MultilineTitle : Title
    {
        public string[] Lines
        {
            get { return Text.Split('\n'); }
            set { Text = string.Join("\n", value ?? new string[0]); }
        }

        public bool WordWrap { get; set; }
    }
}
