// Stand-in for DevExpress.XtraEditors.MarqueeProgressBarControl (DevExpress, not served): a WinForms ProgressBar in
// marquee style (stopped shows it empty).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MarqueeProgressBarControl : System.Windows.Forms.ProgressBar
    {
        public MarqueeProgressBarControl() { Style = System.Windows.Forms.ProgressBarStyle.Marquee; MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed; }

        public object EditValue { get; set; }
        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
    }
}
