/*
 * Timeslot chart whose snapshot list, link states, link text and tooltip can come from the hosting
 * code through events instead of from the base class. Each override checks its event and falls
 * back to the base implementation when nothing is subscribed. When a handler is subscribed, its
 * result is used instead. For OnUpdateSelectedSnapshot, the subscriber replaces the base update
 * entirely. As with any event that returns a value, if several handlers subscribe, only the last
 * one's return value is used. The detail form it opens is frmSnapshotStatTimelotSS, and the header
 * width is fixed.
 */
using Torritix.Tuning.SQLWorkload;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class ucWorkloadChartTimeslotSS : ucWorkloadChartTimeslot
    {
        private IContainer components;

        #region Public delegates, delegate events and methods

        /// <summary>
        /// Decides whether GetShowSnapshotGridLinkEnable reports the snapshot-grid link as enabled.
        /// It shares its delegate type with OnSelectDateComboxEnable.
        /// </summary>
        public event delegate_SnapshotsListLinkEnalbe OnShowSnapshotsLinkEnalbe;
        /// <summary>
        /// When subscribed, this handler takes over the selected-snapshot update from the base
        /// class.
        /// </summary>
        public event Delategate_Void OnUpdateSelectedSnapshot;
        /// <summary>
        /// Supplies the list returned by GetFormSnapshots.
        /// </summary>
        public event delegate_ListSnapshots OnGetFormSnapshots;
        /// <summary>
        /// Supplies the text returned by GetListSnapshotLinkText.
        /// </summary>
        public event delegate_SnapshotsListText OnGetSnapshotsLinkText;
        /// <summary>
        /// Supplies the text returned by GetViewGridToolTip; it reuses the string-returning
        /// delegate type.
        /// </summary>
        public event delegate_SnapshotsListText OnGetViewGridToolTip;
        /// <summary>
        /// Supplies the value returned by GetComBoxDateLinkEnable.
        /// </summary>
        public event delegate_SnapshotsListLinkEnalbe OnSelectDateComboxEnable;
        /// <summary>
        /// Handler type for OnUpdateSelectedSnapshot. It receives the same list the base update
        /// would otherwise get.
        /// </summary>
        public delegate void Delategate_Void(List<SnapshotStat> aDataSource);

        // Declares the delegate "return string and the method.
        public delegate string delegate_SnapshotsListText();

        // Declares the delegate "return bool and the method.
        public delegate bool delegate_SnapshotsListLinkEnalbe();

        // Declares the delegate "return list and the method.
        public delegate List<SnapshotStat> delegate_ListSnapshots();
        #endregion

        public ucWorkloadChartTimeslotSS()
        {
            InitializeComponent();
        }

        protected override frmSnapshotStat GetSnapshotStatForm()
        {
            return new frmSnapshotStatTimelotSS();
        }

        protected override int GetHeaderWidth()
        {
            return 165;
        }

        /// <summary>
        /// Returns the subscriber's list when there is one, otherwise the base list. A null
        /// returned by a subscriber is passed on as is.
        /// </summary>
        protected override List<SnapshotStat> GetFormSnapshots()
        {
            if (OnGetFormSnapshots == null)
            {
                return base.GetFormSnapshots();
            }
            else
            {
                return OnGetFormSnapshots();
            }
        }

        protected override bool GetComBoxDateLinkEnable()
        {
            if (OnSelectDateComboxEnable == null)
            {
                return base.GetComBoxDateLinkEnable();
            }
            else
            {
                return OnSelectDateComboxEnable();
            }
        }

        protected override string GetListSnapshotLinkText()
        {
            if (OnGetSnapshotsLinkText == null)
            {
                return base.GetListSnapshotLinkText();
            }
            else
            {
                return OnGetSnapshotsLinkText();
            }
        }

        protected override bool GetShowSnapshotGridLinkEnable()
        {
            if (OnShowSnapshotsLinkEnalbe == null)
            {
                return base.GetShowSnapshotGridLinkEnable();
            }
            else
            {
                return OnShowSnapshotsLinkEnalbe();
            }
        }

        /// <summary>
        /// Either the subscriber or the base class handles the update, never both.
        /// </summary>
        protected override void UpdateSelecledSnapshots(List<SnapshotStat> aDataSource)
        {
            if (OnUpdateSelectedSnapshot == null)
            {
                base.UpdateSelecledSnapshots(aDataSource);
            }
            else
            {
                OnUpdateSelectedSnapshot(aDataSource);
            }
        }

        protected override string GetViewGridToolTip()
        {
            if (OnGetViewGridToolTip == null)
            {
                return base.GetViewGridToolTip();
            }
            else
            {
                return OnGetViewGridToolTip();
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on explicit disposal, and the base class
            // is called in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // popupCtrl
            // 
            this.popupCtrl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.popupCtrl.Appearance.Options.UseBackColor = true;
            // 
            // Appearance
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucWorkloadChartTimeslotSS";
            this.Controls.SetChildIndex(this.popupCtrl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
