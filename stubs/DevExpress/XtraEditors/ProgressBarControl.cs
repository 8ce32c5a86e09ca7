// Stand-in for DevExpress.XtraEditors.ProgressBarControl (DevExpress, not served): a WinForms ProgressBar whose range
// comes from its Properties; Position is the value shown.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// This stub derives from the WinForms ProgressBar, whereas the DevExpress ProgressBarControl
    /// is a BaseEdit editor, so the members it gets from BaseEdit are absent here.
    /// </summary>
    public class ProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemProgressBar FProperties;

        public ProgressBarControl() : this(null) { }

        internal ProgressBarControl(RepositoryItem properties)
        {
            FProperties = (RepositoryItemProgressBar)properties ?? new RepositoryItemProgressBar();
            FProperties.Appearance.Changed += (s, e) => FProperties.Appearance.ApplyTo(this);
        }

        public RepositoryItemProgressBar Properties { get { return FProperties; } }
        public object MenuManager { get; set; }

        public int Position
        {
            get { return Value; }
            set
            {
                Minimum = Math.Min(FProperties.Minimum, FProperties.Maximum);
                Maximum = Math.Max(FProperties.Minimum, FProperties.Maximum);
                Value = Math.Max(Minimum, Math.Min(Maximum, value));
            }
        }

        public object EditValue { get { return Position; } set { Position = Convert.ToInt32(value ?? 0); } }
    }
}
