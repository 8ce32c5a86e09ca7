// Written for the build: no copy came with the source (written from its caller, the impact summary). The database
// differences found by a database-version analysis, counted per category.
using System.Windows.Forms;
using ZenmeMex.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucDBDifferenceSummary : BaseXtraUserControl
    {
        private readonly ListView FList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public ucDBDifferenceSummary()
        {
            FList.Columns.Add("Category", 240);
            FList.Columns.Add("Differences", 100);
            Controls.Add(FList);
        }

        public void Populate(System.Collections.Generic.List<DBDifferenceCounter> aCounters)
        {
            Clear();
            if (aCounters != null)
                foreach (DBDifferenceCounter counter in aCounters)
                    FList.Items.Add(new ListViewItem(new[] { counter.DisplayCategory, counter.DisplayCounter }));
        }

        public void Clear()
        {
            FList.Items.Clear();
        }
    }
}
