// Stand-in for the maker's Find SQL engine FindSQLLib.dll: what it does with a request
// <FindSQL><Command>X</Command><Data>...</Data></FindSQL>. It keeps the registered servers and their searches (for as
// long as the program runs) and collects a search from the search's server: a plan-cache search the top statements of
// sys.dm_exec_query_stats by the statistic the criteria name, with their plans; a SQL Profiler search the statements
// of its trace tables (trace files need SQL Server's trace reader, which this machine lacks), each with its estimated
// plan (SET SHOWPLAN_XML ON in the statement's database). From the statements it
// derives the plans (statements sharing one plan, the Top Batches page), the objects (statements of a procedure,
// function or trigger its text or plan names), each statement's classification by its kind and the recommendation
// points (how many of the top items make up 80% of a statistic); it then hands a search's lists (LoadSetting), their
// details, their dashboard's counts, classification, text and plan detail. Run returns the end result; progress goes to aProgress.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace FindSQLEngine
{
    public static class TRequests
    {
        private static readonly List<Group> FServers = new List<Group>();
        private static readonly List<Set> FSearches = new List<Set>();
        private static readonly string[] FStats = { "logical_reads", "worker_time", "elapsed_time", "physical_reads", "logical_writes" };
        /// <summary>A trace's statistics (its columns), each with the name of its average.</summary>
        private static readonly string[] FTraceStats = { "Duration", "Reads", "Writes", "CPU" };
        /// <summary>The searches whose collection the user stopped (TraceFileStop), seen by the collection as it goes.</summary>
        private static readonly HashSet<string> FStopped = new HashSet<string>();

        public static XElement Run(string aRequest, Action<XElement> aProgress)
        {
            FindSQLCommand lCommand = FindSQLCommand.None;
            XElement lData = null;
            try
            {
                XElement lRequest = XElement.Parse(aRequest);
                lCommand = (FindSQLCommand)Enum.Parse(typeof(FindSQLCommand), (string)lRequest.Element(FindSQLUtil.C_Command));
                lData = lRequest.Element(FindSQLUtil.C_Data)?.Elements().FirstOrDefault();
                // A stop reaches a running collection at once (it holds the lock while it collects).
                if (lCommand == FindSQLCommand.TraceFileStop)
                    lock (FStopped)
                        foreach (Set s in Read<ObservableCollection<Set>>(lData?.ToString()) ?? new ObservableCollection<Set>())
                            FStopped.Add(s.ID);
                // The replies go out after the lock is left: sending one waits for the host's UI thread, which may itself be
                // waiting here with a request of its own.
                var lReplies = new List<XElement>();
                XElement lEnd;
                lock (FServers)
                    lEnd = Answer(lCommand, lData?.ToString(), lReplies.Add);
                lReplies.ForEach(aProgress);
                return lEnd;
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

        /// <summary>A copy of the listed item as a list carries it: without the short text that marks its details as loaded.</summary>
        private static void Add(Set aSet, BaseSQL aItem)
        {
            if (aItem is DBObject o)
                aSet.DBObjs.Add(Copy(o));
            else if (aItem is BatchSQL b)
                aSet.Batchs.Add(Copy(b));
            else
                aSet.SQLs.Add(Copy((WorkloadSQL)aItem));
        }

        private static T Copy<T>(T aItem) where T : BaseSQL
        {
            T lCopy = Read<T>(FindSQLXML.Write(aItem));
            lCopy.SQLTextShort = null;
            return lCopy;
        }

        /// <summary>The statements, plans and objects of the search that aAsked names, as collected; a plan's or object's
        /// statements only with aDetail.</summary>
        private static Set Asked(Set aAsked, bool aDetail)
        {
            Set lKept = FSearches.Single(o => o.Equals(aAsked)), lAnswer = new Set { ID = aAsked.ID };
            foreach (WorkloadSQL q in aAsked.SQLs) lAnswer.SQLs.Add(lKept.SQLs.Single(o => o.Equals(q)));
            foreach (BatchSQL b in aAsked.Batchs) lAnswer.Batchs.Add(aDetail ? lKept.Batchs.Single(o => o.Equals(b)) : new BatchSQL(b.ID) { SQLText = lKept.Batchs.Single(o => o.Equals(b)).SQLText });
            foreach (DBObject d in aAsked.DBObjs) lAnswer.DBObjs.Add(aDetail ? lKept.DBObjs.Single(o => o.Equals(d)) : new DBObject(d.ID) { SQLText = lKept.DBObjs.Single(o => o.Equals(d)).SQLText });
            return lAnswer;
        }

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
                        // A server added by its connection profile: its name, login and display as the connection layer reads them.
                        var lProfile = new ConnectionProfile { ProfileString = g.ConnecitonProfile };
                        if (string.IsNullOrEmpty(g.ServerName))
                            TConnectionManager.RequestLoginInfo(ref lProfile);
                        if (lProfile.LookupDisplay != "")
                        {
                            g.DisplayConnecitonProfile = lProfile.LookupDisplay;
                            g.ServerName = lProfile.ServerName;
                            g.LoginName = lProfile.LoginName;
                            g.LoginDatabase = lProfile.ConnectToDatabase;
                            g.AuthMode = lProfile.AuthMode.ToString();
                        }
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
                        DataType lType = s.DataTypes?.FirstOrDefault()?.CurrentDataType ?? DataType.SQL;
                        var lList = lType == DataType.Batch ? lKept.Batchs.Cast<BaseSQL>().ToList() : lType == DataType.DBObject ? lKept.DBObjs.Cast<BaseSQL>().ToList() : lKept.SQLs.Cast<BaseSQL>().ToList();
                        for (int i = 0; i == 0 || i < lList.Count; i += lSize)
                        {
                            var lPart = new Set { ID = lKept.ID };
                            foreach (BaseSQL q in lList.Skip(i).Take(lSize)) Add(lPart, q);
                            lPart.TotalCountInServerDictionary = lKept.TotalCountInServerDictionary;
                            lPart.ServerStatsDictionary = lKept.ServerStatsDictionary;
                            lPart.SetChartOptionDictionary = lKept.SetChartOptionDictionary;
                            lPart.SummaryRecommendPointsDict = lKept.SummaryRecommendPointsDict;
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
                        string lCount = lKept.Criteria is SQLProfilerCriteria ? "Execution" : "execution_count";
                        lReport.DashBoardClassificationSummary = new DashBoardClassificationSummary { NumOfTotalSQL = (int)lKept.SQLs.Sum(q => q.SQLActaulStatList[lCount].Value), DictSQLCountByClassification =
                            Enum.GetValues(typeof(TClassificationType)).Cast<TClassificationType>().ToDictionary(t => t, t => (double)lKept.SQLs.Count(q => q.Classification == t.ToString())) };
                        aProgress(Xml(new ObservableCollection<Set> { lReport }));
                    }
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.ModifySetting:
                case FindSQLCommand.ModifyChartSetting:
                case FindSQLCommand.ModifySetChartOption:
                    // The chart and grid options of the search's pages, kept for its next opening.
                    foreach (Set s in lSearches)
                        FSearches.Single(o => o.Equals(s)).MergeChartOptionDictionary(s.SetChartOptionDictionary);
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.UpdateDashboardOption:
                    foreach (Set s in lSearches)
                        // The dashboard's own options (its groups and rows expanded); the recommendations stay the engine's.
                        FSearches.Single(o => o.Equals(s)).DashboardSearchSummary.DashboardGroupOptionDict = s.DashboardSearchSummary.DashboardGroupOptionDict;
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
                case FindSQLCommand.GetBatchText:
                case FindSQLCommand.GetObjectText:
                    // The text of each statement, plan or object asked for.
                    return Xml(new ObservableCollection<Set>(lSearches.Select(s => Asked(s, false))));
                case FindSQLCommand.FINDSQL_GET_WORKLOAD_SQL_TEXT:
                    return Xml(Asked(lSearches.Single(), false));
                case FindSQLCommand.GetSQL:
                case FindSQLCommand.LoadBatchSQLList:
                case FindSQLCommand.LoadDBObjList:
                case FindSQLCommand.LOAD_FOCUS_SET_OBJ_LIST:
                    // The details of the listed statements, plans or objects asked for: their short text, classification,
                    // plan or object, and a plan's or object's statements (the classification page reads a search a reply).
                    foreach (Set s in lSearches)
                        aProgress(aCommand == FindSQLCommand.LOAD_FOCUS_SET_OBJ_LIST ? Xml(Asked(s, true)) : Xml(new ObservableCollection<Set> { Asked(s, true) }));
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.FINDSQL_GET_SET_CLASSIFICATION_SUMMARY:
                    // The statements of each classification and of each kind (the rules), and the filter last kept; a search a reply.
                    foreach (Set s in lSearches)
                    {
                        Set lKept = FSearches.Single(o => o.Equals(s)), lSummary = new Set { ID = s.ID };
                        foreach (TClassificationType t in Enum.GetValues(typeof(TClassificationType)))
                            lSummary.ClassificationSummary.Add(new ClassificationSummary { ClassificationType = t, IsSelected = true,
                                RefSQLList = lKept.SQLs.Where(q => q.Classification == t.ToString()).Select(q => new WorkloadSQL(q.ID)).ToList() });
                        foreach (var lKind in lKept.SQLs.GroupBy(q => TWorkload.Kind(q.SQLText)))
                            lSummary.RuleSummary.Add(new RuleSummary { RuleID = lKind.Key, SQLCount = lKind.Count(), IsSelected = true,
                                RefSQLList = lKind.Select(q => new WorkloadSQL(q.ID)).ToList() });
                        lSummary.ClassificationFilterSettings = lKept.ClassificationFilterSettings ?? new ClassificationFilterSettings { FilterType = TFilterType.ClassificationType,
                            ClassificationSummary = new ObservableCollection<ClassificationSummary>(lSummary.ClassificationSummary.Select(c => new ClassificationSummary { ClassificationType = c.ClassificationType, IsSelected = true })) };
                        aProgress(Xml(lSummary));
                    }
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.ModifyClassificationSetting:
                case FindSQLCommand.FINDSQL_MODIFY_CLASSIFICATION_SETTING:
                    foreach (Set s in lSearches)
                        FSearches.Single(o => o.Equals(s)).ClassificationFilterSettings = s.ClassificationFilterSettings;
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.TraceFileStop:
                    // The searches as they stand; the collection under way stops at its next statement.
                    aProgress(Xml(new ObservableCollection<Set>(lSearches.Select(s => Reported(FSearches.Single(o => o.Equals(s)), FSUIAction.None)))));
                    return Xml(new ObservableCollection<Set>());
                case FindSQLCommand.HandleCriteria:
                    // The trace sources checked: a file must exist, a source may be named once.
                    var lSources = Read<ObservableCollection<TraceSource>>(aData) ?? new ObservableCollection<TraceSource>();
                    for (int i = 0; i < lSources.Count; i++)
                    {
                        TraceSource t = lSources[i];
                        bool lTwice = lSources.Take(i).Any(o => o.SourceType == t.SourceType && o.SourcePath == t.SourcePath);
                        t.ErrorType = lTwice ? (t.SourceType == TraceSourceType.FilePath ? ErrorType.DuplicateInFile : ErrorType.DuplicateInTraceTable)
                            : t.SourceType == TraceSourceType.FilePath && !System.IO.File.Exists(t.SourcePath) ? ErrorType.NotExited : ErrorType.NoError;
                    }
                    aProgress(Xml(lSources));
                    return Xml(new ObservableCollection<Set>());
                default:
                    throw new NotSupportedException("the engine's stand-in does not answer this command");
            }
        }

        /// <summary>Collects the search from its server (its plan cache or its trace tables) and derives its plans, objects
        /// and classifications; a server that cannot be reached fails the search with the server's error.</summary>
        private static void Collect(Set aSearch, string aPassword, Action<XElement> aProgress)
        {
            Group lServer = Server(aSearch.SourceConnectioonProfile);
            lock (FStopped)
                FStopped.Remove(aSearch.ID);
            aSearch.State = SetState.Collecting;
            aSearch.LastStartTime = DateTime.Now;
            aSearch.Progress = new SetProgress { Percent = 0, Stage = "Collecting" };
            aProgress(Xml(new ObservableCollection<Set> { Reported(aSearch, FSUIAction.None) }));
            try
            {
                aSearch.SQLs = new WorkloadSQLs();
                if (aSearch.Criteria is SQLProfilerCriteria lTraces)
                {
                    foreach (TraceSource t in lTraces.TraceSources)
                        ReadTraceTable(aSearch, t, Server(t.ConnectionProfile) ?? lServer, aPassword);
                    TWorkload.Derive(aSearch, "Execution", FTraceStats.Select(t => Tuple.Create(t, "Avg " + t)).ToList(), FTraceStats[0], "DatabaseName", "ObjectName");
                }
                else
                {
                    string lGoal = ReadPlanCache(aSearch, lServer, aPassword);
                    TWorkload.Derive(aSearch, "execution_count", FStats.Select(t => Tuple.Create("total_" + t, "avg_" + t)).ToList(), lGoal, "dbname", "objname");
                }
                aSearch.State = Stopped(aSearch) ? SetState.Cancelled : SetState.Completed;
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
            lReport.Batchs = new BatchSQLs();
            lReport.DBObjs = new DBObjects();
            aProgress(Xml(new ObservableCollection<Set> { lReport }));
        }

        private static bool Stopped(Set aSearch)
        {
            lock (FStopped)
                return FStopped.Contains(aSearch.ID);
        }

        /// <summary>An open session on the server: a server registered by its connection profile (the Find SQL home's
        /// new server, shown by its profile) through the program's connection layer, with the profile's saved login.</summary>
        private static SqlConnection Connect(Group aServer, string aPassword, string aDatabase)
        {
            if (string.IsNullOrEmpty(aServer.ServerName) || !string.IsNullOrEmpty(aServer.DisplayConnecitonProfile))
                return TConnectionManager.RequestSQLSvrSession(aServer.ConnecitonProfile, string.IsNullOrEmpty(aDatabase) ? "master" : aDatabase);
            var lBuilder = new SqlConnectionStringBuilder { DataSource = aServer.ServerName, ConnectTimeout = 15,
                InitialCatalog = !string.IsNullOrEmpty(aDatabase) ? aDatabase : string.IsNullOrEmpty(aServer.LoginDatabase) ? "master" : aServer.LoginDatabase };
            if (string.IsNullOrEmpty(aServer.LoginName) || (aServer.AuthMode ?? "").IndexOf("Windows", StringComparison.OrdinalIgnoreCase) >= 0)
                lBuilder.IntegratedSecurity = true;
            else
            {
                lBuilder.UserID = aServer.LoginName;
                lBuilder.Password = aPassword ?? "";
            }
            var lConnection = new SqlConnection(lBuilder.ConnectionString);
            lConnection.Open();
            return lConnection;
        }

        /// <summary>The trace table's statements, equal texts as one statement run as many times; a trace file can't be
        /// read here (SQL Server's trace reader is missing) and fails the search.</summary>
        private static void ReadTraceTable(Set aSearch, TraceSource aSource, Group aServer, string aPassword)
        {
            if (aSource.SourceType != TraceSourceType.TraceTable)
                throw new NotSupportedException(aSource.SourcePath + ": trace files are read through SQL Server's trace reader, which this machine lacks");
            Func<string, string> lName = n => "[" + (n ?? "").Replace("]", "]]") + "]";
            using (var lConnection = Connect(aServer, aPassword, aSource.DatabaseName))
            using (var lQuery = new SqlCommand("SELECT CAST(TextData AS nvarchar(max)), DatabaseName, ObjectName, " + string.Join(", ", FTraceStats) +
                " FROM " + lName(aSource.SchemaName) + "." + lName(aSource.TraceTableName) + " WHERE TextData IS NOT NULL", lConnection))
            {
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read() && !Stopped(aSearch))
                    {
                        string lText = lRow.GetString(0).Trim();
                        WorkloadSQL lSQL = aSearch.SQLs.FirstOrDefault(q => q.SQLText == lText);
                        if (lSQL == null)
                        {
                            lSQL = new WorkloadSQL((aSearch.SQLs.Count + 1).ToString()) { Index = aSearch.SQLs.Count + 1, SQLText = lText };
                            lSQL.SQLInfoList["DatabaseName"] = lRow.IsDBNull(1) ? "" : lRow.GetString(1);
                            if (!lRow.IsDBNull(2)) lSQL.SQLInfoList["ObjectName"] = lRow.GetString(2);
                            lSQL.SQLActaulStatList["Execution"] = new StatInfo { StatName = "Execution" };
                            foreach (string t in FTraceStats)
                                lSQL.SQLActaulStatList[t] = new StatInfo { StatName = t, StatType = StatisticType.Total };
                            aSearch.SQLs.Add(lSQL);
                        }
                        double lCount = ++lSQL.SQLActaulStatList["Execution"].Value;
                        for (int i = 0; i < FTraceStats.Length; i++)
                        {
                            StatInfo lTotal = lSQL.SQLActaulStatList[FTraceStats[i]];
                            lTotal.Value += lRow.IsDBNull(3 + i) ? 0 : Convert.ToDouble(lRow[3 + i]);
                            lSQL.SQLActaulStatList["Avg " + FTraceStats[i]] = new StatInfo { StatName = "Avg " + FTraceStats[i], Value = lTotal.Value / lCount };
                        }
                    }
            }
            // A trace's statement has no cached plan: its estimated plan, as the server compiles it in its database (SET
            // SHOWPLAN_XML ON: not run); none where the server can't open its database or compile it.
            foreach (WorkloadSQL q in aSearch.SQLs.Where(q => q.XMLPlan == null))
                try
                {
                    using (var lConnection = Connect(aServer, aPassword, q.SQLInfoList["DatabaseName"]))
                    {
                        new SqlCommand("SET SHOWPLAN_XML ON", lConnection).ExecuteNonQuery();
                        try { q.XMLPlan = new SqlCommand(q.SQLText, lConnection).ExecuteScalar() as string; }
                        finally { new SqlCommand("SET SHOWPLAN_XML OFF", lConnection).ExecuteNonQuery(); }
                    }
                }
                catch (Exception e) when (e is SqlException || e is ConnException) { }
            // The server's totals are the trace's own: every statement of it was collected.
            aSearch.TotalCountInServerDictionary[SummaryPage.SQL] = aSearch.SQLs.Count;
            aSearch.ServerStatsDictionary["Execution"] = new StatInfo { StatName = "Execution", Value = aSearch.SQLs.Sum(q => q.SQLActaulStatList["Execution"].Value) };
            foreach (string t in FTraceStats)
            {
                double lTotal = aSearch.SQLs.Sum(q => q.SQLActaulStatList[t].Value);
                aSearch.ServerStatsDictionary[t] = new StatInfo { StatName = t, StatType = StatisticType.Total, Value = lTotal };
                aSearch.ServerStatsDictionary["Avg " + t] = new StatInfo { StatName = "Avg " + t, Value = aSearch.ServerStatsDictionary["Execution"].Value > 0 ? lTotal / aSearch.ServerStatsDictionary["Execution"].Value : 0 };
            }
        }

        /// <summary>The top statements of the server's plan cache by the criteria's statistic; returns that statistic.</summary>
        private static string ReadPlanCache(Set aSearch, Group lServer, string aPassword)
        {
            var lCriteria = aSearch.Criteria as PlanCacheCriteria ?? new PlanCacheCriteria();
            string lBy = lCriteria.RetrieveRowsBy ?? "total_elapsed_time";
            string lStat = FStats.FirstOrDefault(s => lBy == "total_" + s || lBy == "avg_" + s) ?? "elapsed_time";
            string lOrder = lBy.StartsWith("avg_") ? "qs.total_" + lStat + " / qs.execution_count" : "qs.total_" + lStat;
            bool lTop = lCriteria.NumberOfSQLFilter == CriteriaNumberOfSQLFilter.TopNSQL && lCriteria.RetrieveRows > 0;
            var lUserDBs = new[] { "master", "model", "msdb", "tempdb" };
            using (var lConnection = Connect(lServer, aPassword, null))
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
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read() && !Stopped(aSearch))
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
            return (lBy.StartsWith("avg_") ? "avg_" : "total_") + lStat;
        }
    }
}
