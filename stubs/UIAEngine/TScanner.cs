// Stand-in for the maker's Optimize Indexes engine UIALib.dll: its SQL scanner. A text is cut into the SQL statements it
// holds: each starts with SELECT, INSERT, UPDATE, DELETE, MERGE or WITH (outside comments and strings) and ends at a
// semicolon, a GO line or the text's end. Each is returned as <ScannedSQL> with its 1-based offset, line
// and column in the text, its length and type.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace UIAEngine
{
    public static class TScanner
    {
        private static readonly Regex FToken = new Regex(@"--[^\n]*|/\*.*?\*/|'(?:[^']|'')*'|;|^\s*GO\s*$|\b(SELECT|INSERT|UPDATE|DELETE|MERGE|WITH)\b",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);

        public static string TypeOf(string aSQL)
        {
            Match m = Regex.Match(aSQL, @"^\s*(\w+)");
            string k = m.Success ? m.Groups[1].Value.ToUpperInvariant() : "";
            switch (k)
            {
                case "SELECT": case "WITH": return "Select";
                case "INSERT": return "Insert";
                case "UPDATE": return "Update";
                case "DELETE": return "Delete";
                case "MERGE": return "Merge";
                default: return "Unknow";
            }
        }

        public static List<XElement> Scan(string aText)
        {
            List<XElement> lResult = new List<XElement>();
            int lStart = -1;
            System.Action<int> lEnd = aEnd =>
            {
                if (lStart < 0) return;
                string lSQL = aText.Substring(lStart, aEnd - lStart).TrimEnd();
                int lLine = 1 + Regex.Matches(aText.Substring(0, lStart), "\n").Count;
                int lColumn = lStart - (aText.LastIndexOf('\n', System.Math.Max(lStart - 1, 0)) + 1) + 1;
                lResult.Add(new XElement("ScannedSQL", new XAttribute("id", lResult.Count.ToString()), new XAttribute("line", lLine), new XAttribute("column", lColumn),
                    new XAttribute("offset", lStart + 1), new XAttribute("length", lSQL.Length), new XAttribute("type", TypeOf(lSQL)), new XElement("SQLText", lSQL)));
                lStart = -1;
            };
            foreach (Match m in FToken.Matches(aText))
            {
                string v = m.Value.Trim().ToUpperInvariant();
                if (v.StartsWith("--") || v.StartsWith("/*") || v.StartsWith("'"))
                    continue;
                if (v == ";" || v == "GO")
                    lEnd(m.Index);
                else if (lStart < 0)
                    lStart = m.Index; // a keyword inside a statement (a sub-query, INSERT ... SELECT) starts none
            }
            lEnd(aText.Length);
            return lResult;
        }
    }
}
