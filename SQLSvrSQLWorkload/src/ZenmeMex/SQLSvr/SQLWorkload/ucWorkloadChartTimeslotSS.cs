/*
 * A timeslot workload chart for SQL Server. Its host can take over several base-class hooks
 * through events: the form's snapshot list, the link texts and enabled states, the tooltip and the
 * update of selected snapshots. Each overridden hook calls its event when it has a subscriber and
 * otherwise falls back to the base implementation. It also creates the SQL Server timeslot
 * snapshot form and fixes the header width.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public partial class ucWorkloadChartTimeslotSS : ucWorkloadChartTimeslot
    {
        #region Delegates

        /// <summary>
        /// Signatures for the host callbacks. Most of them return a value that replaces the base
        /// result.
        /// </summary>
        public delegate System.Collections.Generic.List<SnapshotStat> delegate_ListSnapshots();
        public delegate void Delategate_Void(List<SnapshotStat> aDataSource);
        public delegate bool delegate_SnapshotsListLinkEnalbe();
        public delegate string delegate_SnapshotsListText();

        #endregion

        #region Events

        /// <summary>
        /// If more than one handler is attached to a value-returning event, only the last handler's
        /// return value is used.
        /// </summary>
        public event delegate_SnapshotsListLinkEnalbe OnShowSnapshotsLinkEnalbe;
        public event Delategate_Void OnUpdateSelectedSnapshot;
        public event delegate_ListSnapshots OnGetFormSnapshots;
        public event delegate_SnapshotsListText OnGetSnapshotsLinkText;
        public event delegate_SnapshotsListText OnGetViewGridToolTip;
        public event delegate_SnapshotsListLinkEnalbe OnSelectDateComboxEnable;

        #endregion

        public ucWorkloadChartTimeslotSS()
        {
            InitializeComponent();
        }

        protected override frmSnapshotStat GetSnapshotStatForm()
        {
            return new frmSnapshotStatTimelotSS();
        }

        /// <summary>
        /// A fixed header width, the same as in the item chart.
        /// </summary>
        protected override int GetHeaderWidth()
        {
            return 165;
        }

        /// <summary>
        /// With no subscriber, the base snapshot list is used.
        /// </summary>
        protected override List<SnapshotStat> GetFormSnapshots()
        {
            if (OnGetFormSnapshots != null)
                return OnGetFormSnapshots();
            return base.GetFormSnapshots();
        }

        protected override bool GetComBoxDateLinkEnable()
        {
            if (OnSelectDateComboxEnable != null)
                return OnSelectDateComboxEnable();
            return base.GetComBoxDateLinkEnable();
        }

        protected override string GetListSnapshotLinkText()
        {
            if (OnGetSnapshotsLinkText != null)
                return OnGetSnapshotsLinkText();
            return base.GetListSnapshotLinkText();
        }

        protected override bool GetShowSnapshotGridLinkEnable()
        {
            if (OnShowSnapshotsLinkEnalbe != null)
                return OnShowSnapshotsLinkEnalbe();
            return base.GetShowSnapshotGridLinkEnable();
        }

        /// <summary>
        /// When a handler is attached, it fully replaces the base update;
        /// base.UpdateSelecledSnapshots is not called as well.
        /// </summary>
        protected override void UpdateSelecledSnapshots(List<SnapshotStat> aDataSource)
        {
            if (OnUpdateSelectedSnapshot != null)
            {
                OnUpdateSelectedSnapshot(aDataSource);
            }
            else
                base.UpdateSelecledSnapshots(aDataSource);
        }

        /// <summary>
        /// The host can supply the view-grid tooltip text. Otherwise the base text is used.
        /// </summary>
        protected override string GetViewGridToolTip()
        {
            if (OnGetViewGridToolTip != null)
            {
                return OnGetViewGridToolTip();
            }
            return base.GetViewGridToolTip();
        }
    }
}
