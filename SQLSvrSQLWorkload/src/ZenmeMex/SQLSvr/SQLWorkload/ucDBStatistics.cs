// Written anew from its caller ucCriteriaPlanCache: the plan-cache statistics popup that lists each database's
// value of one statistic and hands back the database picked.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class ucDBStatistics : DevExpress.XtraEditors.XtraUserControl
    {
        public event delegate_GetDBName OnGetDBName;
        public event delegate_SupportPlanCache OnSupportPlanCache;
        private List<SnapshotStat> FSource = new List<SnapshotStat>();
        internal readonly ListView lvStat = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public ucDBStatistics()
        {
            lvStat.Columns.Add("Database", 120);
            lvStat.Columns.Add("Value", 90);
            Controls.Add(lvStat);
        }

        public void SetCurrentSource(List<SnapshotStat> aSource)
        {
            // A null source becomes empty, so SetDataFromQuery then lists nothing instead of
            // throwing.
            FSource = aSource ?? new List<SnapshotStat>();
        }

        /// <summary>Lists the databases by the statistic's value (largest first) and selects the current database.</summary>
        public void SetDataFromQuery(DBStatistics aStatistic)
        {
            lvStat.Items.Clear();
            // Without a handler the list fills, and a false answer leaves it cleared.
            if (OnSupportPlanCache != null && !OnSupportPlanCache())
                return;
            // Offsets from Total_Worker_Time, so DBStatistics must follow the order of the
            // CriteriaGraphData members starting there. For example, a statistic with value 2
            // reads the member two places after Total_Worker_Time.
            CriteriaGraphData key = CriteriaGraphData.Total_Worker_Time + (int)aStatistic;
            string current = OnGetDBName != null ? OnGetDBName() : null;
            // Missing statistics count as 0, so those entries sort below any positive value.
            foreach (SnapshotStat s in FSource.OrderByDescending(x => Value(x, key)))
            {
                ListViewItem item = lvStat.Items.Add(s.ID);
                item.SubItems.Add(Value(s, key).ToString("N0"));
                // Only an item whose ID equals the current database name is selected, and no item
                // is selected when none matches.
                item.Selected = s.ID == current;
            }
        }

        private static double Value(SnapshotStat s, CriteriaGraphData key)
        {
            double d;
            // Value is 0 when Stat is null or lacks the key.
            return s.Stat != null && s.Stat.TryGetValue(key, out d) ? d : 0;
        }

        public string GetSelectDatabaseName()
        {
            // Returns null when nothing is selected.
            return lvStat.SelectedItems.Count > 0 ? lvStat.SelectedItems[0].Text : null;
        }
    }
}
