// Stand-in for DevExpress.XtraEditors.MarqueeProgressBarControl (DevExpress, not served): a WinForms ProgressBar in
// marquee style (stopped shows it empty).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MarqueeProgressBarControl : System.Windows.Forms.ProgressBar
    {
        /// <summary>
        /// Properties.MarqueeAnimationSpeed is read only here; this stub ignores later changes,
        /// which DevExpress applies.
        /// </summary>
        public MarqueeProgressBarControl() { Style = System.Windows.Forms.ProgressBarStyle.Marquee; MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed; }

        public object EditValue { get { return FEditValue; } set { if (!Equals(FEditValue, value)) { FEditValue = value; EditValueChanged?.Invoke(this, System.EventArgs.Empty); } } }
        private object FEditValue;
        public event System.EventHandler EditValueChanged;
        public object MenuManager { get; set; }
        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
    }
}
