// ZenmeMex.SQLSvr.Domain.FindSQL.FindSQLUtil (Find SQL's own, written from its callers in 012): the engine request
// envelope (a command with its data), the reading of error replies, and the rules that merge a search's
// classification and rule summaries with the filter kept for it.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public static class FindSQLUtil
    {
        public const string C_Root = "FindSQL";
        public const string C_Command = "Command";
        public const string C_Data = "Data";
        public const string C_Error = "Error";

        /// <summary>The request for the engine: &lt;FindSQL&gt;&lt;Command&gt;X&lt;/Command&gt;&lt;Data&gt;the data&lt;/Data&gt;&lt;/FindSQL&gt;.
        /// Data that is XML goes in as elements, other data as text.</summary>
        public static string AttachtoXMLCommand(FindSQLCommand aCommand, string aData)
        {
            object lData = aData ?? string.Empty;
            if (aData != null && aData.TrimStart().StartsWith("<"))
            {
                try { lData = XElement.Parse(aData); } catch (System.Xml.XmlException) { }
            }
            return new XElement(C_Root, new XElement(C_Command, aCommand.ToString()), new XElement(C_Data, lData)).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>True when a reply to the command is (or, from the engine, carries) an &lt;Error&gt;; aMessage gets the error texts, one a line.</summary>
        public static bool HasError(FindSQLCommand aCommand, string[] aReturnMessage, out string aMessage)
        {
            var lErrors = new List<string>();
            foreach (string lMsg in aReturnMessage ?? new string[0])
            {
                if (string.IsNullOrWhiteSpace(lMsg) || !lMsg.TrimStart().StartsWith("<")) continue;
                try
                {
                    XElement lElement = FindSQLXML.Payload(XElement.Parse(lMsg));
                    if (lElement.Name.LocalName == C_Error) lErrors.Add(lElement.Value);
                }
                catch (System.Xml.XmlException) { }
            }
            aMessage = string.Join(System.Environment.NewLine, lErrors);
            return lErrors.Count > 0;
        }

        public static bool IsSearchComplete(SetState aState) => !IsStartSearch(aState) && !IsAborting(aState);

        /// <summary>A search under way: getting ready, searching, collecting, detecting or paused.</summary>
        public static bool IsStartSearch(SetState aState) =>
            aState == SetState.Searching || aState == SetState.Collecting || aState == SetState.Detecting || aState == SetState.Pausing ||
            aState == SetState.Collectioninitialized || aState == SetState.CollectionInitializationComplete;

        public static bool IsAborting(SetState aState) => aState == SetState.CollectionAborting;
        public static bool IsAborted(SetState aState) => aState == SetState.Cancelled;
        public static bool IsErrorSearch(SetState aState) => aState == SetState.Failed;

        public static bool IsCollectedSQL(SQLCounters aCounters) => aCounters != null && aCounters.ALL > 0;

        /// <summary>The sources a search can be made from.</summary>
        public static IEnumerable<SourceType> AllSourceType()
        {
            yield return SourceType.PlanCache;
            yield return SourceType.SQLProfiler;
        }

        /// <summary>The shown list takes the search's newer counts; entries the search no longer has go.</summary>
        public static void MergeClassificationSummary(ObservableCollection<ClassificationSummary> aList, ObservableCollection<ClassificationSummary> aSummary)
        {
            Merge(aList, aSummary, (o, n) => n.IsSelected = o.IsSelected);
        }

        public static void MergeRuleSummary(ObservableCollection<RuleSummary> aList, ObservableCollection<RuleSummary> aSummary)
        {
            Merge(aList, aSummary, (o, n) => n.IsSelected = o.IsSelected);
        }

        /// <summary>The selection kept in the search's filter applies to the shown list.</summary>
        public static void MergeClassificationSetting(ObservableCollection<ClassificationSummary> aList, ClassificationFilterSettings aSettings)
        {
            if (aList == null || aSettings == null) return;
            foreach (var c in aList)
            {
                var s = aSettings.ClassificationSummary.FirstOrDefault(o => o.Equals(c));
                if (s != null) c.IsSelected = s.IsSelected;
            }
        }

        public static void MergeRuleSummarySetting(ObservableCollection<RuleSummary> aList, ClassificationFilterSettings aSettings)
        {
            if (aList == null || aSettings == null) return;
            foreach (var r in aList)
            {
                var s = aSettings.RuleSummary.FirstOrDefault(o => o.Equals(r));
                if (s != null) r.IsSelected = s.IsSelected;
            }
        }

        /// <summary>Rules by the number of SQL they matched, most first.</summary>
        public static void SortedRuleSummary(ObservableCollection<RuleSummary> aList)
        {
            if (aList == null) return;
            var lSorted = aList.OrderByDescending(r => r.SQLCount).ToList();
            for (int i = 0; i < lSorted.Count; i++)
                aList.Move(aList.IndexOf(lSorted[i]), i);
        }

        private static void Merge<T>(ObservableCollection<T> aList, IEnumerable<T> aNew, System.Action<T, T> aKeep)
        {
            if (aList == null || aNew == null) return;
            var lNew = aNew.ToList();
            foreach (var o in aList.Where(o => !lNew.Contains(o)).ToList()) aList.Remove(o);
            foreach (var n in lNew)
            {
                int i = aList.IndexOf(n);
                if (i < 0) { aList.Add(n); continue; }
                aKeep(aList[i], n);
                aList[i] = n;
            }
        }
    }
}
