// Stand-in for the maker's Find SQL engine FindSQLLib.dll: what it does with a request
// <FindSQL><Command>X</Command><Data>...</Data></FindSQL>. It keeps the registered servers and their searches (for as
// long as the program runs) and collects a plan-cache search from the search's server: the top statements of
// sys.dm_exec_query_stats by the statistic the criteria name, with their plans; it then hands a search's statements
// (LoadSetting), their dashboard's counts, their text and their plan detail. Run returns the end result; progress goes to aProgress.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace FindSQLEngine
{
    public static class TRequests
    {
        private static readonly List<Group> FServers = new List<Group>();
        private static readonly List<Set> FSearches = new List<Set>();
        private static readonly string[] FStats = { "logical_reads", "worker_time", "elapsed_time", "physical_reads", "logical_writes" };

        public static XElement Run(string aRequest, Action<XElement> aProgress)
        {
            FindSQLCommand lCommand = FindSQLCommand.None;
            XElement lData = null;
            try
            {
                XElement lRequest = XElement.Parse(aRequest);
                lCommand = (FindSQLCommand)Enum.Parse(typeof(FindSQLCommand), (string)lRequest.Element(FindSQLUtil.C_Command));
                lData = lRequest.Element(FindSQLUtil.C_Data)?.Elements().FirstOrDefault();
                lock (FServers)
                    return Answer(lCommand, lData?.ToString(), aProgress);
            }
            catch (Exception e)
            {
                return new XElement(FindSQLUtil.C_Error, lCommand + ": " + e.Message);
            }
        }

        private static T Read<T>(string aXml) where T : class
        {
            T lValue;
            FindSQLXML.Read(aXml, out lValue);
            return lValue;
        }

        private static XElement Xml<T>(T aValue) => XElement.Parse(FindSQLXML.Write(aValue));

        private static XElement Reply(IEnumerable<Set> aSets, IEnumerable<Group> aServers) =>
            new XElement("Reply", Xml(new ObservableCollection<Set>(aSets)), Xml(new ObservableCollection<Group>(aServers)));

        private static Group Server(string aProfile) => FServers.FirstOrDefault(g => g.ConnecitonProfile == aProfile);

        /// <summary>A copy of the server with the number of searches kept on it.</summary>
        private static Group Counted(Group aServer)
        {
            Group lServer = aServer.Clone();
            lServer.GroupCounter = new GroupCounter { SearchTimes = FSearches.Count(s => s.SourceConnectioonProfile == aServer.ConnecitonProfile) };
            return lServer;
        }

        private static Set Reported(Set aSearch, FSUIAction aAction)
        {
            Set lSearch = aSearch.Clone();
            lSearch.SetAction = aAction;
            lSearch.OriginalPassWord = null;
            return lSearch;
        }

        private static XElement Answer(FindSQLCommand aCommand, string aData, Action<XElement> aProgress)
        {
            var lServers = Read<ObservableCollection<Group>>(aData) ?? new ObservableCollection<Group>();
            // A list of searches, or one search (the detail asks for one).
            var lSearches = Read<ObservableCollection<Set>>(aData) ?? new ObservableCollection<Set>(new[] { Read<Set>(aData) }.Where(s => s != null));
            switch (aCommand)
            {
                case FindSQLCommand.LOAD_GROUPS:
                    return Xml(new ObservableCollection<Group>(FServers.Select(Counted)));
                case FindSQLCommand.ADD_GROUP:
                    foreach (Group g in lServers)
                    {
                        if (string.IsNullOrEmpty(g.ID)) g.ID = g.ConnecitonProfile;
                        FServers.RemoveAll(o => o.ConnecitonProfile == g.ConnecitonProfile);
                        FServers.Add(g);
                    }
                    return Xml(new ObservableCollection<Group>(lServers.Select(Counted)));
                case FindSQLCommand.DELETE_GROUP:
                    var lGone = FSearches.Where(s => lServers.Any(g => g.ConnecitonProfile == s.SourceConnectioonProfile)).ToList();
                    FSearches.RemoveAll(lGone.Contains);
                    FServers.RemoveAll(o => lServers.Any(g => g.ConnecitonProfile == o.ConnecitonProfile));
                    return Reply(lGone.Select(s => Reported(s, FSUIAction.DeleteSearch)), lServers);
                case FindSQLCommand.LOAD_SEARCHES:
                    return Xml(new ObservableCollection<Set>(FSearches.Where(s => lServers.Any(g => g.ConnecitonProfile == s.SourceConnectioonProfile))
                        .Select(s => Reported(s, FSUIAction.LoadSearch))));
                case FindSQLCommand.LOAD_RECEBTLY:
                    return Xml(new ObservableCollection<Set>(Enumerable.Reverse(FSearches).Take(10).Select(s => Reported(s, FSUIAction.SearchRecebtly))));
                case FindSQLCommand.ADD_SEARCH:
                    foreach (Set s in lSearches)
                    {
                        if (Server(s.SourceConnectioonProfile) == null)
                            throw new InvalidOperationException("no server " + s.SourceConnectioonProfile);
                        s.ID = Guid.NewGuid().ToString();
                        s.State = SetState.None;
                        FSearches.Add(s.Clone());
                    }
                    return Reply(lSearches.Select(s => Reported(s, FSUIAction.CreateNewSearch)),
                        lSearches.Select(s => Counted(Server(s.SourceConnectioonProfile))).Distinct());
                case FindSQLCommand.DELETE_SEARCH:
                    FSearches.RemoveAll(lSearches.Contains);
                    return Reply(lSearches.Select(s => Reported(s, FSUIAction.DeleteSearch)),
                        lSearches.Select(s => Server(s.SourceConnectioonProfile)).Where(g => g != null).Distinct().Select(Counted));
                case FindSQLCommand.RENAME_SEARCH:
                    foreach (Set s in lSearches)
                        FSearches.Single(o => o.Equals(s)).SetName = s.SetName;
                    return Xml(new ObservableCollection<Set>(lSearches.Select(s => Reported(s, FSUIAction.None))));
                case FindSQLCommand.SetProcess_NewSet:
                case FindSQLCommand.StartCollectSearch:
                    foreach (Set s in lSearches)
                        {
                        Set lKept = FSearches.Single(o => o.Equals(s));
                        Collect(lKept, s.OriginalPassWord ?? lKept.OriginalPassWord, aProgress);
                    }
                    return Xml(new ObservableCollection<Set>(lSearches.Select(s => Reported(FSearches.Single(o => o.Equals(s)), FSUIAction.None))));
                case FindSQLCommand.LoadSetting:
                    // The search's collected statements, in replies of the size asked for, with their count.
                    foreach (Set s in lSearches)
                    {
                        Set lKept = FSearches.Single(o => o.Equals(s));
                        int lSize = Math.Max(1, s.DataTypes?.FirstOrDefault()?.NumOfEachReturn ?? 50);
                        for (int i = 0; i == 0 || i < lKept.SQLs.Count; i += lSize)
                        {
                            var lPart = new Set { ID = lKept.ID, SQLs = new WorkloadSQLs() };
                            foreach (WorkloadSQL q in lKept.SQLs.Skip(i).Take(lSize)) lPart.SQLs.Add(q);
                            lPart.TotalCountInServerDictionary = lKept.TotalCountInServerDictionary;
                            lPart.ServerStatsDictionary = lKept.ServerStatsDictionary;
                            lPart.SetChartOptionDictionary = lKept.SetChartOptionDictionary;
                            aProgress(Xml(new ObservableCollection<Set> { lPart }));
                        }
                    }
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.LoadDashboard:
                    // The search as kept, with the number of statements, batches and objects it collected and of
                    // statements of each classification.
                    foreach (Set s in lSearches)
                    {
                        Set lKept = FSearches.Single(o => o.Equals(s)), lReport = Reported(lKept, FSUIAction.None);
                        lReport.SQLs = new WorkloadSQLs();
                        lReport.TotalCountInServerDictionary = new Dictionary<SummaryPage, int> { { SummaryPage.TopSQL, lKept.SQLs.Count },
                            { SummaryPage.TopBatch, lKept.Batchs.Count }, { SummaryPage.TopDBObject, lKept.DBObjs.Count } };
                        lReport.DashBoardClassificationSummary = new DashBoardClassificationSummary { NumOfTotalSQL = lKept.SQLs.Count, DictSQLCountByClassification =
                            Enum.GetValues(typeof(TClassificationType)).Cast<TClassificationType>().ToDictionary(t => t, t => (double)lKept.SQLs.Count(q => q.Classification == t.ToString())) };
                        aProgress(Xml(new ObservableCollection<Set> { lReport }));
                    }
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.ModifySetting:
                    // The chart and grid options of the search's pages, kept for its next opening.
                    foreach (Set s in lSearches)
                        FSearches.Single(o => o.Equals(s)).MergeChartOptionDictionary(s.SetChartOptionDictionary);
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.UpdateDashboardOption:
                    foreach (Set s in lSearches)
                        FSearches.Single(o => o.Equals(s)).DashboardSearchSummary = s.DashboardSearchSummary;
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.GetPlanDetail:
                    // Each statement asked for, with its plan as collected, a search a reply.
                    foreach (Set s in lSearches)
                    {
                        Set lKept = FSearches.Single(o => o.Equals(s)), lDetail = new Set { ID = s.ID, SQLs = new WorkloadSQLs() };
                        foreach (WorkloadSQL q in s.SQLs) lDetail.SQLs.Add(lKept.SQLs.Single(o => o.Equals(q)));
                        aProgress(Xml(lDetail));
                    }
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.GetSQLText:
                    // The text of each statement asked for.
                    return Xml(new ObservableCollection<Set>(lSearches.Select(s =>
                    {
                        Set lKept = FSearches.Single(o => o.Equals(s)), lText = new Set { ID = s.ID, SQLs = new WorkloadSQLs() };
                        foreach (WorkloadSQL q in s.SQLs) lText.SQLs.Add(lKept.SQLs.Single(o => o.Equals(q)));
                        return lText;
                    })));
                default:
                    throw new NotSupportedException("the engine's stand-in does not answer this command");
            }
        }

        /// <summary>Collects the search from its server's plan cache; a server that cannot be reached fails the search
        /// with the server's error.</summary>
        private static void Collect(Set aSearch, string aPassword, Action<XElement> aProgress)
        {
            Group lServer = Server(aSearch.SourceConnectioonProfile);
            var lCriteria = aSearch.Criteria as PlanCacheCriteria ?? new PlanCacheCriteria();
            aSearch.State = SetState.Collecting;
            aSearch.LastStartTime = DateTime.Now;
            aSearch.Progress = new SetProgress { Percent = 0, Stage = "Collecting" };
            aProgress(Xml(new ObservableCollection<Set> { Reported(aSearch, FSUIAction.None) }));
            try
            {
                var lBuilder = new SqlConnectionStringBuilder { DataSource = lServer.ServerName, ConnectTimeout = 15,
                    InitialCatalog = string.IsNullOrEmpty(lServer.LoginDatabase) ? "master" : lServer.LoginDatabase };
                if (string.IsNullOrEmpty(lServer.LoginName) || (lServer.AuthMode ?? "").IndexOf("Windows", StringComparison.OrdinalIgnoreCase) >= 0)
                    lBuilder.IntegratedSecurity = true;
                else
                {
                    lBuilder.UserID = lServer.LoginName;
                    lBuilder.Password = aPassword ?? "";
                }
                string lBy = lCriteria.RetrieveRowsBy ?? "total_elapsed_time";
                string lStat = FStats.FirstOrDefault(s => lBy == "total_" + s || lBy == "avg_" + s) ?? "elapsed_time";
                string lOrder = lBy.StartsWith("avg_") ? "qs.total_" + lStat + " / qs.execution_count" : "qs.total_" + lStat;
                bool lTop = lCriteria.NumberOfSQLFilter == CriteriaNumberOfSQLFilter.TopNSQL && lCriteria.RetrieveRows > 0;
                var lUserDBs = new[] { "master", "model", "msdb", "tempdb" };
                aSearch.SQLs = new WorkloadSQLs();
                using (var lConnection = new SqlConnection(lBuilder.ConnectionString))
                using (var lQuery = new SqlCommand("SELECT " + (lTop ? "TOP (@Rows) " : "") + "DB_NAME(st.dbid) AS dbname, " +
                    "SUBSTRING(st.text, qs.statement_start_offset / 2 + 1, (CASE qs.statement_end_offset WHEN -1 THEN DATALENGTH(st.text) " +
                    "ELSE qs.statement_end_offset END - qs.statement_start_offset) / 2 + 1) AS sqltext, qs.execution_count, " +
                    string.Join(", ", FStats.Select(s => "qs.total_" + s)) + ", CAST(qp.query_plan AS nvarchar(max)) AS sqlplan" +
                    // The whole cache's statement count and totals (window sums see every row, before TOP).
                    ", COUNT(*) OVER (), SUM(qs.execution_count) OVER (), " + string.Join(", ", FStats.Select(s => "SUM(qs.total_" + s + ") OVER ()")) +
                    " FROM sys.dm_exec_query_stats qs CROSS APPLY sys.dm_exec_sql_text(qs.sql_handle) st" +
                    " OUTER APPLY sys.dm_exec_query_plan(qs.plan_handle) qp ORDER BY " + lOrder + " DESC", lConnection))
                {
                    lQuery.Parameters.AddWithValue("@Rows", lCriteria.RetrieveRows);
                    lConnection.Open();
                    using (SqlDataReader lRow = lQuery.ExecuteReader())
                        while (lRow.Read())
                        {
                            string lDB = lRow.IsDBNull(0) ? "" : lRow.GetString(0);
                            if (lCriteria.DatabaseFilter == CriteriaDatabaseFilter.All_User_Databases && lUserDBs.Contains(lDB.ToLowerInvariant())
                                || lCriteria.DatabaseFilter == CriteriaDatabaseFilter.Selected_Databases && !(lCriteria.DatabaseList ?? new ObservableCollection<CriteriaDatabase>()).Any(d => d.Include && d.Database == lDB))
                                continue;
                            var lSQL = new WorkloadSQL((aSearch.SQLs.Count + 1).ToString()) { Index = aSearch.SQLs.Count + 1, SQLText = lRow.GetString(1) };
                            lSQL.SQLInfoList["dbname"] = lDB;
                            lSQL.XMLPlan = lRow.IsDBNull(3 + FStats.Length) ? null : lRow.GetString(3 + FStats.Length);
                            long lCount = Convert.ToInt64(lRow[2]);
                            lSQL.SQLActaulStatList["execution_count"] = new StatInfo { StatName = "execution_count", Value = lCount };
                            for (int i = 0; i < FStats.Length; i++)
                            {
                                double lTotal = Convert.ToDouble(lRow[3 + i]);
                                lSQL.SQLActaulStatList["total_" + FStats[i]] = new StatInfo { StatName = "total_" + FStats[i], StatType = StatisticType.Total, Value = lTotal };
                                lSQL.SQLActaulStatList["avg_" + FStats[i]] = new StatInfo { StatName = "avg_" + FStats[i], Value = lCount > 0 ? lTotal / lCount : 0 };
                            }
                            aSearch.SQLs.Add(lSQL);
                            aSearch.TotalCountInServerDictionary[SummaryPage.SQL] = Convert.ToInt32(lRow[4 + FStats.Length]);
                            double lAll = Convert.ToDouble(lRow[5 + FStats.Length]);
                            aSearch.ServerStatsDictionary["execution_count"] = new StatInfo { StatName = "execution_count", Value = lAll };
                            for (int i = 0; i < FStats.Length; i++)
                            {
                                double lTotal = Convert.ToDouble(lRow[6 + FStats.Length + i]);
                                aSearch.ServerStatsDictionary["total_" + FStats[i]] = new StatInfo { StatName = "total_" + FStats[i], StatType = StatisticType.Total, Value = lTotal };
                                aSearch.ServerStatsDictionary["avg_" + FStats[i]] = new StatInfo { StatName = "avg_" + FStats[i], Value = lAll > 0 ? lTotal / lAll : 0 };
                            }
                        }
                }
                aSearch.State = SetState.Completed;
                // A new search's Top SQL page: charted by the statistic it was collected by, its top 10.
                if (!aSearch.SetChartOptionDictionary.ContainsKey(SummaryPage.SQL))
                    aSearch.SetChartOptionDictionary[SummaryPage.SQL] = new ChartOptionSetting { DisplayGoalName = (lBy.StartsWith("avg_") ? "avg_" : "total_") + lStat,
                        ChartOptionTopNValue = Math.Min(10, aSearch.SQLs.Count), ChartOptionOneCheck = true, SummaryGridDisplayMode = PercentageViewType.PercentageOfMax };
                aSearch.Error = null;
            }
            catch (Exception e)
            {
                aSearch.State = SetState.Failed;
                aSearch.Error = new ErrorDetails { ErrorMessage = e.Message };
            }
            aSearch.SQLCounters = new SQLCounters { ALL = aSearch.SQLs.Count };
            aSearch.Progress = new SetProgress { Percent = 100, Stage = aSearch.State.ToString() };
            Set lReport = Reported(aSearch, FSUIAction.None);
            lReport.SQLs = new WorkloadSQLs();
            aProgress(Xml(new ObservableCollection<Set> { lReport }));
        }
    }
}
