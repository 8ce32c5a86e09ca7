// Stand-in for the maker's Optimize Indexes engine UIALib.dll: its index search, reduced to one rule. For each SQL the
// tables it reads (FROM/JOIN, with their aliases) and the columns its WHERE and ON conditions compare (col = .., col <
// .., col LIKE .., col IN (..), col BETWEEN ..; both sides of a.x = b.y) are found; each table gets one nonclustered
// index on its compared columns, equality columns first, at most four, leaving out a column that already leads an index
// of the table. Equal indexes of several SQL are one index, used by all of them. The
// generation carries each SQL's executions and cost before and with its indexes (Cost), and the workload's.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace UIAEngine
{
    public static class TIndexAdvisor
    {
        private const int C_MaxColumns = 4;
        private static readonly Regex FTable = new Regex(@"\b(?:FROM|JOIN|UPDATE|INTO)\s+((?:\[?\w+\]?\.)*\[?\w+\]?)(?:\s+(?:AS\s+)?(?!WHERE|JOIN|INNER|LEFT|RIGHT|FULL|CROSS|ON|SET|GROUP|ORDER|VALUES|SELECT)(\w+))?", RegexOptions.IgnoreCase);
        private static readonly Regex FCondition = new Regex(@"\b(?:(\w+)\.)?\[?(\w+)\]?\s*(=|<=|>=|<>|<|>|\bLIKE\b|\bIN\b|\bBETWEEN\b)(?:\s*(\w+)\.\[?(\w+)\]?)?", RegexOptions.IgnoreCase);
        private static readonly Regex FPredicates = new Regex(@"\b(?:WHERE|ON)\b(.*?)(?=\bGROUP\s+BY\b|\bORDER\s+BY\b|\bHAVING\b|\bUNION\b|\b(?:INNER|LEFT|RIGHT|FULL|CROSS)?\s*JOIN\b|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>The index (schema, table and columns) each table of aSQL should have; aIndexed: "TABLE.COLUMN" of the columns leading an index.</summary>
        public static List<KeyValuePair<string, string[]>> IndexesFor(string aSQL, ISet<string> aIndexed)
        {
            string lSQL = Regex.Replace(aSQL, @"'(?:[^']|'')*'", "''");
            Dictionary<string, string> lAlias = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            List<string> lTables = new List<string>();
            foreach (Match m in FTable.Matches(lSQL))
            {
                string t = m.Groups[1].Value.Replace("[", "").Replace("]", "");
                if (!lTables.Contains(t)) lTables.Add(t);
                lAlias[t.Split('.').Last()] = t;
                if (m.Groups[2].Success) lAlias[m.Groups[2].Value] = t;
            }
            Dictionary<string, List<KeyValuePair<string, bool>>> lColumns = new Dictionary<string, List<KeyValuePair<string, bool>>>();
            foreach (Match p in FPredicates.Matches(lSQL))
                foreach (Match c in FCondition.Matches(p.Groups[1].Value))
                    for (int g = 1; g < 5 && c.Groups[g + 1].Success; g += 3)
                    {
                        string lTable = null;
                        if (c.Groups[g].Success ? !lAlias.TryGetValue(c.Groups[g].Value, out lTable) : lTables.Count != 1)
                            continue;
                        lTable = lTable ?? lTables[0];
                        string lColumn = c.Groups[g + 1].Value;
                        if (Regex.IsMatch(lColumn, @"^(\d+|AND|OR|NOT|NULL)$", RegexOptions.IgnoreCase) || aIndexed.Contains((lTable.Split('.').Last() + "." + lColumn).ToUpperInvariant())) continue;
                        List<KeyValuePair<string, bool>> l;
                        if (!lColumns.TryGetValue(lTable, out l)) lColumns[lTable] = l = new List<KeyValuePair<string, bool>>();
                        if (!l.Any(x => string.Equals(x.Key, lColumn, System.StringComparison.OrdinalIgnoreCase)))
                            l.Add(new KeyValuePair<string, bool>(lColumn, c.Groups[3].Value == "="));
                    }
            return lColumns.Select(t => new KeyValuePair<string, string[]>(t.Key,
                t.Value.OrderBy(c => c.Value ? 0 : 1).Take(C_MaxColumns).Select(c => c.Key).ToArray())).ToList();
        }

        /// <summary>The generation aGenID for aSQLs (&lt;SQL id&gt;&lt;SQLText/&gt;): its indexes, the SQL each serves and its counters; aIndexed: a SQL's columns leading an index in its database.</summary>
        public static XElement Advise(List<XElement> aSQLs, string aGenID, System.Func<XElement, ISet<string>> aIndexed)
        {
            Dictionary<string, List<string>> lUsers = new Dictionary<string, List<string>>();
            Dictionary<string, KeyValuePair<string, string[]>> lIndexes = new Dictionary<string, KeyValuePair<string, string[]>>();
            foreach (XElement s in aSQLs)
                foreach (KeyValuePair<string, string[]> i in IndexesFor((string)s.Element("SQLText") ?? "", aIndexed(s)))
                {
                    string lKey = (i.Key + "(" + string.Join(",", i.Value) + ")").ToUpperInvariant();
                    lIndexes[lKey] = i;
                    if (!lUsers.ContainsKey(lKey)) lUsers[lKey] = new List<string>();
                    lUsers[lKey].Add((string)s.Attribute("id"));
                }
            int n = 0;
            XElement lIndexList = new XElement("Indexes", lIndexes.Select(i =>
            {
                string[] lParts = i.Value.Key.Split('.');
                string lTable = lParts.Last(), lSchema = lParts.Length > 1 ? lParts[lParts.Length - 2] : "dbo";
                string lName = "IX_" + lTable + "_" + string.Join("_", i.Value.Value);
                n++;
                return new XElement("Index", new XAttribute("id", n.ToString()), new XAttribute("NumSQL", lUsers[i.Key].Count),
                    new XAttribute("NumOfTotalSQLPercent", aSQLs.Count == 0 ? 0 : 100.0 * lUsers[i.Key].Count / aSQLs.Count),
                    new XElement("Name", lName),
                    new XElement("IndexObj", new XAttribute("id", n), new XAttribute("type", "NONCLUSTERED"), new XElement("Name", lName),
                        new XElement("TableObj", new XElement("Schema", lSchema), lParts.Length > 2 ? new XElement("Database", lParts[lParts.Length - 3]) : null,
                            new XElement("Name", lTable), i.Value.Value.Select(c => new XElement("Column", c)))),
                    new XElement("SQLs", lUsers[i.Key].Select(id => new XElement("SQL", new XAttribute("id", id)))));
            }));
            int lImproved = lUsers.Values.SelectMany(u => u).Distinct().Count();
            // Each SQL: how often its text is in the workload, how many of the indexes it uses, and its cost before and
            // with them (Cost()); the generation's cost is the workload's, each SQL counted as often as it runs.
            double lOriginal = 0, lFigure = 0;
            XElement lSQLs = new XElement("SQLs", aSQLs.Select(s =>
            {
                string lText = (string)s.Element("SQLText") ?? "";
                int lRuns = aSQLs.Count(x => ((string)x.Element("SQLText") ?? "") == lText);
                double[] lCost = Cost(lText, aIndexed(s));
                lOriginal += lCost[0]; lFigure += lCost[1];
                return With(new XElement(s), new XAttribute("NumIndex", lUsers.Count(u => u.Value.Contains((string)s.Attribute("id")))),
                    new XElement("ExecutionNo", new XElement("Timeslot", new XAttribute("id", "Total"), lRuns)), new XElement("ImprovedPlanStat", Charts(lCost[0], lCost[1])));
            }).ToList());
            return new XElement("Gen", new XAttribute("id", aGenID), new XAttribute("ResultTime", System.DateTime.Now.ToOADate().ToString("R", System.Globalization.CultureInfo.InvariantCulture)),
                new XElement("GenCounters", new XElement("SQLUsedAll", aSQLs.Count), new XElement("SQLImprovedAll", lImproved), new XElement("IndexAll", n)),
                new XElement("TimeBasedCharts", new XElement("Timeslot", new XAttribute("id", "Total"), Charts(lOriginal, lFigure))), lSQLs, lIndexList);
        }

        private static XElement With(XElement aElement, params object[] aMore) { aElement.Add(aMore); return aElement; }

        /// <summary>The cost, CPU and IO of a plan before (aOriginal) and after (aFigure), each as the same figure.</summary>
        private static XElement Charts(double aOriginal, double aFigure)
        {
            string lPercent = (aOriginal == 0 ? 100 : 100 * aFigure / aOriginal).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return new XElement("Charts", new[] { "Cost", "CPU", "IO" }.Select(g => new XElement("Series", new XAttribute("Stat", g), new XAttribute("Percent", lPercent),
                new XAttribute("OriginalValue", aOriginal), new XAttribute("FigureValue", aFigure))));
        }

        /// <summary>
        /// A plain cost of aSQL before and with its indexes: each table it reads costs a scan (100) without an index; with
        /// one on its compared columns a seek, cheaper the more columns the index holds (100 / (1 + columns)).
        /// </summary>
        public static double[] Cost(string aSQL, ISet<string> aIndexed)
        {
            List<KeyValuePair<string, string[]>> lIndexes = IndexesFor(aSQL, aIndexed);
            int lTables = System.Math.Max(FTable.Matches(Regex.Replace(aSQL, @"'(?:[^']|'')*'", "''")).Cast<Match>().Select(m => m.Groups[1].Value).Distinct().Count(), 1);
            return new[] { 100.0 * lTables, 100.0 * (lTables - lIndexes.Count) + lIndexes.Sum(i => 100.0 / (1 + i.Value.Length)) };
        }
    }
}
