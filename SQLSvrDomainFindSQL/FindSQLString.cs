// ZenmeMex.SQLSvr.Domain.FindSQL.FindSQLString (Find SQL's own, written from its callers in 012): the texts Find SQL
// makes from its values: a source's display name, an enum value as words, and a new search's default name.
using System;
using System.Globalization;

namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public static class FindSQLString
    {
        public static string SourceTypeToDisplayName(SourceType aType)
        {
            switch (aType)
            {
                case SourceType.PlanCache: return "Plan Cache";
                case SourceType.SQLProfiler: return "SQL Profiler";
                case SourceType.PerformanceSet: return "Performance Set";
                default: return EnumToStr(aType);
            }
        }

        /// <summary>The value's name with its underscores as spaces (All_User_Databases: "All User Databases").</summary>
        public static string EnumToStr(this Enum aValue) => aValue.ToString().Replace('_', ' ');

        /// <summary>What a page counts, as a noun for aCount of them ("1 statement", "5 batches").</summary>
        public static string EnumToStr(this SummaryPage aPage, int aCount)
        {
            string lNoun;
            switch (aPage)
            {
                case SummaryPage.Batch: case SummaryPage.BatchPage: case SummaryPage.TopBatch: lNoun = aCount == 1 ? "batch" : "batches"; break;
                case SummaryPage.Object: case SummaryPage.ObjectPage: case SummaryPage.DBObject: case SummaryPage.DatabaseObject: case SummaryPage.TopDBObject: lNoun = aCount == 1 ? "object" : "objects"; break;
                default: lNoun = aCount == 1 ? "statement" : "statements"; break;
            }
            return lNoun;
        }

        /// <summary>"Search" and the time it is made, e.g. "Search 2026-12-13 11:58:04".</summary>
        public static string GeneateSetDefaultName() => "Search " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }
}
