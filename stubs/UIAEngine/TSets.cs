// Stand-in for the maker's Optimize Indexes engine UIALib.dll: what it does with a command
// <Command Name="UIAx" Type="SQLServer"><Sets><Set id="..">..</Set></Sets></Command>. It keeps the sets (name, state, run mode,
// connection, collect criteria, collected SQL, the index search's generation and the user's script data), each in its file Set<id>.xml
// (without passwords) in the Optimize Indexes data directory of the preferences, read again when the engine is next
// started, and answers each command with the sets it touched, as <Sets><Set ...>..</Set></Sets>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace UIAEngine
{
    public static partial class TSets
    {
        private static readonly Dictionary<string, XElement> FSets = new Dictionary<string, XElement>();
        private static int FLastSetID;
        private static bool FRestored;

        /// <summary>Reads the clipboard for a clipboard scan (the host's UI thread owns it: the engine window reads it there).</summary>
        public static Func<string> ReadClipboard = () => System.Windows.Forms.Clipboard.GetText();

        private static XElement Reply(params XElement[] aSets) { return new XElement("Sets", aSets); }

        private static XElement Stored(XElement aSet)
        {
            XElement s;
            lock (FSets)
                return FSets.TryGetValue((string)aSet.Attribute("id") ?? "", out s) ? s : null;
        }

        /// <summary>The set's id, status, run mode and name: what every reply about it carries.</summary>
        private static XElement Head(XElement aSet)
        {
            return new XElement("Set", aSet.Attribute("id"), aSet.Attribute("status"), aSet.Attribute("RunMode"), aSet.Element("Name"));
        }

        private static XElement With(XElement aSet, params object[] aMore)
        {
            aSet.Add(aMore);
            return aSet;
        }

        private static void SetChild(XElement aSet, XElement aChild)
        {
            aSet.Elements(aChild.Name).Remove();
            aSet.Add(aChild);
        }

        /// <summary>The module's data directory (the preferences' Data Directory page, Optimize Indexes).</summary>
        private static string Folder
        {
            get { return TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.SSCommonUIADataDirectory).Replace('\\', Path.DirectorySeparatorChar); }
        }

        private static string FileOf(string aID) { return Path.Combine(Folder, "Set" + aID + ".xml"); }

        /// <summary>The sets kept in the data directory, read once.</summary>
        private static void Restore()
        {
            lock (FSets)
            {
                if (FRestored) return;
                FRestored = true;
                if (Directory.Exists(Folder))
                    foreach (XElement lSet in Directory.GetFiles(Folder, "Set*.xml").Select(XElement.Load).OrderBy(s => int.Parse((string)s.Attribute("id"))))
                    {
                        // Nothing runs when the engine starts: every set is stopped.
                        lSet.SetAttributeValue("RunMode", "Stopped");
                        FSets[(string)lSet.Attribute("id")] = lSet;
                        FLastSetID = Math.Max(FLastSetID, int.Parse((string)lSet.Attribute("id")));
                    }
            }
        }

        private static void Keep(XElement aSet)
        {
            lock (FSets)
            {
                XElement lCopy = new XElement(aSet);
                lCopy.Descendants("Password").Remove();
                Directory.CreateDirectory(Folder);
                lCopy.Save(FileOf((string)aSet.Attribute("id")));
            }
        }

        public static List<XElement> Run(string aCommand)
        {
            Restore();
            XElement lCommand = XElement.Parse(aCommand);
            string lName = (string)lCommand.Attribute("Name");
            List<XElement> lIn = lCommand.Descendants("Set").ToList();
            XElement lFirst = lIn.FirstOrDefault() ?? new XElement("Set");
            XElement lSet = Stored(lFirst);
            try
            {
                if (TRepository.Handles(lName, lFirst))
                    return new List<XElement> { Reply(With(lSet != null ? Head(lSet) : new XElement("Set"), TRepository.Answer(lName, lFirst))) };
                switch (lName)
                {
                    case "UIANewSet":
                        lock (FSets)
                        {
                            lSet = new XElement("Set", new XAttribute("id", (++FLastSetID).ToString()),
                                new XAttribute("status", (string)lFirst.Attribute("status") ?? "SetupSource"), new XAttribute("RunMode", "Stopped"), new XElement("Name", (string)lFirst.Element("Name") ?? ""));
                            FSets[(string)lSet.Attribute("id")] = lSet;
                        }
                        return new List<XElement> { Reply(Head(lSet)) };
                    case "UIALoadSetList":
                        lock (FSets)
                            return new List<XElement> { Reply(FSets.Values.Select(Head).ToArray()) };
                    case "UIADeleteSet":
                        lock (FSets)
                            foreach (XElement s in lIn)
                                if (FSets.Remove((string)s.Attribute("id") ?? ""))
                                    File.Delete(FileOf((string)s.Attribute("id")));
                        return new List<XElement> { Reply(lIn.Select(s => new XElement("Set", s.Attribute("id"))).ToArray()) };
                    case "UIReady":
                        lock (FSets)
                            return new List<XElement> { new XElement("Linkup", new XAttribute("count", FSets.Count)) };
                    case "UIAGetCriteriaKeyValueList":
                        return new List<XElement> { Reply(new XElement("Set", new XElement("KeyValues", TSourceReader.KeyValues(lFirst, (string)lFirst.Element("Values") ?? "")
                            .Select(v => new object[] { new XElement("Key", new XCData(v)), new XElement("Value", new XCData(v)) })))) };
                    case "UIAGetFileGroupList":
                        return new List<XElement> { Reply(new XElement("Set", new XElement("FileGroups", TSourceReader.FileGroups(lFirst).Select(g => new XElement("FileGroup", new XCData(g)))))) };
                    case "UIAGetDDL":
                        return new List<XElement> { Reply(new XElement("Set", new XElement("DDL", new XCData(TSourceReader.Definition(lFirst, lFirst.Descendants("ScanCriteria").Single()))))) };
                    case "UIAGetPlanCacheDBStatistic":
                        return new List<XElement> { Reply(new XElement("Set", new XElement("DBStatistic"))) };
                }
                if (lSet == null)
                    return new List<XElement> { Error(lName, "No set " + (string)lFirst.Attribute("id") + ".") };
                switch (lName)
                {
                    case "UIAModifySetName":
                        SetChild(lSet, lFirst.Element("Name"));
                        return new List<XElement> { Reply(Head(lSet)) };
                    case "UIAModifyCollectCrit":
                        if (lFirst.Attribute("status") != null) lSet.SetAttributeValue("status", (string)lFirst.Attribute("status"));
                        if (lFirst.Element("Name") != null) SetChild(lSet, lFirst.Element("Name"));
                        if (lFirst.Element("CollectCriteria") != null) SetChild(lSet, lFirst.Element("CollectCriteria"));
                        // The set's own connection (Select Connection's), kept as the source's is, so the set answers it after a restart.
                        if (lFirst.Element("ConnectionProfile") != null)
                            foreach (string n in new[] { "ConnectionProfile", "Database", "Schema" })
                                SetChild(lSet, new XElement(n, (string)lFirst.Element(n) ?? ""));
                        return new List<XElement> { Reply(Head(lSet)) };
                    case "UIAScan":
                        return new List<XElement> { Reply(With(Head(lSet), new XElement("ScannedSQLs", TScanner.Scan(ScanText(lFirst))))) };
                    case "UIAStartCollect":
                        return Collect(lSet, lFirst);
                    case "UIAGetSGAGraph":
                        return new List<XElement> { Reply(With(Head(lSet), new XElement("Snaps", TSourceReader.PlanCacheStats(lFirst.Element("SourceConnectionProfile"), PlanCacheDatabase(lFirst.Element("CollectCriteria")))
                            .Select(r => new XElement("Snap", new XAttribute("id", r[0]), new XAttribute("NumSQL", r[1]), new XAttribute("Total_Worker_Time", r[2]), new XAttribute("Total_Elapsed_Time", r[3]),
                                new XAttribute("Total_Logical_Reads", r[4]), new XAttribute("Total_Physical_Reads", r[5]), new XAttribute("Total_Logical_Writes", r[6])))))) };
                    case "UIAGetSQLPrilferGraph":
                    case "UIAGetAWRSummary":
                        XElement lScope = lFirst.Element("CollectCriteria")?.Element("Scope");
                        return new List<XElement> { Reply(With(Head(lSet), new XElement("Snaps", lSet.Element("OpenedTrace") == null || lScope?.Element("Date") == null ? new List<XElement>()
                            : TSourceReader.TraceHours(lSet.Element("OpenedTrace"), lScope.Descendants("AWRSQLSummary").FirstOrDefault() ?? lScope, (string)lScope.Element("Date"), lName == "UIAGetAWRSummary")))) };
                    case "UIAStartIndex":
                    case "UIASchedulerStartIndex":
                        return Search(lSet, lFirst);
                    case "UIASetSQLIgnore":
                        {
                            // The statements the user leaves out of (or takes back into) the index search.
                            HashSet<string> lIDs = new HashSet<string>(lFirst.Elements("SQLs").Elements("SQL").Select(q => (string)q.Attribute("id")));
                            foreach (XElement q in (lSet.Element("SQLs") ?? new XElement("SQLs")).Elements("SQL").Where(q => lIDs.Contains((string)q.Attribute("id"))))
                                q.SetAttributeValue("userignored", (string)lFirst.Element("UserIgnored") == "True" ? "True" : "False");
                            return new List<XElement> { Reply(Head(lSet)) };
                        }
                    case "UIALoadIndexingResultSQLDetail":
                        return new List<XElement> { Reply(With(Head(lSet), new XElement("Gens", lFirst.Descendants("Gen").Select(g => SQLDetail(lSet, g))))) };
                    case "UIALoadSQLDetail":
                        {
                            // The statements asked for only (the collect page shows the first one answered).
                            XElement lDetail = new XElement(lSet);
                            HashSet<string> lAsked = new HashSet<string>(lFirst.Elements("SQLs").Elements("SQL").Select(q => (string)q.Attribute("id")));
                            if (lAsked.Count > 0)
                                lDetail.Elements("SQLs").Elements("SQL").Where(q => !lAsked.Contains((string)q.Attribute("id"))).Remove();
                            return new List<XElement> { Reply(lDetail) };
                        }
                    case "UIAOpenSQLProfilerObj":
                        {
                            // A trace table is opened: its connection, database and name are kept for the lists of its
                            // databases, logins and applications and for the collect; its rows are read once to check it.
                            XElement lTrace = lFirst.Descendants("AWRSQLSummary").Single();
                            XElement lOpened = new XElement("OpenedTrace", lFirst.Element("ConnectionProfile"), lFirst.Element("Password"), lFirst.Element("Database"), new XElement(lTrace));
                            TSourceReader.TraceTable(lOpened, lTrace, null);
                            SetChild(lSet, lOpened);
                            return new List<XElement> { Reply(Head(lSet)) };
                        }
                    case "UIAGetCriteriaValueList":
                        return new List<XElement> { Reply(new XElement("Set", new XElement("Values", TSourceReader.TraceValues(lSet.Element("OpenedTrace"), lFirst)
                            .Select(v => new XElement("Value", new XCData(v)))))) };
                    case "UIAIndexingResultSummary":
                    case "UIALoadSet":
                        return new List<XElement> { Reply(new XElement(lSet)) };
                    case "UIASaveIndexingResultUserData":
                        foreach (XElement g in lFirst.Descendants("Gen"))
                        {
                            XElement lGen = lSet.Descendants("Gen").FirstOrDefault(x => (string)x.Attribute("id") == (string)g.Attribute("id"));
                            if (lGen != null && g.Element("UserData") != null) SetChild(lGen, g.Element("UserData"));
                        }
                        return new List<XElement> { Reply(Head(lSet)) };
                    case "UIALoadIndexingResultUserData":
                        return new List<XElement> { Reply(With(Head(lSet), new XElement("Gens", lSet.Elements("Gens").Elements("Gen")
                            .Select(g => new XElement("Gen", g.Attribute("id"), g.Element("UserData")))))) };
                    default:
                        return new List<XElement> { Reply(Head(lSet)) };
                }
            }
            catch (Exception e)
            {
                return new List<XElement> { Error(lName, e.Message) };
            }
            finally
            {
                if (lSet != null && Stored(lSet) == lSet)
                    Keep(lSet);
            }
        }

        private static XElement Error(string aCommand, string aMessage)
        {
            return new XElement("Error", new XAttribute("type", "Engine"), new XElement("Module", "UIALib"), new XElement("Class", "TSets"),
                new XElement("Method", aCommand), new XElement("Message", aMessage));
        }

        /// <summary>The text a scan reads: the file it names, the clipboard, or the definition of the database object it names.</summary>
        private static string ScanText(XElement aSet)
        {
            XElement lCriteria = aSet.Descendants("ScanCriteria").Single();
            if ((string)lCriteria.Attribute("type") == "Clipboard")
                return ReadClipboard();
            if ((string)lCriteria.Attribute("type") == "DBObject")
                return TSourceReader.Definition(aSet, lCriteria);
            string lFile = ((string)lCriteria.Element("FileName") ?? "").Replace('\\', Path.DirectorySeparatorChar);
            return File.ReadAllText(lFile);
        }

        /// <summary>
        /// Collects the SQL of the set's criteria: the statements of its source (the plan cache of the database chosen,
        /// only the bars picked; a trace table's, only the day and hours picked; read by TSourceReader; manual input: the
        /// criteria's scanned SQL) become the set's SQL, numbered from 0 (the client shows ID + 1), with their executions
        /// (the plan cache's count, the trace table's rows, else 1), the database the trace or repository records them run in (Database), their statistics (Statistics) and the plan the server cached for them
        /// (else their estimated plan in their database: the trace's or repository's, else the source's), sent as
        /// included (UIaction IncludeIgnoredSQL, with which the collect page stores a SQL it does not hold yet); the set is
        /// then ready for the index search. Each is in use (userignored False) until the user leaves it out. The program sends each text HTML-encoded in CDATA (TXMLOperator.WriteNode): it is decoded.
        /// </summary>
        private static List<XElement> Collect(XElement aSet, XElement aIn)
        {
            XElement lCriteria = aIn.Element("CollectCriteria") ?? aSet.Element("CollectCriteria");
            if (lCriteria != null)
                SetChild(aSet, new XElement(lCriteria));
            string lFrom = (string)lCriteria?.Attribute("from");
            XElement lSource = aIn.Element("SourceConnectionProfile") ?? aSet.Element("SourceConnectionProfile");
            if (aIn.Element("SourceConnectionProfile") != null)
                SetChild(aSet, new XElement("SourceConnectionProfile", lSource.Element("ConnectionProfile"), lSource.Element("Password"),
                    new XElement("Database", (string)lSource.Element("Database") ?? ""), new XElement("Schema", (string)lSource.Element("Schema") ?? "")));
            XElement lTrace = lCriteria?.Descendants("AWRSQLSummary").FirstOrDefault();
            IEnumerable<(string Text, string Database, double[] Values)> lTexts = lFrom == "SSPlanCache"
                ? TSourceReader.PlanCache(lSource, PlanCacheDatabase(lCriteria), Picked(lCriteria.Descendants("SQLAreaStats").FirstOrDefault()).Select(x => System.Net.WebUtility.HtmlDecode((string)x.Attribute("id") ?? "")).ToList())
                    .Select(t => (t.Key, "", t.Value))
                : lFrom == "SSPA" || lFrom == "SSSoSSE" ? TRepository.Collect(lSource, lCriteria)
                : lFrom == "SSSQLProfiler" && (string)lTrace?.Element("TraceType") == "Table"
                ? TSourceReader.TraceTable(lSource = aSet.Element("OpenedTrace") ?? lSource, lTrace, PickedHours(lCriteria.Element("Scope")))
                : (lCriteria == null ? Enumerable.Empty<XElement>() : lCriteria.Descendants("ScannedSQL"))
                    .Select(s => (System.Net.WebUtility.HtmlDecode((string)s.Element("SQLText") ?? ""), "", new[] { 1.0 }));
            bool lConnected = !string.IsNullOrWhiteSpace((string)lSource?.Element("ConnectionProfile"));
            Dictionary<string, XElement> lPlans = lConnected ? TSourceReader.Plans(lSource) : new Dictionary<string, XElement>();
            List<(string Text, string Database, double[] Values)> lCollected = lTexts.Where(t => t.Text.Trim().Length > 0).ToList();
            XElement lSQLs = new XElement("SQLs", lCollected
                .Select((t, i) => new XElement("SQL", new XAttribute("id", i.ToString()), new XAttribute("CollectedSQLID", i.ToString()), new XAttribute("UIaction", "IncludeIgnoredSQL"),
                    new XAttribute("userignored", "False"), new XAttribute("type", TScanner.TypeOf(t.Text)), t.Database != "" ? new XAttribute("Database", t.Database) : null, new XElement("SQLTextShort", t.Text.Length > 80 ? t.Text.Substring(0, 80) : t.Text), new XElement("SQLText", t.Text),
                    new XElement("ExecutionNo", new XElement("Timeslot", new XAttribute("id", "Total"), t.Values[0])), Statistics(lFrom, t.Values),
                    lPlans.TryGetValue(t.Text.Trim(), out XElement p) ? p : lConnected ? TSourceReader.EstimatedPlan(lSource, t.Database, t.Text) : null)));
            SetChild(aSet, lSQLs);
            aSet.SetAttributeValue("status", lCollected.Count > 0 ? "SCAllFilled" : "SCErrorFillingSQL");
            return new List<XElement> { Reply(With(Head(aSet), new XElement(lSQLs))) };
        }

        /// <summary>The statistics each source gives a statement, by the names the collect page shows them under; [0] its executions.</summary>
        private static readonly Dictionary<string, string[]> FStatNames = new Dictionary<string, string[]> {
            { "SSPlanCache", new[] { "execution_count", "total_worker_time", "total_elapsed_time", "total_logical_reads", "total_physical_reads", "total_logical_writes" } },
            { "SSSQLProfiler", new[] { null, "Duration", "CPU", "Reads", "Writes" } },
            { "SSPA", new[] { "NUM_EXECUTIONS", "CPU_USED", "ELAPSED_TIME", "LOGICAL_READS", "PHYSICAL_IO_WRITES" } },
            { "SSSoSSE", new[] { "Execution count", "Total worker time", "Total elapsed time", "Total logical reads", "Total logical writes" } } };

        /// <summary>
        /// A collected statement's statistics as the collect page reads them (TimeBasedActualStat, the whole collect's as
        /// Total, with its SQLInfo and SQLKey lists); a typed or scanned statement, which has its executions only, has none.
        /// </summary>
        private static XElement[] Statistics(string aFrom, double[] aValues)
        {
            if (aValues.Length == 1)
                return null;
            return new[] { new XElement("TimeBasedActualStat", new XElement("Timeslot", new XAttribute("id", "Total"), FStatNames[aFrom].Select((n, i) => n == null ? null
                : new XElement("Stat", new XAttribute("Name", n), aValues[i].ToString("R", System.Globalization.CultureInfo.InvariantCulture))))), new XElement("SQLInfo"), new XElement("SQLKey") };
        }

        /// <summary>The database the plan-cache criteria name (their scope's SQLAreaStats/Database), "" for every user database.</summary>
        private static string PlanCacheDatabase(XElement aCriteria)
        {
            return System.Net.WebUtility.HtmlDecode((string)aCriteria?.Descendants("SQLAreaStats").FirstOrDefault()?.Element("Database") ?? "").Trim();
        }

        /// <summary>The database the set's statements were collected from (the plan cache's or the trace's chosen), else the one of the set's connection (aIn); for a statement whose source records none.</summary>
        private static string StatementsDatabase(XElement aSet, XElement aIn)
        {
            XElement lCriteria = aSet.Element("CollectCriteria");
            string lDatabase = PlanCacheDatabase(lCriteria);
            if (lDatabase == "")
                lDatabase = System.Net.WebUtility.HtmlDecode((string)lCriteria?.Descendants("AWRSQLSummary").FirstOrDefault()?.Element("Database") ?? "").Trim();
            return lDatabase == "" || lDatabase == "<All>" ? System.Net.WebUtility.HtmlDecode((string)aIn.Element("Database") ?? "").Trim() : lDatabase;
        }

        /// <summary>The bars the user picked of the chart the criteria carry (&lt;SnapIds&gt;&lt;Id enable="True"&gt;).</summary>
        private static IEnumerable<XElement> Picked(XElement aChart)
        {
            return aChart == null ? Enumerable.Empty<XElement>() : aChart.Elements("SnapIds").Elements("Id").Where(x => (string)x.Attribute("enable") == "True");
        }

        /// <summary>The times a day chart's criteria pick: the hours of its picked bars (from, to), else the whole day chosen; null when no day is.</summary>
        private static List<DateTime[]> PickedHours(XElement aScope)
        {
            Func<string, DateTime> lTime = t => DateTime.FromOADate(double.Parse(t, System.Globalization.CultureInfo.InvariantCulture));
            if (aScope?.Element("Date") == null)
                return null;
            List<DateTime[]> lHours = Picked(aScope).Select(x => new[] { lTime((string)x.Attribute("from")), lTime((string)x.Attribute("to")) }).ToList();
            DateTime lDay = lTime((string)aScope.Element("Date")).Date;
            return lHours.Count > 0 ? lHours : new List<DateTime[]> { new[] { lDay, lDay.AddDays(1) } };
        }

        /// <summary>
        /// The index search: one generation whose indexes are those TIndexAdvisor finds for the set's SQL (the columns
        /// already leading an index in each statement's database, as its source recorded it, else StatementsDatabase's, read through the set's connection as the command names it, left out;
        /// the statements the user ignored left out); it is the best generation. The set runs (Started) while it searches, and the
        /// search ends with the set stopped on its result.
        /// </summary>
        private static List<XElement> Search(XElement aSet, XElement aIn)
        {
            XElement lSQLs = aSet.Element("SQLs") ?? new XElement("SQLs");
            aSet.SetAttributeValue("status", "GAFillingIndexes");
            aSet.SetAttributeValue("RunMode", "Started");
            System.Diagnostics.Stopwatch lTime = System.Diagnostics.Stopwatch.StartNew();
            Dictionary<string, ISet<string>> lIndexed = new Dictionary<string, ISet<string>>(StringComparer.OrdinalIgnoreCase);
            Func<string, ISet<string>> lRead = d => lIndexed.TryGetValue(d, out ISet<string> c) ? c : lIndexed[d] = TSourceReader.IndexedColumns(aIn, d);
            XElement lGen = TIndexAdvisor.Advise(lSQLs.Elements("SQL").Where(q => (string)q.Attribute("userignored") != "True").ToList(), "1", q => lRead((string)q.Attribute("Database") ?? StatementsDatabase(aSet, aIn)));
            // The search's time (engine time: days as a number); its one generation is the last improvement.
            string lDays = lTime.Elapsed.TotalDays.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            SetChild(aSet, new XElement("SearchTimeCounters", new XElement("SearchTotal", lDays), new XElement("SinceLastImprove", "0")));
            SetChild(aSet, new XElement("Gens", lGen));
            SetChild(aSet, new XElement("BestGen", new XElement(lGen)));
            XElement lProgress = With(Head(aSet), new XElement("Gens", new XElement(lGen)), new XElement(aSet.Element("BestGen")), new XElement(aSet.Element("SearchTimeCounters")));
            aSet.SetAttributeValue("status", "GAPausedIndexes");
            aSet.SetAttributeValue("RunMode", "Stopped");
            return new List<XElement> { Reply(lProgress), Reply(With(Head(aSet), new XElement("Gens", new XElement(lGen)), new XElement(aSet.Element("BestGen")), new XElement(aSet.Element("SearchTimeCounters")))) };
        }

        /// <summary>The statements aGen (&lt;Gen id&gt;&lt;SQLs&gt;&lt;SQL id/&gt;..) names, in full, with the indexes of the stored generation they use.</summary>
        private static XElement SQLDetail(XElement aSet, XElement aGen)
        {
            XElement lGen = aSet.Descendants("Gen").FirstOrDefault(g => (string)g.Attribute("id") == (string)aGen.Attribute("id"));
            List<string> lIDs = aGen.Descendants("SQL").Select(q => (string)q.Attribute("id")).ToList();
            if (lGen == null)
                return new XElement("Gen", aGen.Attribute("id"));
            return new XElement("Gen", lGen.Attribute("id"),
                new XElement("SQLs", lGen.Element("SQLs").Elements("SQL").Where(q => lIDs.Contains((string)q.Attribute("id"))).Select(q => With(new XElement(q), new XElement("TimeBasedProjection")))),
                new XElement("Indexes", lGen.Element("Indexes").Elements("Index").Where(i => i.Descendants("SQL").Any(q => lIDs.Contains((string)q.Attribute("id"))))));
        }
    }
}
