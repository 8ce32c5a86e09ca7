// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A search's classification filter (by type or by rule, what is selected) and its grid views.</summary>
    public class ClassificationFilterSettings
    {
        public TFilterType FilterType { get; set; }
        public ObservableCollection<ClassificationSummary> ClassificationSummary { get; set; } = new ObservableCollection<ClassificationSummary>();
        public ObservableCollection<RuleSummary> RuleSummary { get; set; } = new ObservableCollection<RuleSummary>();
        public PercentageViewType ClassificationGridDisplayMode { get; set; }
        public PercentageViewType DetailBatchGridDisplayMode { get; set; }
        public PercentageViewType DetailObjectGridDisplayMode { get; set; }
        public PercentageViewType StatisticGridDisplayMode { get; set; }

        /// <summary>Takes the newer settings; entries it does not name stay.</summary>
        public void Merge(ClassificationFilterSettings aSettings)
        {
            if (aSettings == null) return;
            FilterType = aSettings.FilterType;
            foreach (var c in aSettings.ClassificationSummary)
            {
                int i = ClassificationSummary.IndexOf(c);
                if (i < 0) ClassificationSummary.Add(c); else ClassificationSummary[i] = c;
            }
            foreach (var r in aSettings.RuleSummary)
            {
                int i = RuleSummary.IndexOf(r);
                if (i < 0) RuleSummary.Add(r); else RuleSummary[i] = r;
            }
        }
    }
}
