// Written from 012's callers (Find SQL's own domain): only the members they use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A search (a set of collected SQL) with what the engine reported on it; equal by ID.</summary>
    public class Set : BaseSet
    {
        public string GroupName { get; set; }
        public string OriginalPassWord { get; set; }
        public string SourceDatabase { get; set; }
        public string SourceSchema { get; set; }
        public SourceType SSourceType { get; set; }
        public SetState State { get; set; }
        /// <summary>When the search last started collecting (015 shows it).</summary>
        public DateTime LastStartTime { get; set; }
        public FSUIAction SetAction { get; set; }
        public bool IsDeleted { get; set; }
        public bool? OutDated { get; set; }
        public SetProgress Progress { get; set; }
        public ErrorDetails Error { get; set; }
        public SQLCounters SQLCounters { get; set; }
        public BaseCollectCriteria Criteria { get; set; }
        public ObservableCollection<DataTypeInfo> DataTypes { get; set; }
        public WorkloadSQLs SQLs { get; set; } = new WorkloadSQLs();
        public BatchSQLs Batchs { get; set; } = new BatchSQLs();
        public DBObjects DBObjs { get; set; } = new DBObjects();
        public ObservableCollection<ClassificationSummary> ClassificationSummary { get; set; } = new ObservableCollection<ClassificationSummary>();
        public ObservableCollection<RuleSummary> RuleSummary { get; set; } = new ObservableCollection<RuleSummary>();
        public ClassificationFilterSettings ClassificationFilterSettings { get; set; }
        public DashBoardClassificationSummary DashBoardClassificationSummary { get; set; } = new DashBoardClassificationSummary();
        public DashboardSearchSummary DashboardSearchSummary { get; set; } = new DashboardSearchSummary();
        public Dictionary<string, StatInfo> ServerStatsDictionary { get; set; } = new Dictionary<string, StatInfo>();
        public Dictionary<SummaryPage, int> TotalCountInServerDictionary { get; set; } = new Dictionary<SummaryPage, int>();
        public Dictionary<SummaryPage, List<StatInfo>> CollectedStatsDictnary { get; set; } = new Dictionary<SummaryPage, List<StatInfo>>();
        public Dictionary<SummaryPage, ChartOptionSetting> SetChartOptionDictionary { get; set; } = new Dictionary<SummaryPage, ChartOptionSetting>();
        public Dictionary<SummaryPage, Dictionary<string, ObservableCollection<RecommendPointItem>>> SummaryRecommendPointsDict { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the copy and this search share the same SQLs,
        /// Batchs, DBObjs, dictionaries and summaries, and changing one of those collections
        /// changes both.
        /// </summary>
        public Set Clone() => (Set)MemberwiseClone();

        /// <summary>Takes what a newer reply of the engine carries on this search; what it leaves out stays.</summary>
        public void Merge(Set aSet)
        {
            // A null reply changes nothing. Strings and objects are taken only when the reply has
            // them, and State is always taken because an enum has no empty value.
            if (aSet == null) return;
            if (aSet.SetName != null) SetName = aSet.SetName;
            if (aSet.GroupName != null) GroupName = aSet.GroupName;
            State = aSet.State;
            // An unset DateTime in the reply counts as not reported, so an earlier start time is
            // kept.
            if (aSet.LastStartTime != default(DateTime)) LastStartTime = aSet.LastStartTime;
            // Only null leaves OutDated as it is, so a reported false still overwrites true.
            if (aSet.OutDated != null) OutDated = aSet.OutDated;
            if (aSet.Progress != null) Progress = aSet.Progress;
            if (aSet.Error != null) Error = aSet.Error;
            if (aSet.SQLCounters != null) SQLCounters = aSet.SQLCounters;
            if (aSet.Criteria != null) Criteria = aSet.Criteria;
            // The dashboard state is replaced whole rather than merged group by group.
            if (aSet.DashboardSearchSummary != null) DashboardSearchSummary = aSet.DashboardSearchSummary;
            // Keys the reply carries overwrite their values and other keys stay. For example,
            // {A:1,B:2} merged with {B:5} gives {A:1,B:5}.
            foreach (var s in aSet.ServerStatsDictionary) ServerStatsDictionary[s.Key] = s.Value;
            foreach (var s in aSet.TotalCountInServerDictionary) TotalCountInServerDictionary[s.Key] = s.Value;
            // Classification and rule summaries are not touched here; MergeClassificationSummary
            // and MergeRuleSummary handle them.
            MergeChartOptionDictionary(aSet.SetChartOptionDictionary);
            MergeSummaryRecommendPoints(aSet.SummaryRecommendPointsDict);
        }

        public void MergeChartOptionDictionary(Dictionary<SummaryPage, ChartOptionSetting> aOptions)
        {
            if (aOptions == null) return;
            // Each page named in aOptions gets its whole ChartOptionSetting replaced, and other
            // pages keep theirs.
            foreach (var o in aOptions) SetChartOptionDictionary[o.Key] = o.Value;
        }

        public void MergeSummaryRecommendPoints(Dictionary<SummaryPage, Dictionary<string, ObservableCollection<RecommendPointItem>>> aPoints)
        {
            if (aPoints == null) return;
            // The property has no initializer, so it is created on the first merge that brings
            // points.
            if (SummaryRecommendPointsDict == null) SummaryRecommendPointsDict = new Dictionary<SummaryPage, Dictionary<string, ObservableCollection<RecommendPointItem>>>();
            // A page's whole name-to-points dictionary is replaced, not merged name by name.
            foreach (var p in aPoints) SummaryRecommendPointsDict[p.Key] = p.Value;
        }

        /// <summary>Replaces the classification counts with those of the newer reply, the selection kept.</summary>
        public void MergeClassificationSummary(Set aSet)
        {
            // Each incoming type takes IsSelected from the current entry of the same type, and
            // keeps its own value when there is none. The collection is then swapped whole, so
            // types missing from the reply are dropped. For example, current {X selected, Y},
            // reply {X, Z} gives {X selected, Z}.
            if (aSet?.ClassificationSummary == null) return;
            foreach (var c in aSet.ClassificationSummary)
                c.IsSelected = ClassificationSummary.FirstOrDefault(o => o.ClassificationType == c.ClassificationType)?.IsSelected ?? c.IsSelected;
            ClassificationSummary = aSet.ClassificationSummary;
        }

        public void MergeRuleSummary(Set aSet)
        {
            // Works like MergeClassificationSummary but matches entries by RuleID, so rules
            // missing from the reply disappear and new rules keep the selection the reply gave
            // them.
            if (aSet?.RuleSummary == null) return;
            foreach (var r in aSet.RuleSummary)
                r.IsSelected = RuleSummary.FirstOrDefault(o => o.RuleID == r.RuleID)?.IsSelected ?? r.IsSelected;
            RuleSummary = aSet.RuleSummary;
        }
    }
}
