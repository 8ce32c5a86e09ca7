/*
 * Turns workload values into display text: percentages and rates, labels for goals, collection
 * sources and ignore reasons, per-source statistic names and number formats, chart popup entry
 * lists, and readable schedule descriptions. Every member is static, and most members are lookups
 * that map an enum value to a resource string and fall back to "" for anything unmapped.
 * ActualStatFieldName is the hub for statistics: AddPopupLabelsArgument and the three-argument
 * ToDisplayText call it for each row label, and ToPopupLabelsArgument calls AddPopupLabelsArgument
 * once per statistic in a fixed order. Rate and PercentString work as a pair, because the
 * infinities Rate returns are what PercentString turns into NA. The only shared state is the
 * static PercentSymbol and Y_HYPHEN fields and the TCommon.DatabaseType value that the popup
 * builder reads.
 */
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace ZenmeMex.SQLWorkload
{
    /// <summary>
    /// Holds no instance state. Every member is static, so callers use it only through the type
    /// name and no call depends on an earlier one.
    /// </summary>
    public class SQLWorkloadString
    {
        /// <summary>
        /// The percent sign comes from the invariant culture, so it is the same whatever the user's
        /// culture is.
        /// </summary>
        static private string PercentSymbol = CultureInfo.InvariantCulture.NumberFormat.PercentSymbol;
        /// <summary>
        /// Non-breaking spaces keep "from - to" on one line when a label wraps.
        /// </summary>
        static public string Y_HYPHEN = "\u00A0-\u00A0"; //Non breaking space

        /// <summary>
        /// Holds the standard .NET "N" numeric format, which in .NET means group separators and the
        /// culture's default number of decimal places. PercentString passes it to
        /// TCommon.ShortNumberString for both the zero case and the general case, and
        /// ActualStatDataTypeFormatStr uses a local "N" with the same meaning.
        /// </summary>
        public const string Z_Format_Float_2SigFig = "N";

        /// <summary>
        /// A 24-hour "HH:mm" pattern, for example 14:05. The time separator follows the current
        /// culture.
        /// </summary>
        static public string DateTimeToHourMinute(DateTime dt)
        {
            // "HH" pads to two digits, so 9:05 in the morning gives 09:05 and midnight gives
            // 00:00. Seconds are not shown and not rounded, so 14:05:59 still gives 14:05.
            return dt.ToString("HH:mm");
        }

        static public string TimeSpanToShortDayHourMinSec(TimeSpan ts)
        {
            // Passes the value straight to TCommon.TimeSpanToString. TimeSpanToDayHourMinSec calls
            // this method, so both names produce identical text, and changing one changes the
            // other.
            return TCommon.TimeSpanToString(ts);
        }

        public static string ToTimeIntervalString(string from, string to)
        {
            // ToTimeIntervalString("10:00", "11:00") gives "10:00", a non-breaking space, "-",
            // another non-breaking space, then "11:00". String.Concat treats a null argument as
            // empty, so a null end gives just the start and the separator. ToPopupLabelsArgument
            // builds its popup header with this method.
            return String.Concat(from, Y_HYPHEN, to);
        }

        public static string ShortNumberString(double value)
        {
            // Uses FormatConst.Number_Float_Optional, not the "N" format that PercentString uses,
            // so a plain number and a percentage of the same value can show different decimals.
            return TCommon.ShortNumberString(value, FormatConst.Number_Float_Optional);
        }

        /// <summary>
        /// Builds "a, b, c" with no trailing separator, and an empty list gives "". Each element's
        /// ToString is used, so a null element throws.
        /// </summary>
        public static string ConcatElement(IList stringList, string separator)
        {
            // The result is built by repeated string appends. For ["a", "b", "c"] with ", " the
            // loop appends a, then the separator, then b, then the separator, then c, and gives
            // "a, b, c". A null list throws on Count before the loop starts.
            string _temp = "";
            for (int i = 0; i < stringList.Count; i++)
            {
                _temp += stringList[i].ToString();
                // The separator is added only when another element follows. For a one-element
                // list, i = 0 equals Count - 1, so the result is the element alone. A null
                // separator appends nothing.
                if (i < stringList.Count - 1)
                {
                    _temp += separator;
                }
            }
            return _temp;
        }

        /// <summary>
        /// Only counts above 1 get the plural. A count of 0 or a negative count gets the singular.
        /// </summary>
        public static string SimplePlural(string SingleUnit, string PluralUnit, int count)
        {
            // SimplePlural("file", "files", 3) returns "files" and SimplePlural("file", "files",
            // 1) returns "file". Because the test is strictly greater than 1, the singular comes
            // back for 0 too.
            if (count > 1)
            {
                return PluralUnit;
            }
            else
            {
                return SingleUnit;
            }
        }

        /// <summary>
        /// Same rule as SimplePlural, but the plural is formed by appending a suffix.
        /// </summary>
        public static string SimplePluralToEnd(string SingleUnit, string PluralChar, int count)
        {
            if (count > 1)
            {
                // SimplePluralToEnd("row", "s", 2) returns "rows". The suffix is only appended, so
                // a plural that changes the stem needs SimplePlural with both forms.
                return SingleUnit + PluralChar;
            }
            else
            {
                return SingleUnit;
            }
        }

        /// <summary>
        /// Takes a ratio, not a percentage. A ratio of 0.25 is multiplied to 25 and then formatted
        /// with "N" plus the percent sign.
        /// </summary>
        public static string PercentString(double value)
        {
            // Rate returns an infinity when its denominator is zero, and this check turns those
            // into the NA resource text. NaN equals neither infinity and is not zero, so NaN goes
            // on to the last return.
            if (value == Double.PositiveInfinity || value == Double.NegativeInfinity)
                return rcSQLWorkload.NA;

            // Zero is formatted directly instead of going through ToPercent.
            if (value == 0)
                return TCommon.ShortNumberString(0, SQLWorkloadString.Z_Format_Float_2SigFig) + PercentSymbol;

            // For a ratio of 0.125, ToPercent gives 12.5. That value and "N" are passed to
            // TCommon.ShortNumberString, and the invariant percent sign is appended after whatever
            // text comes back. The percent sign therefore sits directly after the number, with no
            // space and no culture-specific placement.
            return TCommon.ShortNumberString(ToPercent(value), SQLWorkloadString.Z_Format_Float_2SigFig) + PercentSymbol;
        }

        public static double ToPercent(double d)
        {
            // A plain multiply with no rounding or clamping. 1.5 gives 150 and -0.2 gives -20, and
            // any rounding happens later, when the number is formatted.
            return d * 100;
        }

        /// <summary>
        /// The denominator comes first, which is the reverse of the usual reading order. Rate(4, 1)
        /// = 0.25. A zero denominator gives +Infinity when the numerator is zero or positive, and
        /// -Infinity when it is negative. PercentString shows either infinity as NA.
        /// </summary>
        public static double Rate(double denominator, double numerator)
        {
            // Rate(-2, 1) gives -0.5. With a zero denominator only the sign of the numerator
            // matters, so Rate(0, 0) lands in the numerator >= 0 branch and returns +Infinity
            // rather than NaN, and Rate(0, -3) returns -Infinity.
            if (denominator != 0)
                return (double) numerator / denominator;
            else if (numerator >= 0)
                return Double.PositiveInfinity;
            else
                return Double.NegativeInfinity;
        }


        /// <summary>
        /// Report resources are kept apart from UI resources. An unknown goal gives "".
        /// </summary>
        public static string ToDisplayText_TempForReport(Goal goal)
        {
            // Goal.None is not listed, so it falls to the default and gives "". ToGoal returns
            // Goal.None for names it cannot parse, so bad input reaching this method gives an
            // empty label.
            switch (goal)
            {
                case Goal.Time: return rcSQLWorkload_TempForReport.Goal_ElapsedTime;
                case Goal.CPU: return rcSQLWorkload_TempForReport.Goal_CPUCost;
                case Goal.IO: return rcSQLWorkload_TempForReport.Goal_IOCost;
                case Goal.Cost: return rcSQLWorkload_TempForReport.Goal_Cost;
                case Goal.Balance: return rcSQLWorkload_TempForReport.Goal_BalancedCost;
                default: return "";
            }
        }

        /// <summary>
        /// Maps the same five goals as the report variant above, but reads rcSQLWorkload. A new
        /// goal has to be added to both switches, or one view shows "" where the other shows text.
        /// </summary>
        public static string ToDisplayText(Goal goal)
        {
            switch (goal)
            {
                case Goal.Time: return rcSQLWorkload.Goal_ElapsedTime;
                case Goal.CPU: return rcSQLWorkload.Goal_CPUCost;
                case Goal.IO: return rcSQLWorkload.Goal_IOCost;
                case Goal.Cost: return rcSQLWorkload.Goal_Cost;
                case Goal.Balance: return rcSQLWorkload.Goal_BalancedCost;
                default: return "";
            }
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive. A null or unknown name throws ArgumentNullException
        /// or ArgumentException, and both end up as Goal.None. A numeric string parses to that
        /// value even when no member has it.
        /// </summary>
        public static Goal ToGoal(string s)
        {
            try
            {
                // ToGoal("CPU") returns Goal.CPU, while "cpu" fails the case-sensitive parse and
                // comes back as Goal.None. A numeric string such as "2" returns the enum value 2,
                // whatever member that is.
                return (Goal)Enum.Parse(typeof(Goal), s);
            }
            catch (ArgumentException)
            {
                // This return catches both the null and the unknown-name cases, because
                // ArgumentNullException derives from ArgumentException. Callers cannot tell an
                // explicit "None" from a parse failure.
                return Goal.None;
            }
        }

        /// <summary>
        /// Gives the source-specific label for a statistic. A source and statistic pair with no
        /// mapping returns "". Callers add a label even when it comes out empty.
        /// </summary>
        public static string ActualStatFieldName(CollectSource source, CriteriaGraphData goal)
        {
            // The outer switch picks the source and the inner switch picks the statistic. None of
            // the inner switches has a default, so a statistic a source does not map leaves the
            // inner switch. Control then reaches that source's break and the final return "".
            // CollectSource.Manual has no case at all. Adding a statistic means adding it under
            // every source that should show it, or its popup row has an empty label.
            switch (source)
            {
                case CollectSource.AWR:
                    switch (goal)
                    {
                        case CriteriaGraphData.Cost: return rcSQLWorkload.AWR_COST;
                        case CriteriaGraphData.IO: return rcSQLWorkload.AWR_BUFFER_GETS_DELTA;
                        case CriteriaGraphData.CPU: return rcSQLWorkload.AWR_CPU_TIME_DELTA;
                        case CriteriaGraphData.Time: return rcSQLWorkload.AWR_ELAPSED_TIME_DELTA;
                        case CriteriaGraphData.DiskReads: return rcSQLWorkload.AWR_DISK_READS_DELTA;
                        case CriteriaGraphData.DirectWrites: return rcSQLWorkload.AWR_DIRECT_WRITES_DELTA;
                        case CriteriaGraphData.TotalSQL: return rcSQLWorkload.AWR_TotalSQL;
                        case CriteriaGraphData.SingleUseSQL: return rcSQLWorkload.AWR_Single_Use_SQL;

                        case CriteriaGraphData.NumSQL: return rcSQLWorkload.AWR_OfSQL;
                        case CriteriaGraphData.NumSelect: return rcSQLWorkload.AWR_OfSELECT;
                        case CriteriaGraphData.NumInsert: return rcSQLWorkload.AWR_OfINSERT;
                        case CriteriaGraphData.NumUpdate: return rcSQLWorkload.AWR_OfUPDATE;
                        case CriteriaGraphData.NumDelete: return rcSQLWorkload.AWR_OfDELETE;
                        case CriteriaGraphData.NumMerge: return rcSQLWorkload.AWR_OfMERGE;
                    }
                    // Reached only when AWR has no entry for the requested statistic, for example
                    // Writes or Physical_Io_Reads. The break leaves the outer switch, so the
                    // method returns "".
                    break;

                case CollectSource.SSSQLProfiler:
                    switch (goal)
                    {
                        case CriteriaGraphData.Cost: return rcSQLWorkload.SSSQLProfiler_COST;
                        case CriteriaGraphData.Writes: return rcSQLWorkload.SSSQLProfiler_Writes;
                        // For this source the IO statistic uses the Reads key and Time uses the
                        // Duration key, rather than keys named after IO and time. Cost, DiskReads
                        // and the count statistics have their own profiler keys.
                        case CriteriaGraphData.IO: return rcSQLWorkload.SSSQLProfiler_Reads;
                        case CriteriaGraphData.CPU: return rcSQLWorkload.SSSQLProfiler_CPU;
                        case CriteriaGraphData.Time: return rcSQLWorkload.SSSQLProfiler_Duration;
                        case CriteriaGraphData.DiskReads: return rcSQLWorkload.SSSQLProfiler_DISK_READS_DELTA;
                        // DirectWrites and Writes share one label for this source.
                        case CriteriaGraphData.DirectWrites: return rcSQLWorkload.SSSQLProfiler_Writes;
                        case CriteriaGraphData.TotalSQL: return rcSQLWorkload.SSSQLProfiler_TotalSQL;
                        case CriteriaGraphData.SingleUseSQL: return rcSQLWorkload.SSSQLProfiler_SingleUseSQL;

                        case CriteriaGraphData.NumSQL: return rcSQLWorkload.SSSQLProfiler_OfSQL;
                        case CriteriaGraphData.NumSelect: return rcSQLWorkload.SSSQLProfiler_OfSELECT;
                        case CriteriaGraphData.NumInsert: return rcSQLWorkload.SSSQLProfiler_OfINSERT;
                        case CriteriaGraphData.NumUpdate: return rcSQLWorkload.SSSQLProfiler_OfUPDATE;
                        case CriteriaGraphData.NumDelete: return rcSQLWorkload.SSSQLProfiler_OfDELETE;
                        case CriteriaGraphData.NumMerge: return rcSQLWorkload.SSSQLProfiler_OfMERGE;
                    }
                    break;

                case CollectSource.PA:
                    switch (goal)
                    {
                        case CriteriaGraphData.Cost: return rcSQLWorkload.PA_COST;
                        // PA maps only Cost, IO, CPU and Time. Asking for DiskReads or any count
                        // statistic returns "". ToPopupLabelsArgument never asks PA for counts on
                        // the Oracle path, so in that case no empty label appears.
                        case CriteriaGraphData.IO: return rcSQLWorkload.PA_SESSION_LOGICAL_READS;
                        case CriteriaGraphData.CPU: return rcSQLWorkload.PA_CPU_USED;
                        case CriteriaGraphData.Time: return rcSQLWorkload.PA_ELAPSED_TIME;
                    }
                    break;
                case CollectSource.SSPA:
                    switch (goal)
                    {
                        case CriteriaGraphData.Cost: return rcSQLWorkload.SSPA_COST;
                        // SSPA is the only source that maps Physical_Io_Reads and
                        // Physical_Io_Writes. ToPopupLabelsArgument asks for these two only when
                        // the source is SSPA on the non-Oracle path.
                        case CriteriaGraphData.Physical_Io_Reads: return rcSQLWorkload.SSPA_PHYSICAL_IO_READS;
                        case CriteriaGraphData.Physical_Io_Writes: return rcSQLWorkload.SSPA_PHYSICAL_IO_WRITES;
                        case CriteriaGraphData.IO: return rcSQLWorkload.SSPA_LOGICAL_READS;
                        case CriteriaGraphData.CPU: return rcSQLWorkload.SSPA_CPU_USED;
                        case CriteriaGraphData.Time: return rcSQLWorkload.SSPA_ELAPSED_TIME;

                        case CriteriaGraphData.NumSQL: return rcSQLWorkload.SSPA_OfSQL;
                        case CriteriaGraphData.NumSelect: return rcSQLWorkload.SSPA_OfSELECT;
                        case CriteriaGraphData.NumInsert: return rcSQLWorkload.SSPA_OfINSERT;
                        case CriteriaGraphData.NumUpdate: return rcSQLWorkload.SSPA_OfUPDATE;
                        case CriteriaGraphData.NumDelete: return rcSQLWorkload.SSPA_OfDELETE;
                        case CriteriaGraphData.NumMerge: return rcSQLWorkload.SSPA_OfMERGE;
                    }
                    break;
                case CollectSource.SSSoSSE:
                    switch (goal)
                    {
                        case CriteriaGraphData.Cost: return rcSQLWorkload.SSSoSSE_COST;
                        // SSSoSSE maps NumSQL but no per-statement-type counts. This matches the
                        // popup builder, which asks SSSoSSE only for NumSQL on both paths.
                        case CriteriaGraphData.IO: return rcSQLWorkload.SSSoSSE_TOTAL_LOGICAL_READS;
                        case CriteriaGraphData.CPU: return rcSQLWorkload.SSSoSSE_TOTAL_WORKER_TIME;
                        case CriteriaGraphData.Time: return rcSQLWorkload.SSSoSSE_TOTAL_ELAPSED_TIME;
                        case CriteriaGraphData.Total_Physical_Reads: return rcSQLWorkload.SSSoSSE_TOTAL_PHYSICAL_READS;
                        case CriteriaGraphData.Total_Logical_Writes: return rcSQLWorkload.SSSoSSE_TOTAL_LOGICAL_WRITES;

                        case CriteriaGraphData.NumSQL: return rcSQLWorkload.SSSoSSE_OfSQL;
                    }
                    break;
                case CollectSource.SQLArea:
                    switch (goal)
                    {
                        case CriteriaGraphData.Cost: return rcSQLWorkload.SQLArea_COST;
                        case CriteriaGraphData.IO: return rcSQLWorkload.SQLArea_BUFFER_GETS;
                        case CriteriaGraphData.CPU: return rcSQLWorkload.SQLArea_CPU_TIME;
                        case CriteriaGraphData.Time: return rcSQLWorkload.SQLArea_ELAPSED_TIME;

                        case CriteriaGraphData.NumSQL: return rcSQLWorkload.SQLArea_OfSQL;
                        case CriteriaGraphData.NumSelect: return rcSQLWorkload.SQLArea_OfSELECT;
                        case CriteriaGraphData.NumInsert: return rcSQLWorkload.SQLArea_OfINSERT;
                        case CriteriaGraphData.NumUpdate: return rcSQLWorkload.SQLArea_OfUPDATE;
                        case CriteriaGraphData.NumDelete: return rcSQLWorkload.SQLArea_OfDELETE;
                        case CriteriaGraphData.NumMerge: return rcSQLWorkload.SQLArea_OfMERGE;
                    }
                    break;
                case CollectSource.SSPlanCache:
                    switch (goal)
                    {
                        // SSPlanCache maps the same set of statistics as SSSoSSE, including
                        // Total_Physical_Reads and Total_Logical_Writes, each to its own key.
                        case CriteriaGraphData.Cost: return rcSQLWorkload.SSPlanCache_COST;
                        case CriteriaGraphData.IO: return rcSQLWorkload.SSPlanCache_TOTAL_LOGICAL_READS;
                        case CriteriaGraphData.CPU: return rcSQLWorkload.SSPlanCache_TOTAL_WORKER_TIME;
                        case CriteriaGraphData.Time: return rcSQLWorkload.SSPlanCache_TOTAL_ELAPSED_TIME;
                        case CriteriaGraphData.Total_Physical_Reads: return rcSQLWorkload.SSPlanCache_TOTAL_PHYSICAL_READS;
                        case CriteriaGraphData.Total_Logical_Writes: return rcSQLWorkload.SSPlanCache_TOTAL_LOGICAL_WRITES;

                        case CriteriaGraphData.NumSQL: return rcSQLWorkload.SSPlanCache_OfSQL;
                    }
                    break;
            }
            // Reached for Manual, for any source value outside the switch, and for every unmapped
            // source and statistic pair.
            return "";
        }

        /// <summary>
        /// Gives the numeric format for a statistic: "N0" for integers, "N" for the default
        /// decimals. AWR, PA, SQLArea and Manual are not handled and get "".
        /// </summary>
        public static string ActualStatDataTypeFormatStr(CollectSource source, CriteriaGraphData goal)
        {
            // "N0" shows a number with group separators and no decimals, while "N" uses the
            // culture's default decimal count. For example, (SSPA, NumSelect) falls to the inner
            // default and gets "N0", and (SSPA, CPU) gets "N".
            string NumberFormat = "N0";
            string FloatFormat = "N";
            switch (source)
            {
                case CollectSource.SSSQLProfiler:
                    // SSSQLProfiler returns "N0" for every statistic without looking at the
                    // statistic, so Time and CPU are shown as whole numbers too.
                    return NumberFormat;

                case CollectSource.SSPA:
                    switch (goal)
                    {
                        // The six statistics listed for SSPA are the same six that
                        // AddPopupLabelsArgument formats with ToDisplayFloatOptional for SSPA. All
                        // other SSPA statistics, such as the counts, are treated as integers here.
                        case CriteriaGraphData.Cost: return FloatFormat;
                        case CriteriaGraphData.Physical_Io_Reads: return FloatFormat;
                        case CriteriaGraphData.Physical_Io_Writes: return FloatFormat;
                        case CriteriaGraphData.IO: return FloatFormat;
                        case CriteriaGraphData.CPU: return FloatFormat;
                        case CriteriaGraphData.Time: return FloatFormat;
                        default: return NumberFormat;
                    }

                case CollectSource.SSSoSSE:
                    switch (goal)
                    {
                        case CriteriaGraphData.Cost: return FloatFormat;
                        case CriteriaGraphData.IO: return FloatFormat;
                        case CriteriaGraphData.CPU: return FloatFormat;
                        case CriteriaGraphData.Time: return FloatFormat;
                        case CriteriaGraphData.Total_Physical_Reads: return FloatFormat;
                        case CriteriaGraphData.Total_Logical_Writes: return FloatFormat;
                        default: return NumberFormat;
                    }
                
                case CollectSource.SSPlanCache:
                    // SSPlanCache also ignores the statistic and returns "N0" even for the Time,
                    // CPU and IO totals.
                    return NumberFormat;
            }
            // AWR, PA, SQLArea, Manual and any unlisted source reach this line. A caller that
            // passes "" as a format string gets whatever the formatting call does with an empty
            // format.
            return "";
        }

        /// <summary>
        /// Builds the ordered entry list for a chart popup: a time header, two line breaks, then
        /// label and value rows. BeginAlign, EndAlign and ScopeNewLine entries group the rows, so
        /// their order is part of the output. A null snapshot gives an empty list.
        /// </summary>
        public static List<PopupLabelsEntry> ToPopupLabelsArgument(CollectSource FSource, SnapshotStat snap, bool aIsSGA, bool aFromStat, bool aIsOracleVersionAfter9)
        {
            // The list is always returned, even when snap is null, so callers get an empty list
            // rather than null.
            List<PopupLabelsEntry> args = new List<PopupLabelsEntry>();
            if (snap != null)
            {
                // For a non-SGA snapshot with Start 10:00:00 and End 11:00:00, the header becomes
                // the two long times joined by the non-breaking hyphen, then a space, and then the
                // Total text only when the chart data type is Total. An SGA snapshot never reads
                // ChartDataType or the times.
                string Time = "";
                // SGA snapshots have no time range, so their ID is used as the header instead.
                if (aIsSGA)
                    Time = snap.ID;
                else
                {
                    // The trailing space separates the range from the "Total" suffix that may
                    // follow.
                    Time = ToTimeIntervalString(snap.Start.ToLongTimeString(), snap.End.ToLongTimeString()) + " ";
                    // ToLongTimeString uses the current culture, so the header can include seconds
                    // and an AM/PM marker, depending on that culture.
                    if (snap.ChartDataType == ChartDataType.Total)
                        Time += rcSQLWorkload.Total;
                }

                // Every popup starts with these three entries: the header label and two line
                // breaks. A snapshot whose source takes neither branch below produces only these.
                args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, Time));
                args.Add(new PopupLabelsEntry(PopupLabelsEntryType.NewLine));
                args.Add(new PopupLabelsEntry(PopupLabelsEntryType.NewLine));

                // Statistic popups show cost and count rows. Other popups show only duplicate
                // counts, and only for AWR and SQL Profiler.
                if (aFromStat)
                {
                    // In the statistics path the aligned block opens before the Statistics
                    // heading. The duplicate path below adds the heading and the scoped line break
                    // first and opens the block afterwards.
                    args.Add(new PopupLabelsEntry(PopupLabelsEntryType.BeginAlign));
                    args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, rcSQLWorkload.Statistics));
                    args.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 1));

                    // These three rows come first, in the order Time, CPU, IO, for every source
                    // and database type. Each call adds a label, an optional value and a line
                    // break.
                    AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Time);
                    AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.CPU);
                    AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.IO);

                    // Which rows appear depends on the global database type and the source. The
                    // Time, CPU and IO rows above are shown for every source.
                    if (TCommon.DatabaseType == TDatabaseType.Oracle)
                    {
                        // Cost is shown for Oracle sources other than PA, and only when the
                        // version flag is set.
                        if (FSource != CollectSource.PA && aIsOracleVersionAfter9)
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Cost);

                        // DiskReads and DirectWrites are shown only for AWR. The other Oracle
                        // sources go straight from the cost row to the SQL count section.
                        if (FSource == CollectSource.AWR)
                        {
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.DiskReads);
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.DirectWrites);
                        }

                        // PA gets no SQL count section.
                        if (FSource != CollectSource.PA)
                        {
                            // This sequence ends the statistics block and starts the count block:
                            // a scoped line break with argument 0, the SQL count heading, EndAlign
                            // for the block opened before Statistics, a scoped line break with
                            // argument 1, and then a new BeginAlign. The order has to stay as it
                            // is, because the entry list is read in sequence.
                            args.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 0));
                            args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, rcSQLWorkload.SQLCount));
                            args.Add(new PopupLabelsEntry(PopupLabelsEntryType.EndAlign));
                            args.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 1));
                            args.Add(new PopupLabelsEntry(PopupLabelsEntryType.BeginAlign));
                            // NumSQL is added for every Oracle source except PA. The five
                            // per-statement-type counts that follow come from a separate check.
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumSQL);
                            // Per-statement-type counts are shown only for Oracle sources other
                            // than these three.
                            if (FSource != CollectSource.SSSQLProfiler && FSource != CollectSource.SSPlanCache && FSource != CollectSource.SSSoSSE)
                            {
                                AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumSelect);
                                AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumInsert);
                                AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumUpdate);
                                AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumDelete);
                                AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumMerge);
                                args.Add(new PopupLabelsEntry(PopupLabelsEntryType.EndAlign));
                            }
                        }
                    }
                    else
                    {
                        // On the non-Oracle path, the extra rows after IO depend on the source.
                        // SSSQLProfiler gets Writes, SSPA gets the two physical IO rows, and
                        // SSPlanCache and SSSoSSE get the physical reads and logical writes
                        // totals. Any other source gets no extra rows.
                        if (FSource == CollectSource.SSSQLProfiler)
                        {
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Writes);
                        }
                        else if (FSource == CollectSource.SSPA)
                        {
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Physical_Io_Reads);
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Physical_Io_Writes);
                        }
                        else if (FSource == CollectSource.SSPlanCache)
                        {
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Total_Physical_Reads);
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Total_Logical_Writes);
                        }
                        else if (FSource == CollectSource.SSSoSSE)
                        {
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Total_Physical_Reads);
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.Total_Logical_Writes);
                        }

                        // Same block change as on the Oracle path. Here it runs for every source,
                        // so every non-Oracle statistics popup has a SQL count section with at
                        // least a NumSQL row.
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 0));
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, rcSQLWorkload.SQLCount));
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.EndAlign));
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 1));
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.BeginAlign));
                        AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumSQL);
                        // On the non-Oracle path, only SSPA has per-statement-type counts.
                        if (FSource == CollectSource.SSPA)
                        {
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumSelect);
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumInsert);
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumUpdate);
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumDelete);
                            AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.NumMerge);
                        }
                        // The count block is always closed here, whether or not the five
                        // statement-type rows were added.
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.EndAlign));
                    }

                }
                else // not from stat
                {
                    // Without statistics, the popup shows only the total and single-use SQL rows,
                    // and only for these two sources. For any other source it ends after the
                    // header and the two line breaks.
                    if (FSource == CollectSource.AWR || FSource == CollectSource.SSSQLProfiler) // only AWR and SQL Profiler support duplicate
                    {
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, rcSQLWorkload.Statistics));
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 1));
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.BeginAlign));
                        AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.TotalSQL);
                        AddPopupLabelsArgument(args, FSource, snap, CriteriaGraphData.SingleUseSQL);
                        args.Add(new PopupLabelsEntry(PopupLabelsEntryType.EndAlign));
                    }
                }
            }
            // Worked trace for an Oracle database, SQLArea, aFromStat true and the version flag
            // true. The list holds the header, two NewLines, BeginAlign, the Statistics label,
            // ScopeNewLine 1, then the Time, CPU, IO and Cost rows. Next come ScopeNewLine 0, the
            // SQLCount label, EndAlign, ScopeNewLine 1, BeginAlign, the NumSQL, NumSelect,
            // NumInsert, NumUpdate, NumDelete and NumMerge rows, and a final EndAlign.
            return args;
        }

        /// <summary>
        /// Adds one label row and then a line break. The value is added only when the snapshot has
        /// this statistic, so a missing value leaves the label standing alone.
        /// </summary>
        public static void AddPopupLabelsArgument(List<PopupLabelsEntry> args, CollectSource FSource, SnapshotStat snap, CriteriaGraphData goal)
        {
            // An empty second argument leaves only the label part of the separator format.
            args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, String.Format(rcSQLWorkload.ActualStatFieldNameSeparator, ActualStatFieldName(FSource, goal), "")));
            // snap is used without a null check, so a null snapshot throws at the next line.
            // ToPopupLabelsArgument calls this method only after its own null check.
            double ActualStatDeltaValue;
            // A null Stat and a missing key are handled the same way: the label stays without a
            // value, and the trailing line break is still added.
            if (snap.Stat != null && snap.Stat.TryGetValue(goal, out ActualStatDeltaValue))
            {
                // PA values use the default display format. SSPA and SSSoSSE use the
                // optional-decimals format only for measured quantities, and the default format
                // for counts. All other sources use the optional-decimals format.
                if (FSource == CollectSource.PA)
                {
                    // PA values are always shown with DisplayFormat.ToDisplay, whatever the
                    // statistic.
                    args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Value, DisplayFormat.ToDisplay(ActualStatDeltaValue)));
                }
                else if (FSource == CollectSource.SSPA || FSource == CollectSource.SSSoSSE)
                {
                    switch (goal)
                    {
                        case CriteriaGraphData.Cost:
                        case CriteriaGraphData.Physical_Io_Reads:
                        case CriteriaGraphData.Physical_Io_Writes:
                        case CriteriaGraphData.IO:
                        case CriteriaGraphData.CPU:
                        case CriteriaGraphData.Time:
                            // For SSPA and SSSoSSE, the measured quantities listed above go
                            // through ToDisplayFloatOptional, and everything else, including the
                            // counts and SSSoSSE's two Total statistics, falls to the default
                            // branch and ToDisplay.
                            args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Value, DisplayFormat.ToDisplayFloatOptional(ActualStatDeltaValue)));
                            break;

                        default:
                            {
                                args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Value, DisplayFormat.ToDisplay(ActualStatDeltaValue)));
                                break;
                            }
                    }

                }
                else
                {
                    args.Add(new PopupLabelsEntry(PopupLabelsEntryType.Value, DisplayFormat.ToDisplayFloatOptional(ActualStatDeltaValue)));
                }
            }
            // Added unconditionally, so each call adds either two entries (label and line break)
            // or three (label, value and line break).
            args.Add(new PopupLabelsEntry(PopupLabelsEntryType.NewLine));
        }

        /// <summary>
        /// Returns "" when the statistic is missing or Stat is null. Otherwise it returns a "label
        /// value" line ending in a newline. A null snap throws.
        /// </summary>
        public static string ToDisplayText(CollectSource FSource, SnapshotStat snap, CriteriaGraphData goal)
        {
            // A null snap throws at the Stat access. Unlike AddPopupLabelsArgument, every source's
            // value goes through ToDisplayFloatOptional, so PA values can look different here than
            // in the popup.
            double ActualStatDeltaValue;
            if (snap.Stat != null && snap.Stat.TryGetValue(goal, out ActualStatDeltaValue))
            {
                // The formatted value and a newline fill the second placeholder of the separator
                // format, so the result of several calls can be concatenated into multi-line text,
                // and missing statistics add nothing.
                return String.Format(rcSQLWorkload.ActualStatFieldNameSeparator,
                    ActualStatFieldName(FSource, goal), DisplayFormat.ToDisplayFloatOptional(ActualStatDeltaValue) + Environment.NewLine);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// These are the same strings that bool.ToString returns, so Boolean.Parse reads them back.
        /// </summary>
        public static string From(bool b)
        {
            // Fixed English text, independent of culture.
            return b ? "True" : "False"; 
        }

        public static string ToDisplayText_TempForReport(CollectSource aSource)
        {
            // Lists all eight sources and reads rcSQLWorkload_TempForReport, the report resources.
            // Any other value gives "".
            switch (aSource)
            {
                case CollectSource.AWR: return rcSQLWorkload_TempForReport.CollectSource_AWR;
                case CollectSource.PA: return rcSQLWorkload_TempForReport.CollectSource_PA;
                case CollectSource.SQLArea: return rcSQLWorkload_TempForReport.CollectSource_SQLArea;
                case CollectSource.Manual: return rcSQLWorkload_TempForReport.CollectSource_Manual;
                case CollectSource.SSPA: return rcSQLWorkload_TempForReport.CollectSource_SSPA;
                case CollectSource.SSPlanCache: return rcSQLWorkload_TempForReport.CollectSource_SSPlanCache;
                case CollectSource.SSSQLProfiler: return rcSQLWorkload_TempForReport.CollectSource_SSSQLProfiler;
                case CollectSource.SSSoSSE: return rcSQLWorkload_TempForReport.CollectSource_SSSoSSE;
                default: return "";

            }
        }

        /// <summary>
        /// An unknown source gives "".
        /// </summary>
        public static string ToDisplayText(CollectSource aSource)
        {
            // The UI counterpart of the report lookup above. Both switches list the same eight
            // sources, so a new source has to be added to each.
            switch (aSource)
            {
                case CollectSource.AWR: return rcSQLWorkload.CollectSource_AWR;
                case CollectSource.PA: return rcSQLWorkload.CollectSource_PA;
                case CollectSource.SQLArea: return rcSQLWorkload.CollectSource_SQLArea;
                case CollectSource.Manual: return rcSQLWorkload.CollectSource_Manual;
                case CollectSource.SSPA: return rcSQLWorkload.CollectSource_SSPA;
                case CollectSource.SSPlanCache: return rcSQLWorkload.CollectSource_SSPlanCache;
                case CollectSource.SSSQLProfiler: return rcSQLWorkload.CollectSource_SSSQLProfiler;
                case CollectSource.SSSoSSE: return rcSQLWorkload.CollectSource_SSSoSSE;
                default: return "";

            }
        }

        public static string ToDisplayTextPrefix(CollectSource aSource)
        {
            // The keys here do not follow the source names one for one. SQLArea maps to the SGA
            // key, Manual to the Scan key, and SSPlanCache and SSSQLProfiler to keys without the
            // SS prefix.
            switch (aSource)
            {
                case CollectSource.AWR: return rcSQLWorkload.AWR;
                case CollectSource.PA: return rcSQLWorkload.PA;
                case CollectSource.SQLArea: return rcSQLWorkload.SGA;
                case CollectSource.Manual: return rcSQLWorkload.Scan;
                case CollectSource.SSPA: return rcSQLWorkload.SSPA;
                case CollectSource.SSPlanCache: return rcSQLWorkload.PlanCache;
                case CollectSource.SSSQLProfiler: return rcSQLWorkload.SQLProfiler;
                case CollectSource.SSSoSSE: return rcSQLWorkload.Spotlight;
                default: return "";
            }
        }

        public static string ToDisplayTextShort(CollectSource aSource)
        {
            // Uses the short-form key for each of the same eight sources. Any other value gives
            // "".
            switch (aSource)
            {
                case CollectSource.AWR: return rcSQLWorkload.CollectSource_Short_AWR;
                case CollectSource.PA: return rcSQLWorkload.CollectSource_Short_PA;
                case CollectSource.SQLArea: return rcSQLWorkload.CollectSource_Short_SQLArea;
                case CollectSource.Manual: return rcSQLWorkload.CollectSource_Short_Manual;
                case CollectSource.SSPA: return rcSQLWorkload.CollectSource_Short_SSPA;
                case CollectSource.SSPlanCache: return rcSQLWorkload.CollectSource_Short_SSPlanCache;
                case CollectSource.SSSQLProfiler: return rcSQLWorkload.CollectSource_Short_SSSQLProfiler;
                case CollectSource.SSSoSSE: return rcSQLWorkload.CollectSource_Short_SSSoSSE;
                default: return "";

            }
        }

        /// <summary>
        /// NotIgnored and unknown values both give "".
        /// </summary>
        public static string ToDisplayText(SystemIgnore ignore)
        {
            // SysTableOnly uses the NoTableSuitableForIndexRecommendation key, not a key named
            // after the enum member.
            switch (ignore)
            {
                case SystemIgnore.Invalid: return rcSQLWorkload.Invalid;
                case SystemIgnore.NoCost: return rcSQLWorkload.NoCost;
                case SystemIgnore.SysTableOnly: return rcSQLWorkload.NoTableSuitableForIndexRecommendation;
                case SystemIgnore.NotIgnored: return "";
                default: return "";

            }
        }


        /// <summary>
        /// Exact, case-sensitive match on stored type names. Any other string is returned
        /// unchanged.
        /// </summary>
        public static string ToScanTypeDisplayText(string str)
        {
            // The match is exact, so "file" or "File " comes back unchanged. A null argument
            // matches none of the literals and is returned as null.
            if (str == "Clipboard")
                return rcSQLWorkload.Scan_SourceType_Clipboard;
            else if (str == "File")
                return rcSQLWorkload.Scan_SourceType_File;
            else if (str == "DBObject")
                return rcSQLWorkload.Scan_SourceType_DatabaseObject;
            else
                return str;
        }

        public static string TimeSpanToDayHourMinSec(TimeSpan ts)
        {
            // Only forwards the call, so the output is whatever TCommon.TimeSpanToString gives for
            // the value.
            return TimeSpanToShortDayHourMinSec(ts);
        }


        /// <summary>
        /// A null or Blank schedule gives "". Each mode, interval, end-date and month-set
        /// combination picks its own resource template, so the argument order must match each
        /// template's placeholders.
        /// </summary>
        public static string ToDisplayText(WindowsSchedule ws)
        {
            // Starts empty, so a Mode value that none of the branches below handle also returns
            // "".
            string scheduleText = string.Empty;

            // The null test runs first, so Blank is read only on a non-null schedule.
            if (ws == null || ws.Blank)
                scheduleText = "";
            else
            {
                // Day and month names follow the current thread culture. The dates and times come
                // from ToShortDateString and ToShortTimeString, which also use that culture.
                DateTimeFormatInfo dfi = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;

                // Every template gets the start time as argument 0 and the duration as argument 1.
                // The arguments after those two vary by branch and have to match the placeholders
                // of the template the branch picks.
                if (ws.Mode == WindowsScheduleMode.Daily)
                {
                    // An interval above 1 needs a template with an "every N" placeholder. An
                    // interval of 1 or less uses the plain daily wording.
                    if (ws.Every > 1)
                    {
                        // Daily4 takes five arguments: {2} interval, {3} start date, {4} end date.
                        // Daily2 takes the same first four arguments with no end date. For
                        // example, Every = 3 with no end date picks Daily2.
                        if (ws.EnableEndDate)
                            scheduleText = String.Format(rcSQLWorkload.Schedule_Daily4,
                            ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ws.Every.ToString(), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                        else
                            scheduleText = String.Format(rcSQLWorkload.Schedule_Daily2,
                            ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ws.Every.ToString(), ws.StartDate.ToShortDateString());
                    }
                    else
                    {
                        // An Every of 1, 0 or a negative value reaches here. Daily3 and Daily1
                        // have no interval placeholder, so the start date moves to {2} and the end
                        // date to {3}.
                        if (ws.EnableEndDate)
                            scheduleText = String.Format(rcSQLWorkload.Schedule_Daily3,
                            ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                        else
                            scheduleText = String.Format(rcSQLWorkload.Schedule_Daily1,
                            ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ws.StartDate.ToShortDateString());
                    }
                }
                else if (ws.Mode == WindowsScheduleMode.Weekly)
                {
                    // Builds the abbreviated day names in the order WeekDays stores them. In an
                    // en-US culture, WeekDays [1, 3] gives "Mon" and "Wed", and the list is joined
                    // with the MonthDaySeparator resource even though these are weekdays.
                    List<string> wd = new List<string>();
                    for (int i = 0; i <= ws.WeekDays.Count - 1; i++)
                    {
                        // Day numbers are reduced modulo 7 to index AbbreviatedDayNames, whose
                        // index 0 is Sunday. A value of 7 therefore shows the same name as 0: 7 %
                        // 7 = 0 gives Sunday. A negative day number would fail with an index
                        // error.
                        wd.Add(dfi.AbbreviatedDayNames[ws.WeekDays[i] % 7]);
                    }

                    // In the weekly templates the joined day list is {2} and, when the interval is
                    // shown, the interval is {3}. The dates follow in the next places.
                    if (ws.Every > 1)
                    {
                        if (ws.EnableEndDate)
                            scheduleText = String.Format(rcSQLWorkload.Schedule_Weekly4,
                            ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(wd, rcSQLWorkload.MonthDaySeparator), ws.Every.ToString(), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                        else
                            scheduleText = String.Format(rcSQLWorkload.Schedule_Weekly2,
                            ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(wd, rcSQLWorkload.MonthDaySeparator), ws.Every.ToString(), ws.StartDate.ToShortDateString());
                    }
                    else
                    {
                        // With an interval of 1 or less, Weekly3 and Weekly1 drop the interval, so
                        // the start date becomes {3} and the end date {4}.
                        if (ws.EnableEndDate)
                            scheduleText = String.Format(rcSQLWorkload.Schedule_Weekly3,
                            ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(wd, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                        else
                            scheduleText = String.Format(rcSQLWorkload.Schedule_Weekly1,
                            ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(wd, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                    }
                }
                else if (ws.Mode == WindowsScheduleMode.Monthly)
                {
                    // Monthly schedules use either specific month days, or a week-of-month plus a
                    // weekday.
                    if (ws.MonthDayInsteadOfMonthWeekDay)
                    {
                        // A list of all 31 month days is treated as "every day" and picks a
                        // template with no day list. Any other count lists the days one by one.
                        if (ws.MonthDays.Count == 31)
                        {
                            // The "every day" branch splits into four templates. With an end date,
                            // 7_1 covers all months and 8_1 a month list. Without one, 3_1 covers
                            // all months and 4_1 a month list.
                            if (ws.EnableEndDate)
                            {
                                // All 12 months selected means "every month" and picks a template
                                // with no month list. Fewer months are listed by abbreviated name
                                // in stored order.
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_7_1,
                                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                else
                                {
                                    // Month numbers are taken as 1 to 12 and shifted to a
                                    // zero-based index. AbbreviatedMonthNames has 13 entries, and
                                    // the last one is empty for 12-month calendars, so 13 gives an
                                    // empty name and 0 throws. In en-US, Months [1, 6] gives "Jan"
                                    // and "Jun".
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_8_1,
                                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                }
                            }
                            else
                            {
                                // The test is on the count only, so any 12-element month list,
                                // duplicates included, picks the all-months template.
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_3_1,
                                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ws.StartDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_4_1,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                                }
                            }
                        }
                        else
                        {
                            // Here the day numbers themselves are listed. MonthDays [1, 15]
                            // becomes "1" and "15", joined with MonthDaySeparator.
                            List<string> m = new List<string>();
                            // Month days are shown as numbers in stored order.
                            for (int i = 0; i <= ws.MonthDays.Count - 1; i++) m.Add(ws.MonthDays[i].ToString());

                            // The _2 templates take the day list as {2}. When there is also a
                            // month list, it follows as {3}, and the dates come after it.
                            if (ws.EnableEndDate)
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_7_2,
                                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                else
                                {
                                    List<string> m2 = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m2.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    // Template 8_2 takes the most arguments: start time, duration,
                                    // day list, month list, start date and end date, in that
                                    // order.
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_8_2,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), 
                                       ConcatElement(m, rcSQLWorkload.MonthDaySeparator),
                                       ConcatElement(m2, rcSQLWorkload.MonthDaySeparator),
                                       ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                }
                            }
                            else
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_3_2,
                                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                                else
                                {
                                    List<string> m2 = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m2.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    // Template 4_2 is 8_2 without the end date: start time,
                                    // duration, day list, month list, start date.
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_4_2,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ConcatElement(m, rcSQLWorkload.MonthDaySeparator),
                                       ConcatElement(m2, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                                }
                            }
                        }
                    }
                    else
                    {
                        // Each Week value picks its own template set. A Week value not handled
                        // here leaves the result empty.
                        if (ws.Week == Week.First)
                        {
                            // Week-of-month templates use 1 and 2 without an end date and 5 and 6
                            // with one, with the odd number for all months and the even number for
                            // a month list. The suffix selects the week: First is _1, Second _2,
                            // Fourth _3, Last _4, Third _5. The weekday name is {2} and any month
                            // list is {3}.
                            if (ws.EnableEndDate)
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_5_1,
                                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_6_1,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                }
                            }
                            else
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_1_1,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_2_1,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                                }
                            }
                        }
                        else if (ws.Week == Week.Second)
                        {
                            // Same argument layout as the First branch, using the templates with
                            // suffix _2. DayOfWeek goes through the same modulo 7 lookup as the
                            // weekly day list, so 0 and 7 both give Sunday.
                            if (ws.EnableEndDate)
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_5_2,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_6_2,
                                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                }
                            }
                            else
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_1_2,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_2_2,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                                }
                            }
                        }
                        else if (ws.Week == Week.Third)
                        {
                            // The Third week uses the _5 templates, not _3, so the suffix does not
                            // follow the order of the weeks.
                            if (ws.EnableEndDate)
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_5_5,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_6_5,
                                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                }
                            }
                            else
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_1_5,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_2_5,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                                }
                            }
                        }
                        else if (ws.Week == Week.Fourth)
                        {
                            // The Fourth week uses the _3 templates. Its arguments are laid out
                            // the same way as in the other week branches.
                            if (ws.EnableEndDate)
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_5_3,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_6_3,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                }
                            }
                            else
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_1_3,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_2_3,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                                }
                            }
                        }
                        else if (ws.Week == Week.Last)
                        {
                            // Last uses the _4 templates. After this branch, any other Week value
                            // leaves the text empty.
                            if (ws.EnableEndDate)
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_5_4,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_6_4,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString(), ws.EndDate.ToShortDateString());
                                }
                            }
                            else
                            {
                                if (ws.Months.Count == 12)
                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_1_4,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ws.StartDate.ToShortDateString());
                                else
                                {
                                    List<string> m = new List<string>();
                                    for (int i = 0; i <= ws.Months.Count - 1; i++)
                                        m.Add(dfi.AbbreviatedMonthNames[ws.Months[i] - 1]);

                                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_2_4,
                                       ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), dfi.AbbreviatedDayNames[ws.DayOfWeek % 7], ConcatElement(m, rcSQLWorkload.MonthDaySeparator), ws.StartDate.ToShortDateString());
                                }
                            }
                        }
                    }
                }
                else if (ws.Mode == WindowsScheduleMode.Once)
                {
                    // A one-off schedule shows only start time, duration and start date. Every and
                    // the end date are ignored.
                    scheduleText = String.Format(rcSQLWorkload.Schedule_Monthly_5,
                    ws.StartTime.ToShortTimeString(), DisplayFormat.ToDisplayHMS(ws.Duration), ws.StartDate.ToShortDateString());
                }
            }

            // The result is "" for a null or Blank schedule, for a mode not handled above, and for
            // a monthly week value not handled above. Otherwise it is the filled template for the
            // branch that was taken.
            return scheduleText;
        }

    }
}
