// Stand-in for the maker's Analyze Impact engine AIMLib.dll, its analysis log: the entries an analysis keeps in its set's
// snapshot (Snapshots/Snapshot/Logs/Log), as the progress page's log grid reads them.
using System.Linq;
using System.Xml.Linq;

namespace AIMEngine
{
    public static partial class TAnalysis
    {
        /// <summary>The set's log, emptied for a new analysis (made in its snapshot when it has none).</summary>
        private static XElement Logs(XElement aSet, bool aNew)
        {
            XElement snapshot = aSet.Elements("Snapshots").Elements("Snapshot").FirstOrDefault();
            if (snapshot == null)
                aSet.Add(new XElement("Snapshots", snapshot = new XElement("Snapshot")));
            if (aNew)
                snapshot.Elements("Logs").Remove();
            XElement logs = snapshot.Element("Logs");
            if (logs == null)
                snapshot.Add(logs = new XElement("Logs"));
            return logs;
        }

        /// <summary>Adds an entry to the set's log: its category (Pre, Analyze, Post), type (Message, Connect, Error), status (Done, Fail), header and detail.</summary>
        private static void Log(XElement aSet, string aCategory, string aType, string aStatus, string aHeader, string aDetail = null)
        {
            XElement logs = Logs(aSet, false);
            logs.Add(new XElement("Log", new XAttribute("id", logs.Elements("Log").Count() + 1), new XAttribute("time", Now()), new XAttribute("category", aCategory),
                new XAttribute("type", aType), new XAttribute("status", aStatus), new XElement("Header", aHeader), aDetail == null ? null : new XElement("Detail", aDetail)));
        }
    }
}
