/*
 * A workload chart for SQL Server that treats one special snapshot, the shared-SQL entry, apart
 * from the rest. Its selection rules allow at most one ordinary snapshot plus the shared entry to
 * be selected. The shared entry toggles on its own and is driven by a check box. Chart clicks and
 * clicks in the snapshot form share one selection path. GetSelection reports only the ordinary ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public partial class ucWorkloadChartItemSS : ucWorkloadChartItem
    {
        /// <summary>
        /// The ID that marks the shared-SQL snapshot. On the axis it is shown as "Shared SQL".
        /// </summary>
        private const string SHARE_SQL_ID = "Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER";

        /// <summary>
        /// Passed to each snapshot form that GetSnapshotStatForm creates.
        /// </summary>
        public bool FShowSharedSQL = true;

        public ucWorkloadChartItemSS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clicking an ordinary item deselects every other ordinary item and leaves the shared
        /// entry as it was. Clicking the shared entry only toggles that entry.
        /// </summary>
        protected override void DataSelectionFromChart(object aObj)
        {
            SnapshotStat lItem = aObj as SnapshotStat;
            if (lItem != null)
            {
                foreach (SnapshotStat lSnap in this.GetData())
                {
                    if (lSnap.ID == lItem.ID)
                    {
                        //if the target option is selected
                        //skip changing the selection.
                        if (lSnap.Selected &&
                            lItem.ID != SHARE_SQL_ID)
                            break;
                        lSnap.Selected = !lSnap.Selected;
                    }
                    else if ((lItem.ID != SHARE_SQL_ID) &&
                            (lSnap.ID != SHARE_SQL_ID))
                        lSnap.Selected = false;
                }
                // Pushes the updated Selected flags back to the chart.
                DataSelectionToChart();
            }
        }

        protected override frmSnapshotStat GetSnapshotStatForm()
        {
            frmSnapshotStatSS lfrmSnapshotStatSS = new frmSnapshotStatSS();
            lfrmSnapshotStatSS.ShowSharedSQL = FShowSharedSQL;
            return lfrmSnapshotStatSS;
        }

        protected override string CustomAxisValueString(string aAxisValue)
        {
            if (aAxisValue.Equals(SHARE_SQL_ID))
            {
                return "Shared SQL";
            }
            return aAxisValue;
        }
        protected override void frm_FocusChanged(SnapshotStat snap)
        {
            SetConstantLine(snap);
        }

        protected override void frm_HitSnapSelectColumn(SnapshotStat snap)
        {
            // A select-column hit in the form follows the same rules as a click on the chart.
            DataSelectionFromChart(snap);
        }

        /// <summary>
        /// Returns the ID of the selected ordinary snapshot, or null. For example, {shared} gives
        /// null, {"A"} gives "A", and {shared, "A"} gives "A". No selection, or more than two
        /// items, also gives null.
        /// </summary>
        public override string GetSelection()
        {
            List<SnapshotStat> lSelectItems = GetSelectedData();
            string lResult = null;
            if (lSelectItems.Count == 1)
            {
                if (!(lSelectItems[0].ID.Equals(SHARE_SQL_ID)))
                    lResult = lSelectItems[0].ID;
            }
            else if(lSelectItems.Count == 2)
            {
                foreach (SnapshotStat lItem in lSelectItems)
                {
                    if (!(lItem.ID.Equals(SHARE_SQL_ID)))
                    {
                        lResult = lItem.ID;
                        break;
                    }
                }
            }

            return lResult;

        }

        protected override int GetHeaderWidth()
        {
            return 165;
        }
        
        /// <summary>
        /// Clears every item, including the shared entry. It does not redraw the chart.
        /// </summary>
        public void UnSelectedAllSnapsSS()
        {
            foreach (SnapshotStat lSnapshotStat in GetData())
            {
                if (lSnapshotStat.Selected)
                    lSnapshotStat.Selected = false;
            }
        }

        /// <summary>
        /// Null changes nothing. An ordinary ID selects the item with that ID and clears the other
        /// ordinary items, but never touches the shared entry. The shared ID selects only the
        /// shared entry.
        /// </summary>
        public override void SetSelectedData(string value)
        {
            if (value != null)
            {
                foreach (SnapshotStat lSnapshotStat in GetData())
                {
                    if (!value.Equals(SHARE_SQL_ID))
                        if (lSnapshotStat.ID.Equals(SHARE_SQL_ID))
                            continue;

                    if (value.Equals(SHARE_SQL_ID))
                        if (!(lSnapshotStat.ID.Equals(SHARE_SQL_ID)))
                            continue;

                    lSnapshotStat.Selected = lSnapshotStat.ID == value;
                }
            }
        }
        /// <summary>
        /// Makes the shared entry's selection match the check box, then refreshes the chart.
        /// Ordinary items keep their state.
        /// </summary>
        protected override void chkSharedSQL_CheckedChanged(bool aChecked)
        {
            foreach (SnapshotStat lItem in GetData())
            {
                if (lItem.ID.Equals(SHARE_SQL_ID))
                {
                    if (lItem.Selected != aChecked)
                    {
                        lItem.Selected = aChecked;
                    }
                }
            }
            RefreshData();
        }
    }
}
