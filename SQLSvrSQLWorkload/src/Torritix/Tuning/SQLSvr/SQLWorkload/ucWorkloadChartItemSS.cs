/*
 * Chart of snapshot statistics in which one fixed ID marks a shared-SQL entry that is selected
 * separately from the ordinary snapshots. DataSelectionFromChart and SetSelectedData clear the
 * other ordinary snapshots when one is chosen and leave the shared entry's state alone.
 * chkSharedSQL_CheckedChanged changes only the shared entry. GetSelection relies on this split to
 * return the ID of the one selected ordinary snapshot. Clicks and focus changes in the detail form
 * are routed back into the same selection and constant-line logic, and the axis shows the marker
 * ID as a readable label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Torritix.Tuning.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class ucWorkloadChartItemSS : ucWorkloadChartItem
    {
        /// <summary>
        /// ID of the shared-SQL entry. Every selection method compares SnapshotStat.ID against it
        /// to treat that entry apart from the others.
        /// </summary>
        private const string cSHARED_SQL = "Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER";

        private IContainer components;

        /// <summary>
        /// Copied into each detail form when GetSnapshotStatForm creates it, so a later change
        /// doesn't reach a form that already exists.
        /// </summary>
        public bool FShowSharedSQL = true;

        public ucWorkloadChartItemSS()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Ignores anything that isn't a SnapshotStat. Otherwise it walks FData once, updating the
        /// clicked entry and the others, then redraws the selection.
        /// </summary>
        protected override void DataSelectionFromChart(object aObj)
        {
            SnapshotStat tmpSnap = aObj as SnapshotStat;

            if (tmpSnap != null)
            {
                foreach (SnapshotStat tmp in FData)
                {
                    // For the clicked entry, an ordinary one that is already selected ends the
                    // loop and stays selected, and entries after it are not visited. Any other
                    // case toggles the entry, so the shared entry switches on or off with each
                    // click.
                    if (tmp.ID == tmpSnap.ID)
                    {
                        if (tmp.Selected)
                        {
                            if (tmpSnap.ID != cSHARED_SQL)
                                break;
                        }

                        tmp.Selected = !tmp.Selected;
                    }
                    else
                    {
                        // Clicking an ordinary entry clears every other ordinary entry. Clicking
                        // the shared entry changes no other entry, and the shared entry is never
                        // cleared here. For example, with A selected, B clear and the shared entry
                        // selected, clicking B leaves B and the shared entry selected.
                        if ((tmpSnap.ID != cSHARED_SQL) && (tmp.ID != cSHARED_SQL))
                        {
                            tmp.Selected = false;
                        }
                    }
                }

                // Pushes the updated Selected flags back to the chart.
                DataSelectionToChart();
            }
        }

        protected override frmSnapshotStat GetSnapshotStatForm()
        {
            frmSnapshotStatSS tmp = new frmSnapshotStatSS();
            tmp.ShowSharedSQL = FShowSharedSQL;

            return tmp;
        }

        /// <summary>
        /// Only the marker ID is replaced by a label; every other axis value passes through
        /// unchanged.
        /// </summary>
        protected override string CustomAxisValueString(string aAxisValue)
        {
            if (aAxisValue.Equals(cSHARED_SQL))
            {
                return "Shared SQL";
            }
            else
            {
                return aAxisValue;
            }
        }

        /// <summary>
        /// When focus moves in the detail form, the chart's constant line moves to that snapshot.
        /// </summary>
        protected override void frm_FocusChanged(SnapshotStat snap)
        {
            SetConstantLine(snap);
        }

        /// <summary>
        /// A hit on the form's select column follows the same toggle rules as a click on the chart.
        /// </summary>
        protected override void frm_HitSnapSelectColumn(SnapshotStat snap)
        {
            DataSelectionFromChart(snap);
        }

        /// <summary>
        /// Returns an ordinary snapshot ID or null. With one selected entry, it is returned unless
        /// it is the shared entry. With two, the first one that isn't shared is returned. Zero
        /// entries or more than two give null.
        /// </summary>
        public override string GetSelection()
        {
            List<SnapshotStat> tmpSelected = GetSelectedData();
            string selectedSnapshot = null;

            if (tmpSelected.Count == 1)
            {
                if (!tmpSelected[0].ID.Equals(cSHARED_SQL))
                {
                    selectedSnapshot = tmpSelected[0].ID;
                }
            }
            else if (tmpSelected.Count == 2)
            {
                foreach (SnapshotStat aSS in tmpSelected)
                {
                    if (!aSS.ID.Equals(cSHARED_SQL))
                    {
                        selectedSnapshot = aSS.ID;
                        break;
                    }
                }
            }

            return selectedSnapshot;
        }

        /// <summary>
        /// Fixed header width handed to the base chart.
        /// </summary>
        protected override int GetHeaderWidth()
        {
            return 165;
        }

        /// <summary>
        /// Clears every entry, the shared one included, and does not redraw the chart.
        /// </summary>
        public void UnSelectedAllSnapsSS()
        {

            foreach (SnapshotStat snap in FData)
            {
                if (snap.Selected)
                {
                    snap.Selected = false;
                }
            }
        }

        /// <summary>
        /// Sets the selection from an ID without mixing the two groups. A marker value selects the
        /// shared entry and leaves ordinary entries unchanged. An ordinary ID selects only the
        /// matching ordinary entry, clears the other ordinary entries and leaves the shared entry's
        /// state as it was. Null changes nothing.
        /// </summary>
        public override void SetSelectedData(string value)
        {
            if (value == null)
            {
                return;
            }

            foreach (SnapshotStat snap in FData)
            {
                if (value.Equals(cSHARED_SQL) || !snap.ID.Equals(cSHARED_SQL))
                {
                    if (!value.Equals(cSHARED_SQL) || snap.ID.Equals(cSHARED_SQL))
                    {
                        snap.Selected = snap.ID == value;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the shared-SQL checkbox onto every entry with the marker ID, then refreshes the
        /// data so the chart shows the change.
        /// </summary>
        protected override void chkSharedSQL_CheckedChanged(bool aChecked)
        {
            foreach (SnapshotStat snap in FData)
            {
                if (snap.ID.Equals(cSHARED_SQL))
                {
                    if (snap.Selected != aChecked)
                    {
                        snap.Selected = aChecked;
                    }
                }
            }

            RefreshData();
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
            this.SuspendLayout();
            // 
            // Appearance
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucWorkloadChartItemSS";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
