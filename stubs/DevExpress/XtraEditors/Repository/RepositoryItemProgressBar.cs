// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemProgressBar (DevExpress, not served): progress bar
// settings: its range, step and look; in a grid cell the value shows as a percentage.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public ProgressViewStyle ProgressViewStyle { get; set; }

        protected internal override Control CreateEditor() { return new ProgressBarControl(this); }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            double v;
            if (editValue == null || !double.TryParse(Convert.ToString(editValue), out v)) return string.Empty;
            return PercentView && Maximum > Minimum ? ((v - Minimum) * 100 / (Maximum - Minimum)).ToString("0") + "%" : v.ToString();
        }
    }
}
