// Stand-in for the maker's Analyze Impact engine AIMLib.dll: what it does with a command
// <Command Name="AIMx" Type="Oracle"><Sets><Set ...>...</Set></Sets></Command>. It keeps each analysis (set) as a file
// <id>.xml in the module's data folder (the Data Directory preference, without passwords) and answers from what it was
// sent: the set's state and settings as the pages store them; the
// statements of a scanned text or file; the SQL of a manual-input source; plan statistics and plan trees estimated from
// each statement's text and the indexes its tables have in the validation database; and the impact of the analysis
// settings (indexes added or dropped, changed numeric session parameters, indexes a custom pre-script creates) on each
// statement's estimated cost (a statement left unchanged is set aside, out of the impact). The commands that read the
// database (AWR, SGA, PA sources, DDL, tablespaces) are TAnalysis.Oracle.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.Preferences;
using SQLSvrCommon = ZenmeMex.SQLSvr.Common;

namespace AIMEngine
{
    public static partial class TAnalysis
    {
        private static readonly Dictionary<string, XElement> FSets = new Dictionary<string, XElement>();
        private static int FLastID;
        private static string FFolder;

        public static XElement Run(string aRequest, Action<XElement> aProgress)
        {
            string name = "";
            try
            {
                XElement request = XElement.Parse(Regex.Replace(aRequest, @"<\?xml[^>]*\?>", ""));
                name = (string)request.Attribute("Name");
                List<XElement> sets = request.Descendants("Set").Where(s => s.Parent != null && s.Parent.Name == "Sets").ToList();
                // The progress is sent once the sets are released: sending waits for the host, which may be asking the
                // engine for a set meanwhile.
                List<XElement> progress = new List<XElement>();
                XElement answer;
                // A connection's first session in the run calls the host back (OnConnected), which may ask the engine
                // for lists meanwhile: a dispatched command (answered on its own thread) opens the connections the sets
                // name before it holds the sets.
                List<string> profiles = new List<string>();
                if (aProgress != null)
                    lock (FSets)
                    {
                        Open();
                        profiles = sets.Concat(sets.Select(s => FSets.TryGetValue((string)s.Attribute("id") ?? "", out XElement stored) ? stored : s))
                            .SelectMany(s => s.Descendants("ConnectionProfile")).Select(Value).Where(p => !string.IsNullOrEmpty(p)).Distinct().ToList();
                    }
                foreach (string profile in profiles.Where(p => !TConnectionManager.IsConnected(p)))
                    try
                    {
                        TConnectionManager.RequestOracleSession(profile).Dispose();
                    }
                    catch (ConnException)
                    {
                        // The command itself meets the refusal and answers with it.
                    }
                lock (FSets)
                {
                    Open();
                    answer = Answer(name, sets, progress.Add);
                    Keep(name == "AIMNewSet" ? answer.Elements("Set") : sets);
                }
                if (aProgress != null)
                    progress.ForEach(aProgress);
                return answer;
            }
            catch (Exception e)
            {
                return Error(name + ": " + e.Message);
            }
        }

        /// <summary>Reads the sets kept in the data folder (the Data Directory preference, else the module's folder in the
        /// application data folder) when the folder is not the one read before.</summary>
        private static void Open()
        {
            string folder = TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.CommonAnalyzerDataDirectory);
            if (string.IsNullOrEmpty(folder))
                folder = TBaseCommon.GetApplicationData() + TCommon.c_Analyzer_dir.TrimEnd('\\');
            if (folder == FFolder)
                return;
            Directory.CreateDirectory(FFolder = folder);
            FSets.Clear();
            foreach (XElement set in Directory.GetFiles(folder, "*.xml").Select(XElement.Load).OrderBy(s => (int)s.Attribute("id")))
                FSets[(string)set.Attribute("id")] = set;
            FLastID = FSets.Keys.Select(int.Parse).DefaultIfEmpty(0).Max();
        }

        /// <summary>Writes the named sets to their files (without passwords); a set no longer held loses its file.</summary>
        private static void Keep(IEnumerable<XElement> aSets)
        {
            foreach (string id in aSets.Select(s => (string)s.Attribute("id")).Where(i => int.TryParse(i, out int n)).Distinct())
            {
                string file = Path.Combine(FFolder, id + ".xml");
                if (FSets.TryGetValue(id, out XElement set))
                {
                    XElement kept = new XElement(set);
                    kept.Descendants("Password").Remove();
                    kept.Save(file);
                }
                else
                    File.Delete(file);
            }
        }

        private static XElement Error(string aMessage)
        {
            return new XElement("Sets", new XElement("Error", new XAttribute("type", "Error"), new XElement("Message", aMessage)));
        }

        private static XElement Sets(params XElement[] aSets)
        {
            return new XElement("Sets", aSets.Select(s => new XElement(s)));
        }

        private static XElement Stored(XElement aSet)
        {
            XElement stored;
            string id = (string)aSet.Attribute("id");
            if (id == null || !FSets.TryGetValue(id, out stored))
                throw new InvalidOperationException("no analysis has the id " + id);
            return stored;
        }

        /// <summary>The time as the host reads the engine's times (an OLE automation date).</summary>
        private static string Now() => DateTime.Now.ToOADate().ToString(CultureInfo.InvariantCulture);

        private static void SetState(XElement aSet, string aState, Action<XElement> aProgress)
        {
            aSet.SetAttributeValue("status", aState);
            aSet.SetElementValue("LastModified", Now());
            aSet.SetElementValue("RecentSorting", Now());
            aProgress?.Invoke(Sets(aSet));
        }

        /// <summary>Copies the request's attributes and settings onto the stored set (each element replaces the one of its name).</summary>
        private static void Merge(XElement aStored, XElement aRequest)
        {
            foreach (XAttribute a in aRequest.Attributes())
                aStored.SetAttributeValue(a.Name, a.Value);
            foreach (XElement e in aRequest.Elements())
            {
                aStored.Elements(e.Name).Remove();
                aStored.Add(new XElement(e));
            }
        }

        private static XElement Answer(string aCommand, List<XElement> aSets, Action<XElement> aProgress)
        {
            XElement request = aSets.FirstOrDefault() ?? new XElement("Set");
            // A load that makes the set the most recent one.
            if (request.Descendants("Datatype").Any(d => (string)d.Attribute("node") == "RecentSorting"))
                Stored(request).SetElementValue("RecentSorting", Now());
            switch (aCommand)
            {
                case "AIMNewSet":
                    {
                        XElement set = new XElement("Set", new XAttribute("id", (++FLastID).ToString()), new XAttribute("status", "SetupAnalyzeSetting"),
                            new XAttribute("AnalyzeType", (string)request.Attribute("AnalyzeType") ?? "None"), new XElement("Name", (string)request.Element("Name") ?? ""),
                            new XElement("CreateTime", Now()), new XElement("LastModified", Now()), new XElement("RecentSorting", Now()));
                        FSets[(string)set.Attribute("id")] = set;
                        return Sets(set);
                    }
                case "AIMLoadSetList":
                    return Sets(FSets.Values.ToArray());
                case "AIMDeleteSet":
                    foreach (XElement set in aSets)
                        FSets.Remove((string)set.Attribute("id") ?? "");
                    return Sets(aSets.ToArray());
                case "AIMModifySetName":
                case "AIMModifyCollectCrit":
                case "AIMAnalyzeSettings":
                    {
                        XElement stored = Stored(request);
                        // A set with statements keeps its own criteria: Add SQL's pick only the statements it adds (AIMCollectMoreSQL).
                        if (aCommand == "AIMModifyCollectCrit" && stored.Elements("SQLs").Elements("SQL").Any())
                            request.Elements("CollectCriteria").Remove();
                        Merge(stored, request);
                        return Sets(stored);
                    }
                case "AIMSetSQLIgnore":
                    {
                        // The statements sent are marked (or unmarked) ignored by the user; the others stay as they are.
                        XElement stored = Stored(request);
                        HashSet<string> ids = new HashSet<string>(request.Elements("SQLs").Elements("SQL").Select(q => (string)q.Attribute("id")));
                        foreach (XElement sql in stored.Elements("SQLs").Elements("SQL").Where(q => ids.Contains((string)q.Attribute("id"))))
                            sql.SetAttributeValue("userignored", (string)request.Element("UserIgnored"));
                        Counters(stored);
                        return Sets(stored);
                    }
                case "AIMResetAnalyze":
                    {
                        XElement stored = Stored(request);
                        stored.Elements("Impacts").Remove();
                        Unmark(stored);
                        stored.SetAttributeValue("status", "SCPlanFilled");
                        return Sets(stored);
                    }
                case "AIMResetCollect":
                    {
                        XElement stored = Stored(request);
                        stored.Elements("SQLs").Remove();
                        stored.Elements("Impacts").Remove();
                        stored.SetAttributeValue("status", "SetupCriteria");
                        return Sets(stored);
                    }
                case "AIMScan":
                    {
                        XElement scan = request.Descendants("ScanCriteria").FirstOrDefault();
                        string text = Value(request.Element("ScanText"));
                        XElement set = new XElement("Set", new XAttribute("id", (string)request.Attribute("id") ?? ""),
                            ScannedSQLs(Statements(string.IsNullOrEmpty(text) ? Text(scan) : text), "Scan"));
                        return Sets(set);
                    }
                case "AIMStartCollect":
                    return Collect(Stored(request), Stored(request).Element("CollectCriteria"), aProgress, false);
                case "AIMCollectMoreSQL":
                    {
                        // Add SQL collects by the criteria it sends; their scanned statements join the set's own criteria.
                        XElement stored = Stored(request), added = request.Element("CollectCriteria") ?? stored.Element("CollectCriteria");
                        XElement own = stored.Elements("CollectCriteria").Elements("ScannedSQLs").FirstOrDefault();
                        if (own != null && added != stored.Element("CollectCriteria"))
                        {
                            own.Add(added.Descendants("ScannedSQL").Select(q => new XElement(q)).ToList());
                            int n = 0;
                            foreach (XElement sql in own.Elements("ScannedSQL"))
                            {
                                sql.SetAttributeValue("id", n++);
                                sql.SetAttributeValue("ref", n);
                            }
                        }
                        return Collect(stored, added, aProgress, true);
                    }
                case "AIMValidateSQL":
                    return Validate(Stored(request), aProgress);
                case "AIMStartAnalysis":
                    try
                    {
                        return Analyze(Stored(request), aProgress);
                    }
                    catch (Exception e)
                    {
                        // The failed step's error is the log's last entry.
                        Log(Stored(request), "Analyze", "Error", "Fail", e.Message, e.ToString());
                        throw;
                    }
                case "AIMLoadImpactSQLDetail":
                    {
                        // The statements asked for, of the impact asked for.
                        XElement set = new XElement(Stored(request));
                        HashSet<string> asked = new HashSet<string>(request.Descendants("Impact").Descendants("SQL").Select(q => (string)q.Attribute("id")));
                        set.Descendants("Impact").Elements("SQLs").Elements("SQL").Where(q => !asked.Contains((string)q.Attribute("id"))).Remove();
                        return Sets(set);
                    }
                case "AIMLoadSQLDetail":
                    {
                        // The statements asked for (the page shows the first one answered).
                        XElement set = new XElement(Stored(request));
                        HashSet<string> asked = new HashSet<string>(request.Elements("SQLs").Elements("SQL").Select(q => (string)q.Attribute("id")));
                        if (asked.Count > 0)
                            set.Elements("SQLs").Elements("SQL").Where(q => !asked.Contains((string)q.Attribute("id"))).Remove();
                        return Sets(set);
                    }
                case "AIMLoadSet":
                case "AIMLoadImpactSummary":
                case "AIMLoadImpactSQLIndex":
                case "AIMLoadImpactDBDifference":
                    return Sets(Stored(request));
                case "AIMGetSGAGraph": case "AIMGetAWRSummary": case "AIMGetDayWorkload": case "AIMGetCriteriaValueList": case "AIMGetCriteriaKeyValueList": case "AIMGetDDL":
                case "AIMGetTablespaceList": case "AIMGetOutlineCategory": case "AIMNewIndex": case "AIMRemoveSQL": case "AIMResume": case "AIMRollback": case "AIMStopValidateSQL":
                    return FromDatabase(aCommand, request, aProgress);
                default:
                    return Error(aCommand + " needs an Oracle database, and none is reachable.");
            }
        }

        #region Scanning

        /// <summary>The text a ScanCriteria names: its Text, else the file it names.</summary>
        private static string Text(XElement aScan)
        {
            if (aScan == null)
                return "";
            string text = Value(aScan.Element("Text"));
            string file = Value(aScan.Element("FileName"));
            return !string.IsNullOrEmpty(text) ? text : !string.IsNullOrEmpty(file) && System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : "";
        }

        private static string Value(XElement aElement)
        {
            return aElement == null ? null : System.Net.WebUtility.HtmlDecode(aElement.Value);
        }

        /// <summary>
        /// The statements of a script: text ended by ';' or by a line holding only '/', comments and blank text left
        /// out, with the line and column each starts at.
        /// </summary>
        public static List<Tuple<string, int, int>> Statements(string aText)
        {
            List<Tuple<string, int, int>> result = new List<Tuple<string, int, int>>();
            string text = Regex.Replace(aText ?? "", @"/\*.*?\*/|--[^\n]*", m => new string(m.Value.Select(c => c == '\n' ? '\n' : ' ').ToArray()), RegexOptions.Singleline);
            int start = 0;
            foreach (Match m in Regex.Matches(text + ";", @";|^\s*/\s*$", RegexOptions.Multiline))
            {
                string sql = text.Substring(start, Math.Min(m.Index, text.Length) - start);
                int lead = sql.Length - sql.TrimStart().Length, at = start + lead;
                if (sql.Trim().Length > 0)
                    result.Add(Tuple.Create(sql.Trim(), text.Take(at).Count(c => c == '\n') + 1, at - text.LastIndexOf('\n', Math.Max(at - 1, 0)) ));
                start = Math.Min(m.Index + m.Length, text.Length);
            }
            return result;
        }

        private static string StatementType(string aSQL)
        {
            string verb = Regex.Match(aSQL, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
            switch (verb)
            {
                case "SELECT": case "WITH": return "Select";
                case "INSERT": return "Insert";
                case "UPDATE": return "Update";
                case "DELETE": return "Delete";
                case "MERGE": return "Merge";
                default: return "Unknown";
            }
        }

        private static XElement ScannedSQLs(List<Tuple<string, int, int>> aStatements, string aSource)
        {
            return new XElement("ScannedSQLs", aStatements.Select((s, i) => new XElement("ScannedSQL",
                new XAttribute("id", i.ToString()), new XAttribute("ref", (i + 1).ToString()), new XAttribute("line", s.Item2), new XAttribute("column", s.Item3),
                new XAttribute("type", StatementType(s.Item1)), new XElement("Source", aSource), new XElement("SQLText", s.Item1),
                new XElement("SourceType", ""), new XElement("PathOrOwner", ""), new XElement("FileOrObject", ""))));
        }

        #endregion

        #region Collect, validate, analyse

        /// <summary>Collects by aCriteria (the set's, or Add SQL's): a manual-input source gives its scanned statements as
        /// the set's SQL (sent as included, UIaction IncludeIgnoredSQL, with which the host stores them; no source
        /// information or keys from typed SQL), then their plans; the database sources are collected by CollectFromDatabase.</summary>
        private static XElement Collect(XElement aSet, XElement aCriteria, Action<XElement> aProgress, bool aMore)
        {
            XElement criteria = aCriteria;
            string source = criteria == null ? "" : (string)criteria.Attribute("from");
            if (source == "SGA" || source == "AWR" || source == "PA")
                return CollectFromDatabase(aSet, criteria, aProgress, aMore);
            if (source != "Manual")
            {
                aSet.SetElementValue("ErrorMessage", "Collecting from " + source + " needs an Oracle database, and none is reachable.");
                // Nothing was collected: the set's counters are all 0.
                aSet.Elements("SQLCounters").Remove();
                aSet.Add(new XElement("SQLCounters", new XElement("All", 0), new XElement("UsedAll", 0), new XElement("Ignored", 0)));
                SetState(aSet, "SCErrorFillingSQL", aProgress);
                return Sets(aSet);
            }
            aSet.Elements("ErrorMessage").Remove();
            SetState(aSet, "SCFillingSQL", aProgress);
            List<XElement> scanned = criteria.Descendants("ScannedSQL").ToList();
            List<XElement> kept = Kept(aSet, aMore);
            aSet.Add(new XElement("SQLs", kept, scanned.Select((s, n) =>
            {
                int i = Next(kept) + n;
                string text = Value(s.Element("SQLText")) ?? "";
                return new XElement("SQL", new XAttribute("id", i.ToString()), new XAttribute("CollectedSQLID", i.ToString()),
                    new XAttribute("userignored", "False"), new XAttribute("UIaction", "IncludeIgnoredSQL"), new XAttribute("type", StatementType(text)), new XElement("SQLText", text), new XElement("SQLTextShort", text.Length > 60 ? text.Substring(0, 60) : text),
                    new XElement("SQLInfo"), new XElement("SQLKey"));
            })));
            Counters(aSet);
            SetState(aSet, "SCSQLFilled", aProgress);
            // The collect goes on with the plans of the collected SQL, as the host expects (it marks the set validating).
            return Validate(aSet, aProgress);
        }

        /// <summary>The tables a statement reads or writes: the names after FROM, JOIN, INTO and UPDATE and in a FROM list.</summary>
        public static List<string> Tables(string aSQL)
        {
            List<string> tables = new List<string>();
            foreach (Match m in Regex.Matches(aSQL, @"\b(?:FROM|JOIN|INTO|UPDATE)\s+([\w$#.""]+(?:\s*(?:\w+\s*)?,\s*[\w$#.""]+)*)", RegexOptions.IgnoreCase))
                foreach (string part in m.Groups[1].Value.Split(','))
                    tables.Add(part.Trim().Split(' ')[0].Trim('"').Split('.').Last().ToUpperInvariant());
            return tables.Distinct().ToList();
        }

        /// <summary>The estimated plan cost of a statement: a base per statement, per table it touches and per join predicate.</summary>
        public static double EstimatedCost(string aSQL)
        {
            int tables = Tables(aSQL).Count, predicates = Regex.Matches(aSQL, @"=|<|>|\bLIKE\b|\bIN\b", RegexOptions.IgnoreCase).Count;
            return 10 + 100 * tables + 5 * predicates + aSQL.Length / 10;
        }

        private static XElement Stat(string aName, double aCost)
        {
            Func<double, string> f = v => v.ToString("0.##", CultureInfo.InvariantCulture);
            return new XElement(aName, new XElement("Statistics", new XElement("Cost", f(aCost)), new XElement("IO", f(aCost * 0.6)),
                new XElement("CPU", f(aCost * 0.4)), new XElement("Time", f(aCost))));
        }

        /// <summary>The improved statistics as the host reads them: a series per measure, its value before and after and after/before in percent.</summary>
        private static XElement ChartStat(string aName, double aBefore, double aAfter)
        {
            Func<double, string> f = v => v.ToString("0.####", CultureInfo.InvariantCulture);
            return new XElement(aName, new XElement("Charts", new[] { Tuple.Create("Cost", 1.0), Tuple.Create("IO", 0.6), Tuple.Create("CPU", 0.4), Tuple.Create("Time", 1.0) }
                .Select(m => new XElement("Series", new XAttribute("Stat", m.Item1), new XAttribute("Percent", f(aBefore > 0 ? 100 * aAfter / aBefore : 100)),
                    new XAttribute("OriginalValue", f(aBefore * m.Item2)), new XAttribute("FigureValue", f(aAfter * m.Item2))))));
        }

        /// <summary>
        /// A statement's plan tree as the host reads it (aName/ExplainPlan): the statement, a hash join of its tables when
        /// it reads several, each table read in full or, when one of aIndexes is on it, by rowid from a range scan of that index.
        /// </summary>
        private static XElement Plan(string aName, string aSQL, double aCost, IEnumerable<TIndex> aIndexes)
        {
            Func<double, string> f = v => v.ToString("0.##", CultureInfo.InvariantCulture);
            List<string> tables = Tables(aSQL);
            string share = f(aCost / Math.Max(tables.Count, 1));
            List<XElement> reads = tables.Select(t =>
            {
                TIndex index = aIndexes.FirstOrDefault(i => i.Table == t);
                return index == null ? new XElement("Step", new XAttribute("Operation", "TABLE ACCESS FULL"), new XAttribute("Object", t), new XAttribute("Cost", share))
                    : new XElement("Step", new XAttribute("Operation", "TABLE ACCESS BY INDEX ROWID"), new XAttribute("Object", t), new XAttribute("Cost", share),
                        new XElement("Step", new XAttribute("Operation", "INDEX RANGE SCAN"), new XAttribute("Object", string.IsNullOrEmpty(index.Schema) ? index.Name : index.Schema + "." + index.Name)));
            }).ToList();
            string verb = Regex.Match(aSQL, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
            return new XElement(aName, new XElement("ExplainPlan", new XElement("Step", new XAttribute("Operation", verb + " STATEMENT"), new XAttribute("Cost", f(aCost)),
                reads.Count > 1 ? new XElement("Step", new XAttribute("Operation", "HASH JOIN"), new XAttribute("Cost", f(aCost)), reads) : (object)reads)));
        }

        private static XElement Validate(XElement aSet, Action<XElement> aProgress)
        {
            SetState(aSet, "SCFillingPlan", aProgress);
            List<TIndex> existing = TableIndexes(aSet);
            foreach (XElement sql in aSet.Elements("SQLs").Elements("SQL"))
            {
                sql.Elements("PlanStat").Remove();
                sql.Elements("Plan").Remove();
                string text = (string)sql.Element("SQLText") ?? "";
                sql.Add(Stat("PlanStat", EstimatedCost(text)), Plan("Plan", text, EstimatedCost(text), Usable(text, existing)));
                sql.SetAttributeValue("PlanStatStatus", "HasCost");
            }
            aSet.SetAttributeValue("ValidatePlanStatus", "Validate");
            SetState(aSet, "SCPlanFilled", aProgress);
            return Sets(aSet);
        }

        /// <summary>An index the analysis adds or drops: its name, table, columns and whether it is added.</summary>
        private class TIndex
        {
            public string Name, Table, Schema;
            public List<string> Columns;
            public bool Added;
            /// <summary>The set's IndexObj element (for an index of a pre-script one of its own).</summary>
            public XElement Source;
        }

        /// <summary>
        /// The set's available indexes (IndexObj elements; the error attribute's bit 0x100 marks one to drop) and those a
        /// custom analysis's pre-script creates or drops (one of aExisting, the tables' own indexes), each with its own ID.
        /// </summary>
        private static List<TIndex> Indexes(XElement aSet, List<TIndex> aExisting)
        {
            // The set's own indexes: a previous impact's copies of them (kept until the analysis replaces it) are not read again.
            List<TIndex> result = aSet.Descendants("IndexObj").Where(i => !i.Ancestors("Impacts").Any()).Select(i => new TIndex
            {
                Name = Value(i.Element("Name")) ?? "",
                Table = (Value(i.Descendants("TableObj").Elements("Name").FirstOrDefault()) ?? "").ToUpperInvariant(),
                Schema = Value(i.Descendants("TableObj").Elements("Schema").FirstOrDefault()),
                Columns = i.Descendants("Column").Select(c => (Value(c.Element("Name")) ?? c.Value).Trim().ToUpperInvariant()).ToList(),
                Added = ((uint.TryParse((string)i.Attribute("error") ?? "0", out uint status) ? status : 0) & 0x100) == 0,
                Source = i
            }).ToList();
            // A custom analysis's pre-script may create indexes: CREATE [UNIQUE|BITMAP] INDEX name ON table (columns), and drop them: DROP INDEX name.
            string script = Value(aSet.Descendants("PreScript").Elements("Script").FirstOrDefault()) ?? "";
            // The schema written (the table's, else the index's), else the connection's (the set's parsing schema, else the session's).
            foreach (Match m in Regex.Matches(script, @"CREATE\s+(?:UNIQUE\s+|BITMAP\s+)?INDEX\s+([\w$#.""]+)\s+ON\s+([\w$#.""]+)\s*\(([^)]*)\)", RegexOptions.IgnoreCase))
            {
                string[] table = m.Groups[2].Value.Replace("\"", "").Split('.'), name = m.Groups[1].Value.Replace("\"", "").Split('.');
                result.Add(new TIndex { Name = name.Last(), Table = table.Last().ToUpperInvariant(), Added = true,
                    Schema = table.Length > 1 ? table[0].ToUpperInvariant() : name.Length > 1 ? name[0].ToUpperInvariant() : Value(aSet.Descendants("OriginalSchema").FirstOrDefault())
                        ?? TConnectionManager.GetCurrentSchema(Value(aSet.Descendants("OriginalConnectionProfile").Elements("ConnectionProfile").FirstOrDefault()) ?? ""),
                    Columns = m.Groups[3].Value.Split(',').Select(c => c.Trim().Split(' ')[0].ToUpperInvariant()).ToList() });
            }
            foreach (Match m in Regex.Matches(script, @"DROP\s+INDEX\s+([\w$#.""]+)", RegexOptions.IgnoreCase))
                result.AddRange(aExisting.Where(i => string.Equals(i.Name, m.Groups[1].Value.Replace("\"", "").Split('.').Last(), StringComparison.OrdinalIgnoreCase)).Take(1)
                    .Select(i => new TIndex { Name = i.Name, Schema = i.Schema, Table = i.Table, Columns = i.Columns }));
            // Each index gets its own ID (from 1); a script's its IndexObj.
            for (int n = 0; n < result.Count; n++)
            {
                if (result[n].Source == null)
                {
                    SQLSvrCommon.TIndexObject index = new SQLSvrCommon.TIndexObject(result[n].Name, null, result[n].Schema) { IndexStatus = result[n].Added ? SQLSvrCommon.TIndexStatus.Added : SQLSvrCommon.TIndexStatus.Dropped };
                    index.TableObject.Name = result[n].Table;
                    result[n].Columns.ForEach(c => index.TableObject.Columns.Add(new SQLSvrCommon.TIndexColumn(c, SQLSvrCommon.TColumnOrder.Asc)));
                    result[n].Source = XElement.Parse(index.ToXML());
                }
                result[n].Source.SetAttributeValue("id", n + 1);
            }
            return result;
        }

        /// <summary>
        /// The indexes the set's statements' tables have in the validation database (the set's connection profile, its
        /// schema), read through the program's dictionary reads; none without a connection. An analysis logs the connection.
        /// </summary>
        private static List<TIndex> TableIndexes(XElement aSet, bool aLog = false)
        {
            List<TIndex> result = new List<TIndex>();
            string profile = Value(aSet.Descendants("OriginalConnectionProfile").Elements("ConnectionProfile").FirstOrDefault());
            if (string.IsNullOrEmpty(profile))
                return result;
            using (TScanDBAccessHelper db = new TScanDBAccessHelper(profile))
            {
                bool connected = db.CheckConnection();
                if (aLog)
                    Log(aSet, "Pre", "Connect", connected ? "Done" : "Fail", profile);
                if (!connected)
                    return result;
                string schema = Value(aSet.Descendants("OriginalSchema").FirstOrDefault()) ?? db.CurrentSchema;
                foreach (string table in aSet.Elements("SQLs").Elements("SQL").SelectMany(q => Tables((string)q.Element("SQLText") ?? "")).Distinct())
                    result.AddRange(db.GetTableColumnsOfIndex(table, schema, null).Rows.Cast<System.Data.DataRow>().GroupBy(r => (string)r["INDEX_NAME"])
                        .Select(g => new TIndex { Name = g.Key, Schema = (string)g.First()["INDEX_OWNER"], Table = table, Columns = g.Select(r => ((string)r["COLUMN_NAME"]).ToUpperInvariant()).ToList() }));
            }
            return result;
        }

        /// <summary>The indexes on a statement's tables with a column that its predicates (after WHERE or ON) name.</summary>
        private static List<TIndex> Usable(string aSQL, IEnumerable<TIndex> aIndexes)
        {
            string predicates = Regex.Match(aSQL, @"\b(?:WHERE|ON)\b(.*)", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value.ToUpperInvariant();
            List<string> tables = Tables(aSQL);
            return aIndexes.Where(i => tables.Contains(i.Table) && i.Columns.Any(c => Regex.IsMatch(predicates, @"\b" + Regex.Escape(c) + @"\b"))).ToList();
        }

        /// <summary>The set's session parameters (by name in lower case) before the change, or after it (the new values over the original ones).</summary>
        private static Dictionary<string, string> Parameters(XElement aSet, bool aChanged)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (XElement p in aSet.Descendants("SessionParametersOriginal").Concat(aChanged ? aSet.Descendants("SessionParametersNew") : Enumerable.Empty<XElement>()).Elements("Parameter"))
                result[(Value(p.Element("Name")) ?? "").ToLowerInvariant()] = Value(p.Element("Value"));
            return result;
        }

        /// <summary>
        /// Each statement's cost with the analysis settings applied: an added index on a table the statement reads, with a
        /// column in its predicates, cuts the cost to 40% and is used; a dropped one raises it 2.5 times; changed session
        /// parameters cost its table reads as Compare DB costs them (Cost). A statement whose plan uses another index
        /// changes in structure, one whose cost only moves changes in cost, the others stay. Its plans use the table's own indexes (but a dropped one after);
        /// the whole workload's costs before and after are the impact's statistics. Compare DB costs the statements again on both
        /// databases; then the statements left unchanged are set aside (SetAside), the summary still counting them.
        /// </summary>
        private static XElement Analyze(XElement aSet, Action<XElement> aProgress)
        {
            Logs(aSet, true);
            Unmark(aSet);
            SetState(aSet, "AIAnalyzing", aProgress);
            List<TIndex> existing = TableIndexes(aSet, true), indexes = Indexes(aSet, existing);
            Dictionary<string, string> original = Parameters(aSet, false), changed = Parameters(aSet, true);
            double allBefore = 0, allAfter = 0;
            XElement impactSQLs = new XElement("SQLs");
            int structure = 0, costOnly = 0, analyzed = 0;
            HashSet<string> usedIndexes = new HashSet<string>();
            Dictionary<TIndex, List<string>> sqlsOfIndex = indexes.ToDictionary(i => i, i => new List<string>());
            // The statements the user ignored are left out.
            foreach (XElement sql in aSet.Elements("SQLs").Elements("SQL").Where(q => !string.Equals((string)q.Attribute("userignored"), "True", StringComparison.OrdinalIgnoreCase)))
            {
                string text = (string)sql.Element("SQLText") ?? "";
                List<string> tables = Tables(text);
                List<TIndex> used = new List<TIndex>(), dropped = new List<TIndex>(), had = Usable(text, existing);
                foreach (TIndex index in Usable(text, indexes))
                    (index.Added ? used : dropped).Add(index);
                // The indexes its plan reads after; the changed session parameters cost its table reads as Compare DB does.
                List<TIndex> reads = used.Concat(had.Where(h => !dropped.Any(d => string.Equals(d.Name, h.Name, StringComparison.OrdinalIgnoreCase)))).ToList();
                double before = EstimatedCost(text), factor = Cost(text, reads, changed, null) / Cost(text, reads, original, null), after = before * factor;
                foreach (TIndex index in used.Concat(dropped))
                    after *= index.Added ? 0.4 : 2.5;
                analyzed++;
                string status = used.Count > 0 || indexes.Any(i => !i.Added && tables.Contains(i.Table) && after != before * factor) ? "OK"
                    : Math.Abs(after - before) > 0.005 ? "CostChangeOnly" : "NoIndex";
                if (status == "OK") structure++;
                else if (status == "CostChangeOnly") costOnly++;
                allBefore += before;
                allAfter += after;
                foreach (TIndex index in used.Concat(dropped))
                {
                    usedIndexes.Add(index.Name);
                    sqlsOfIndex[index].Add((string)sql.Attribute("id"));
                }
                impactSQLs.Add(new XElement("SQL", new XAttribute("id", (string)sql.Attribute("id")), new XAttribute("CollectedSQLID", (string)sql.Attribute("id")),
                    new XAttribute("type", (string)sql.Attribute("type") ?? "Unknown"), new XAttribute("AffectedSQLStatus", status),
                    new XAttribute("PlanStatStatus", "HasCost"), new XAttribute("CollectedSQLPlanStatStatus", "HasCost"),
                    new XElement("SQLText", text), Stat("PlanStat", before), ChartStat("ImprovedPlanStat", before, after),
                    Plan("Plan", text, before, dropped.Concat(had)), Plan("ImprovedPlan", text, after, reads),
                    new XElement("Indexes", used.Concat(dropped).Select(i => new XElement("Index", new XAttribute("id", i.Name))))));
            }
            int affected = structure + costOnly;
            Log(aSet, "Analyze", "Message", "Done", string.Format("{0} SQL analyzed: {1} with a changed plan, {2} with a changed cost only, {3} unchanged", analyzed, structure, costOnly, analyzed - affected));
            XElement summary = new XElement("ImpactSummary", new XElement("PlanChange", new XAttribute("Structure", structure), new XAttribute("CostOnly", costOnly)),
                new XElement("SQL", new XAttribute("AffectedAll", affected), new XAttribute("AnalyzedAll", analyzed), new XAttribute("NoChange", analyzed - affected), new XAttribute("Invalid", 0)),
                new XElement("Index", new XAttribute("AffectedAll", usedIndexes.Count), new XAttribute("All", indexes.Count)));
            aSet.Elements("Impacts").Remove();
            // The statements by timeslot: manual input has no time, so all fall in the total.
            XElement timeslots = new XElement("TimeslotRefSQL", new XElement("Timeslot", new XAttribute("id", "Total"),
                string.Join(",", impactSQLs.Elements("SQL").Select(s => (string)s.Attribute("id")))));
            // The indexes the set adds or drops, each with the statements it changes.
            XElement impactIndexes = new XElement("Indexes", indexes.Select(i => new XElement("Index",
                new XAttribute("id", i.Name), new XAttribute("NumSQL", sqlsOfIndex[i].Count), new XAttribute("AffectedIndexStatus", "OK"), new XElement(i.Source),
                new XElement("SQLs", sqlsOfIndex[i].Select(q => new XElement("SQL", new XAttribute("id", q)))))));
            XElement stat = new XElement("StructureData", new XElement("TimeBasedCharts", new XElement("Timeslot", new XAttribute("id", "Total"), ChartStat("Total", allBefore, allAfter).Elements())));
            aSet.Add(new XElement("Impacts", new XElement("Impact", new XAttribute("id", "1"), summary, impactSQLs, impactIndexes, stat, timeslots)));
            Log(aSet, "Post", "Message", "Done", string.Format(CultureInfo.InvariantCulture, "{0} of {1} SQL affected, {2} of {3} indexes used; workload cost {4:0.##} to {5:0.##}",
                affected, analyzed, usedIndexes.Count, indexes.Count, allBefore, allAfter));
            CompareDatabases(aSet);
            SetAside(aSet);
            SetState(aSet, "AIAnalyzed", aProgress);
            return Sets(aSet);
        }

        /// <summary>
        /// The statements the analysis leaves unchanged (NoIndex) leave the impact, which holds the affected ones, and are marked
        /// in the set as set aside after analysis and not affected: the result's No Change list shows the set's statements so
        /// marked that the impact does not hold, and their page shows their one plan.
        /// </summary>
        private static void SetAside(XElement aSet)
        {
            XElement impact = aSet.Elements("Impacts").Elements("Impact").First();
            List<XElement> unchanged = impact.Elements("SQLs").Elements("SQL").Where(q => (string)q.Attribute("AffectedSQLStatus") == "NoIndex").ToList();
            HashSet<string> ids = new HashSet<string>(unchanged.Select(q => (string)q.Attribute("id")));
            unchanged.Remove();
            foreach (XElement sql in aSet.Elements("SQLs").Elements("SQL").Where(q => ids.Contains((string)q.Attribute("id"))))
            {
                sql.SetAttributeValue("systemignoredtype", "AfterAnalysis");
                sql.SetAttributeValue("AffectedSQLStatus", "NotAffected");
            }
            impact.Element("TimeslotRefSQL").Element("Timeslot").Value = string.Join(",", impact.Elements("SQLs").Elements("SQL").Select(s => (string)s.Attribute("id")));
        }

        /// <summary>The statements a previous analysis set aside lose its marks.</summary>
        private static void Unmark(XElement aSet)
        {
            foreach (XElement sql in aSet.Elements("SQLs").Elements("SQL").Where(q => (string)q.Attribute("systemignoredtype") == "AfterAnalysis").ToList())
                sql.Attributes().Where(a => a.Name == "systemignoredtype" || a.Name == "AffectedSQLStatus").Remove();
        }

        #endregion
    }
}
