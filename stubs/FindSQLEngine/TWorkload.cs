// Stand-in for the maker's Find SQL engine FindSQLLib.dll: what it derives from a search's collected statements. The
// plans (Top Batches: statements sharing one cached plan, or one trace batch each), the objects (Top DB Objects: the
// statements of a procedure, function or trigger that their text or plan names), each statement's classification by
// its kind, the recommendation points of each page and statistic (how many of the top items make up 80% of it), and
// each page's chart settings for a new search.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace FindSQLEngine
{
    public static class TWorkload
    {
        private const double C_RecommendShare = 80;
        private static readonly Regex FModule = new Regex(@"\b(?:CREATE|ALTER)\s+(?:PROC|PROCEDURE|FUNCTION|TRIGGER)\s+([\w\.\[\]""]+)", RegexOptions.IgnoreCase);
        private static readonly Regex FKind = new Regex(@"^\W*(\w+)");
        private static readonly string[] FRowKinds = { "SELECT", "INSERT", "UPDATE", "DELETE", "MERGE", "WITH" };

        /// <summary>The statement's kind: its first word (SELECT, UPDATE, EXEC, ...).</summary>
        public static string Kind(string aText)
        {
            Match lKind = FKind.Match(aText ?? "");
            return lKind.Success ? lKind.Groups[1].Value.ToUpperInvariant() : "";
        }

        /// <summary>By the statement's kind: no row operation (SET, DECLARE, EXEC, ...) is Invalid; a row operation whose plan
        /// warns or scans a whole table is Problematic, one that joins or nests queries Complex, any other Simple.</summary>
        public static TClassificationType Classify(WorkloadSQL aSQL)
        {
            string lText = aSQL.SQLText ?? "", lPlan = aSQL.XMLPlan ?? "";
            if (!FRowKinds.Contains(Kind(lText)))
                return TClassificationType.Invalid;
            if (lPlan.Contains("<Warnings") || lPlan.Contains("PhysicalOp=\"Table Scan\""))
                return TClassificationType.Problematic;
            if (Regex.IsMatch(lText, @"\bJOIN\b|\(\s*SELECT\b", RegexOptions.IgnoreCase))
                return TClassificationType.Complex;
            return TClassificationType.Simple;
        }

        /// <summary>Derives the plans, objects, classifications, recommendation points and page settings of a collected
        /// search; aCount is the name of its execution count, aTotals its statistics with their averages' names, aDatabase
        /// and aObject the names of its database and object columns.</summary>
        public static void Derive(Set aSearch, string aCount, IList<Tuple<string, string>> aTotals, string aDefaultGoal, string aDatabase, string aObject)
        {
            aSearch.Batchs = new BatchSQLs();
            aSearch.DBObjs = new DBObjects();
            foreach (WorkloadSQL q in aSearch.SQLs)
                q.Classification = Classify(q).ToString();
            // Statements of one cached plan form one plan; a statement without a plan is its own.
            foreach (var lPlan in aSearch.SQLs.GroupBy(q => string.IsNullOrEmpty(q.XMLPlan) ? "#" + q.ID : q.XMLPlan))
            {
                var lBatch = Group(new BatchSQL("B" + (aSearch.Batchs.Count + 1)), lPlan.ToList(), aCount, aTotals, aDatabase);
                lBatch.SQLName = "Plan " + (aSearch.Batchs.Count + 1);
                foreach (WorkloadSQL q in lPlan)
                {
                    q.RefBatchID = lBatch.ID;
                    q.RefBatchSQLText = lBatch.SQLText;
                }
                aSearch.Batchs.Add(lBatch);
            }
            foreach (var lModule in aSearch.SQLs.Select(q => Tuple.Create(q, q.SQLInfoList.ContainsKey(aObject) ? q.SQLInfoList[aObject] : ModuleName(q)))
                .Where(t => !string.IsNullOrEmpty(t.Item2)).GroupBy(t => t.Item2, t => t.Item1))
            {
                var lObject = (DBObject)Group(new DBObject("O" + (aSearch.DBObjs.Count + 1)), lModule.ToList(), aCount, aTotals, aDatabase);
                lObject.SQLName = lModule.Key;
                foreach (WorkloadSQL q in lModule)
                {
                    q.RefObjectID = lObject.ID;
                    q.SQLInfoList[aObject] = lModule.Key;
                    q.RefDBObjectSQLText = lObject.SQLText;
                }
                aSearch.DBObjs.Add(lObject);
            }
            foreach (BaseSQL q in aSearch.SQLs.Cast<BaseSQL>().Concat(aSearch.Batchs).Concat(aSearch.DBObjs))
                q.SQLTextShort = Short(q.SQLText);
            aSearch.TotalCountInServerDictionary[SummaryPage.Batch] = aSearch.Batchs.Count;
            aSearch.TotalCountInServerDictionary[SummaryPage.Object] = aSearch.DBObjs.Count;
            aSearch.SummaryRecommendPointsDict = new Dictionary<SummaryPage, Dictionary<string, ObservableCollection<RecommendPointItem>>>();
            var lPages = new[] { Tuple.Create(SummaryPage.SQL, SummaryPage.TopSQL, aSearch.SQLs.Cast<BaseSQL>().ToList()),
                Tuple.Create(SummaryPage.Batch, SummaryPage.TopBatch, aSearch.Batchs.Cast<BaseSQL>().ToList()),
                Tuple.Create(SummaryPage.Object, SummaryPage.TopDBObject, aSearch.DBObjs.Cast<BaseSQL>().ToList()) };
            foreach (var lPage in lPages)
            {
                var lPoints = aTotals.SelectMany(t => new[] { t.Item1, t.Item2 }).ToDictionary(s => s, s => Recommend(lPage.Item3, s));
                aSearch.SummaryRecommendPointsDict[lPage.Item1] = lPoints;
                aSearch.DashboardSearchSummary.RecommendPointDict[lPage.Item2] = lPoints;
                // A new search's page: charted by the statistic it was collected by, its top 10.
                if (!aSearch.SetChartOptionDictionary.ContainsKey(lPage.Item1))
                    aSearch.SetChartOptionDictionary[lPage.Item1] = new ChartOptionSetting { DisplayGoalName = aDefaultGoal,
                        ChartOptionTopNValue = Math.Min(10, lPage.Item3.Count), ChartOptionOneCheck = true, SummaryGridDisplayMode = PercentageViewType.PercentageOfMax };
            }
        }

        /// <summary>The text on one line, its first 100 characters: what the lists show.</summary>
        private static string Short(string aText)
        {
            string lLine = Regex.Replace(aText ?? "", @"\s+", " ").Trim();
            return lLine.Length > 100 ? lLine.Substring(0, 100) + "..." : lLine;
        }

        /// <summary>The procedure, function or trigger the statement's text or plan names as its own.</summary>
        private static string ModuleName(WorkloadSQL aSQL)
        {
            Match lName = FModule.Match(aSQL.SQLText ?? "");
            if (!lName.Success)
                lName = FModule.Match(System.Net.WebUtility.HtmlDecode(aSQL.XMLPlan ?? ""));
            return lName.Success ? lName.Groups[1].Value.Replace("[", "").Replace("]", "").Replace("\"", "") : null;
        }

        /// <summary>A plan or object of the statements: their text in order, statistics summed, run as often as its most run
        /// statement.</summary>
        private static BatchSQL Group(BatchSQL aGroup, List<WorkloadSQL> aSQLs, string aCount, IList<Tuple<string, string>> aTotals, string aDatabase)
        {
            aGroup.SQLText = string.Join(Environment.NewLine, aSQLs.Select(q => q.SQLText));
            aGroup.SQLsID = aSQLs.Select(q => q.ID).ToList();
            aGroup.SQLsList = new ObservableCollection<WorkloadSQL>(aSQLs);
            aGroup.SQLInfoList[aDatabase] = aSQLs[0].SQLInfoList.ContainsKey(aDatabase) ? aSQLs[0].SQLInfoList[aDatabase] : "";
            double lCount = aSQLs.Max(q => q.SQLActaulStatList.ContainsKey(aCount) ? q.SQLActaulStatList[aCount].Value : 0);
            aGroup.SQLActaulStatList[aCount] = new StatInfo { StatName = aCount, Value = lCount };
            foreach (var t in aTotals)
            {
                double lTotal = aSQLs.Sum(q => q.SQLActaulStatList.ContainsKey(t.Item1) ? q.SQLActaulStatList[t.Item1].Value : 0);
                aGroup.SQLActaulStatList[t.Item1] = new StatInfo { StatName = t.Item1, StatType = StatisticType.Total, Value = lTotal };
                aGroup.SQLActaulStatList[t.Item2] = new StatInfo { StatName = t.Item2, Value = lCount > 0 ? lTotal / lCount : 0 };
            }
            return aGroup;
        }

        /// <summary>The first of the items, most first by the statistic, up to which they make up 80% of it.</summary>
        private static ObservableCollection<RecommendPointItem> Recommend(List<BaseSQL> aItems, string aStat)
        {
            var lValues = aItems.Select(q => q.SQLActaulStatList.ContainsKey(aStat) ? q.SQLActaulStatList[aStat].Value : 0).OrderByDescending(v => v).ToList();
            double lAll = lValues.Sum(), lSum = 0;
            var lPoints = new ObservableCollection<RecommendPointItem>();
            for (int i = 0; i < lValues.Count && lAll > 0 && lPoints.Count == 0; i++)
            {
                lSum += lValues[i];
                if (lSum * 100 >= C_RecommendShare * lAll)
                    lPoints.Add(new RecommendPointItem { SQLID = i, TotalSQL = i + 1, TotalPercent = (float)(lSum / lAll) });
            }
            return lPoints;
        }
    }
}
