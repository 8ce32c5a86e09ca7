/*
 * Builds the column and statistics models for the SQL grids, picks how many top SQL statements to
 * suggest, and checks whether a set may be opened. CreateColumnForBaseSQL turns the key, info and
 * actual-stat dictionaries of one sample BaseSQL into unbound columns, tags each column with the
 * dictionary it came from, and uses a per-source hide list and percentage list to choose column
 * types. GetTopNBySystemAlgorithm walks a ranked workload with the index ranges from
 * GetRegionsAccordingToNumOfSQL and returns candidate cut-off indexes. The percentage helpers
 * compare a stat against the set's server-wide total for the same stat name.
 * CreateStatisticsDataList and CreateStatisticsColumnList build matching rows and columns for a
 * statistics grid and are meant to be used together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Common function in Find SQL
    /// </summary>
    public static class FindSQLCommon
    {
        #region Public constant Field
        /// <summary>
        /// Stored in each unbound column's Tag to record which BaseSQL dictionary the column's
        /// FieldName is a key of: SQLKeyList, SQLInfoList or SQLActaulStatList.
        /// </summary>
        public const string C_Source_Unbound_SQLKeyList = "SQLKeyList";
        public const string C_Source_Unbound_SQLInfoList = "SQLInfoList";
        public const string C_Source_Unbound_SQLActaulStatList = "SQLActaulStatList";
        /// <summary>
        /// Paired constants: a name without the _Field suffix is a column header, and the _Field
        /// one is the bound property. Several headers share the same text, such as "Object" for the
        /// SQL object, object reference and database object columns.
        /// </summary>
        public const string C_Col_SQLID = "SQL";
        public const string C_Col_SQLID_Field = "SQLNameObj";
        public const string C_Col_ObjectID = "Object";
        public const string C_Col_ObjectID_Field = "SQLNameObj";
        public const string C_Col_ObjectRefID = "Object";
        /// <summary>
        /// Both constants hold "Batch", so the batch column and the batch reference column get the
        /// same header text.
        /// </summary>
        public const string C_Col_BatchID = FindSQLCommon.C_Col_BatchRefID;
        public const string C_Col_BatchID_Field = "SQLNameObj";
        public const string C_Col_BatchRefID = "Batch";
        public const string C_Col_BatchRefID_Field = "RefBatchDisplayName";
        public const string C_Col_BatchText = "Batch Text";
        public const string C_Col_Text_Field = "SQLTextShort";
        public const string C_Col_DBObjID = "Object";
        public const string C_Col_DBObjID_Field = "DisplayName";
        public const string C_Col_DatebaseName = "DBName";
        public const string C_Col_DatabaseName_Field = "RefDBName";
        public const string C_Col_ObjType = "Object Type";
        public const string C_Col_ObjType_Field = "RefObjectType";
        public const string C_Col_Schema = "Schema Name";
        public const string C_Col_Schema_Filed = "Schema";
        public const string C_Col_Query_Text = "Query Text";
        public const string C_Col_DDL_Script = "DDL Script";
        public const string C_Col_ShortTextShort_Field = "SQLTextShort";
        public const string C_Col_Name_Field = "Name";
        public const string C_Col_DBType_Field = "DBType";
        /// <summary>
        /// Time-of-day pattern for stat durations in CreateStatisticsDataList. It has no day part,
        /// so a duration of 24 hours or more shows only what is left after whole days.
        /// </summary>
        public const string C_Stat_DateTimeFormat = "HH:mm:ss.fff";
        #endregion

        /// <summary>
        /// One shared, empty BaseSQL instance for the whole process, created once when the class is
        /// first used and exposed read-only through DummySQLForGenerateColumn.
        /// </summary>
        private static readonly BaseSQL FDummySQLForGenerateColumn = new BaseSQL();

        /// <summary>
        /// Fake SQL use for create column.
        /// Keeps the Find SQL create workload criteria from missing options.
        /// </summary>
        public static BaseSQL DummySQLForGenerateColumn
        {
            get { return FDummySQLForGenerateColumn; }
        }

        #region Percentage Column View Style
        /// <summary>
        /// Update Percentage Column view style according to current PercentageViewType.
        /// </summary>
        /// <param name="aSQLListViewModel">SQL list gird view model.</param>
        internal static void UpdatePercentageColumnViewStyle(SQLListViewModel aSQLListViewModel)
        {
            // A grid whose columns have not been built yet is left unchanged.
            if (aSQLListViewModel.SQLGridColumns != null)
            {
                foreach (ColumnDataModel aColumDM in aSQLListViewModel.SQLGridColumns)
                {
                    // Only percentage columns get a view style. Plain unbound columns and bound
                    // columns are skipped.
                    if (aColumDM is UnboundPercentageColumnDataModel)
                    {
                        UnboundPercentageColumnDataModel aPercentageColumDM = (UnboundPercentageColumnDataModel)aColumDM;
                        // This value is kept for any view type that the switch below does not
                        // list.
                        PercentageColumnViewStyle aViewStyle = PercentageColumnViewStyle.Percentage;
                        // The three Value-and-X view types share one style, and the three X-only
                        // types share another. Which total the percentage is taken against is not
                        // decided here.
                        switch (aSQLListViewModel.SelectedPercentageView.ViewType)
                        {
                            case PercentageViewType.Value:
                                aViewStyle = PercentageColumnViewStyle.Value;
                                break;
                            case PercentageViewType.ValueAndTotalPercentage:
                            case PercentageViewType.ValueAndMaxPercentage:
                            case PercentageViewType.ValueAndLogicPercentage:
                                aViewStyle = PercentageColumnViewStyle.ValueAndPercentage;
                                break;
                            case PercentageViewType.TotalPercentage:
                            case PercentageViewType.MaxPercentage:
                            case PercentageViewType.LogicPercentage:
                                aViewStyle = PercentageColumnViewStyle.Percentage;
                                break;
                        }
                        aPercentageColumDM.ViewStyle = aViewStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Update Percentage Column view style according to current PercentageViewType.
        /// </summary>
        /// <param name="aSQLListViewModel">SQL list gird view model.</param>
        /// <param name="aType">Percentage View Type.</param>
        internal static void UpdatePercentageColumnViewStyle(SQLListViewModel aSQLListViewModel,PercentageViewType aType)
        {
            // Uses the same mapping as the overload above, but takes the view type from the caller
            // instead of the grid's SelectedPercentageView. This lets a caller apply a type before
            // it becomes the selected one.
            if (aSQLListViewModel.SQLGridColumns != null)
            {
                foreach (ColumnDataModel aColumDM in aSQLListViewModel.SQLGridColumns)
                {
                    if (aColumDM is UnboundPercentageColumnDataModel)
                    {
                        UnboundPercentageColumnDataModel aPercentageColumDM = (UnboundPercentageColumnDataModel)aColumDM;
                        PercentageColumnViewStyle aViewStyle = PercentageColumnViewStyle.Percentage;
                        // For example, ValueAndMaxPercentage gives ValueAndPercentage, and
                        // MaxPercentage gives Percentage.
                        switch (aType)
                        {
                            case PercentageViewType.Value:
                                aViewStyle = PercentageColumnViewStyle.Value;
                                break;
                            case PercentageViewType.ValueAndTotalPercentage:
                            case PercentageViewType.ValueAndMaxPercentage:
                            case PercentageViewType.ValueAndLogicPercentage:
                                aViewStyle = PercentageColumnViewStyle.ValueAndPercentage;
                                break;
                            case PercentageViewType.TotalPercentage:
                            case PercentageViewType.MaxPercentage:
                            case PercentageViewType.LogicPercentage:
                                aViewStyle = PercentageColumnViewStyle.Percentage;
                                break;
                        }
                        aPercentageColumDM.ViewStyle = aViewStyle;
                    }
                }
            }
        }
        #endregion

        #region Check Set Status before showing Find SQL Main window.
        /// <summary>
        /// check wether allow to open set in Find SQL.
        /// Not allow user to open a failed, invalid or being collecting set in Find SQL.
        /// </summary>
        /// <param name="aSetDM"></param>
        /// <returns></returns>
        internal static bool CheckWetherAllowOpenSearch(SetDataModel aSetDM, System.ComponentModel.Composition.Hosting.CompositionContainer aContainer)
        {
            bool aResult = false;
            // A set is refused when its state is Failed, when it has no SQLCounters, or when the
            // ALL counter is 0 or less. A SetDataModel whose Set is null passes this test and is
            // allowed.
            if ((aSetDM.Set != null &&
                 aSetDM.Set.State == SetState.Failed)
                || (aSetDM.Set != null &&
                    (aSetDM.Set.SQLCounters == null
                     || aSetDM.Set.SQLCounters.ALL <= 0)))
            {
                // Both services are resolved from the MEF container only on the refusal path, so
                // the warning is shown against the shell window before false is returned.
                Applications.Common.Services.IShellService aShellService = aContainer.GetExportedValue<Applications.Common.Services.IShellService>();
                ZenmeMex.Common.Applications.Interfaces.IShowMessageService aMessageService = aContainer.GetExportedValue<ZenmeMex.Common.Applications.Interfaces.IShowMessageService>();
                aMessageService.ShowWarning(aShellService.ShellView, rcString.Failed_ToOpenSet_Head, rcString.Failed_ToOpenSet_Content);
                aResult = false;
            }
            else
            {
                // Reached when Set is null, or when it has not failed and has at least one counted
                // SQL.
                aResult = true;
            }
            return aResult;
        }
        #endregion

        #region Get TOP N SQL by System Algorithm.
        /// <summary>
        /// Implement the algorithm that system decide the N value
        /// </summary>
        /// <param name="WorkloadSQLList"></param>
        /// <returns></returns>
        public static List<int> GetTopNBySystemAlgorithm(IEnumerable<BaseSQL> WorkloadSQLList)
        {
            List<int> selectindex = new List<int>();
            // The workload is expected to be ordered by DisplayStatValue. The algorithm looks for
            // bends in the curve of running averages along that order.
            int numOfSQL = WorkloadSQLList.Count();

            // Regions are sized from two fewer than the count, because the second-difference list
            // built below has two fewer entries than the averaged curve.
            List<Region> regions = GetRegionsAccordingToNumOfSQL(numOfSQL - 2);

            // With the default thresholds, 12 or fewer statements give count − 2 ≤ 10, so there
            // are no regions and the result is empty.
            if (regions.Count == 0)
            {
                return selectindex;
            }

            // Only twice the last region's end is analysed. For example, 3000 statements ask for
            // regions over 2998, which are capped at index 1400 with the defaults, so only the
            // first 2800 statements are used.
            if (regions[regions.Count - 1].EndIndex * 2 < numOfSQL)
            {
                numOfSQL = regions[regions.Count - 1].EndIndex * 2;
            }

            int i;

            // AList[i] is the running mean of the first i+1 values. For values 10, 6 and 2, the
            // list is 10, 8 and 6.
            List<double> AList = new List<double>(numOfSQL);
            for (i = 0; i < numOfSQL; i++)
            {
                AList.Add(0);
                var objTemp = WorkloadSQLList.ElementAt(i);
                if (i > 0)
                {
                    // Multiplying the previous mean by i gives back the running sum of the first i
                    // values before the new value is added.
                    AList[i] = AList[i - 1] * i + objTemp.DisplayStatValue;
                }
                else
                {
                    AList[i] = objTemp.DisplayStatValue;
                }

                // Dividing the sum by i+1 turns it back into a mean. The conversion to double
                // keeps the division from being an integer division.
                AList[i] = AList[i] / ((i + 1) * 1.0);
            }
            // k is the mean drop per item across the whole curve. It scales each step below so
            // that an average step maps to atan(1). If the first and last means are equal, k is 0,
            // and the divisions give infinities or NaN under double arithmetic.
            double k = (AList[0] - AList[numOfSQL - 1]) / (numOfSQL * (1.0));

            List<double> atanList = new List<double>(numOfSQL - 1);
            for (i = 0; i < numOfSQL - 1; i++)
            {
                // Each entry is the angle of the scaled drop between neighbouring means, so
                // atanList has numOfSQL − 1 entries.
                atanList.Add(Math.Atan((AList[i] - AList[i + 1]) / k));
            }

            List<double> atanList2 = new List<double>(numOfSQL - 2);
            for (i = 0; i < numOfSQL - 2; i++)
            {
                // The change between neighbouring angles is passed through atan again. This keeps
                // the entries in (−π/2, π/2), and the list has numOfSQL − 2 entries.
                atanList2.Add(Math.Atan((atanList[i] - atanList[i + 1])));
            }
            // Set once the first extremum in the whole scan has been found. That extremum is
            // always selected, whatever its size.
            bool flagFirstRegion = false;
            for (i = 2; i < atanList2.Count; i++)
            {
                // True when atanList2[i−1] is a strict local maximum or a strict local minimum
                // compared with both of its neighbours.
                if ((atanList2[i - 1] > atanList2[i]) && (atanList2[i - 1] > atanList2[i - 2])
                    ||
                    (atanList2[i - 1] < atanList2[i - 2]) && (atanList2[i - 1] < atanList2[i]))
                {
                    int j;
                    for (j = 0; j < regions.Count; j++)
                    {
                        // Regions are 1-based and matched against i+1. The first region that
                        // contains that position takes the extremum, and the loop stops there.
                        if (regions[j].StartIndex <= i + 1 && regions[j].EndIndex >= i + 1)
                        {
                            // The first extremum is added straight to the result and sets the
                            // region's magnitude. It does not set Answer, so a later, larger
                            // extremum in the same region can add a second index for that region.
                            if (!flagFirstRegion)
                            {
                                selectindex.Add(i);
                                regions[j].IsFirstRegion = true;
                                flagFirstRegion = true;
                                regions[j].Maganitude = Math.Max(Math.Abs(atanList2[i - 1] - atanList2[i]),
                                                                 Math.Abs(atanList2[i - 1] - atanList2[i - 2]));
                                break;
                            }

                            // Each later extremum in a region replaces the region's Answer only if
                            // its height, the larger gap to either neighbour, is greater than the
                            // stored Maganitude.
                            if (regions[j].Maganitude >=
                                Math.Max(Math.Abs(atanList2[i - 1] - atanList2[i]),
                                         Math.Abs(atanList2[i - 1] - atanList2[i - 2])))
                            {
                                break;
                            }
                            // The region keeps the new height and index i, so each region ends
                            // with the index of its tallest extremum after the first one.
                            regions[j].Maganitude = Math.Max(Math.Abs(atanList2[i - 1] - atanList2[i]),
                                                             Math.Abs(atanList2[i - 1] - atanList2[i - 2]));
                            regions[j].Answer = i;
                            break;
                        }
                    }
                }
            }

            // Regions are listed in index order, so the result holds the first pick and then one
            // index per region whose Answer is not −1.
            foreach (Region currRegion in regions)
            {
                if (currRegion.Answer != -1)
                {
                    selectindex.Add(currRegion.Answer);
                }
            }
            return selectindex;
        }

        /// <summary>
        /// Implement the algorithm that system decide the N value
        /// </summary>
        /// <param name="aNumOfSQL"></param>
        /// <returns></returns>
        public static List<Region> GetRegionsAccordingToNumOfSQL(int aNumOfSQL)
        {
            #region Get Regoin Value from Registry
            // Seven thresholds: the smallest workload size that gets regions, and the widths of up
            // to six regions.
            int defaultRegion1Min;
            int defaultRegion1Max;
            int defaultRegion2Max;
            int defaultRegion3Max;
            int defaultRegion4Max;
            int defaultRegion5Max;
            int defaultRegion6Max;
            string valuetext;
            string Preferences = @"\Preferences\Find SQL";
            // All seven values are read from a per-user registry key made from product constants.
            // If the key is missing, any value is missing, or any value does not parse, an
            // exception is thrown and the catch falls back to the fixed set of defaults.
            try
            {
                // OpenSubKey returns null for a missing key, so the first GetValue then throws,
                // and the catch supplies the defaults.
                Microsoft.Win32.RegistryKey Key_timeout = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Quest Software\" + TBaseCommon.SQLOPTIMIZER + "\\" +
                    TBaseCommon.GetTinyProductVersion() + Preferences);
                valuetext = (string)Key_timeout.GetValue("R1Min");
                defaultRegion1Min = int.Parse(valuetext);  
                valuetext = (string)Key_timeout.GetValue("R1Max");
                defaultRegion1Max = int.Parse(valuetext);
                valuetext = (string)Key_timeout.GetValue("R2Max");
                defaultRegion2Max = int.Parse(valuetext);
                valuetext = (string)Key_timeout.GetValue("R3Max");
                defaultRegion3Max = int.Parse(valuetext);
                valuetext = (string)Key_timeout.GetValue("R4Max");
                defaultRegion4Max = int.Parse(valuetext);
                valuetext = (string)Key_timeout.GetValue("R5Max");
                defaultRegion5Max = int.Parse(valuetext);
                valuetext = (string)Key_timeout.GetValue("R6Max");
                defaultRegion6Max = int.Parse(valuetext);
            }
            catch
            {
                // These defaults are used together. Values already parsed from the registry are
                // overwritten as well.
                defaultRegion1Min = 10;
                defaultRegion1Max = 50;
                defaultRegion2Max = 100;
                defaultRegion3Max = 150;
                defaultRegion4Max = 200;
                defaultRegion5Max = 400;
                defaultRegion6Max = 500;
            }
            #endregion

            List<Region> result = new List<Region>();
            // Sizes up to the minimum get no regions, and the caller then returns an empty
            // selection.
            if (aNumOfSQL <= defaultRegion1Min)
            {
                return result;
            }

            // Up to twice the minimum, with defaults sizes 11–20, there is a single region that
            // covers everything.
            if (aNumOfSQL <= 2 * defaultRegion1Min)
            {
                result.Add(new Region(1, aNumOfSQL));
            }
            else if (aNumOfSQL <= 3 * defaultRegion1Min)
            {
                // Two halves. For example, 25 gives regions 1–12 and 13–25.
                result.Add(new Region(1, aNumOfSQL / 2));
                result.Add(new Region(aNumOfSQL / 2 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= 4 * defaultRegion1Min)
            {
                // Three thirds. For example, 35 gives regions 1–11, 12–23 and 24–35.
                result.Add(new Region(1, aNumOfSQL / 3));
                result.Add(new Region(aNumOfSQL / 3 + 1, 2 * aNumOfSQL / 3));
                result.Add(new Region(2 * aNumOfSQL / 3 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= 4 * defaultRegion1Max)
            {
                // Four quarters, up to four times the first region's width. For example, 100 gives
                // 1–25, 26–50, 51–75 and 76–100.
                result.Add(new Region(1, aNumOfSQL / 4));
                result.Add(new Region(aNumOfSQL / 4 + 1, 2 * aNumOfSQL / 4));
                result.Add(new Region(2 * aNumOfSQL / 4 + 1, 3 * aNumOfSQL / 4));
                result.Add(new Region(3 * aNumOfSQL / 4 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= defaultRegion1Max + 3 * defaultRegion2Max)
            {
                // From here on, the first region is a fixed width of 50 by default. The rest is
                // split in three, so 200 < n ≤ 350 gives, for example, n = 260: 1–50, 51–120,
                // 121–190 and 191–260.
                result.Add(new Region(1, defaultRegion1Max));
                result.Add(new Region(defaultRegion1Max + 1, (aNumOfSQL - defaultRegion1Max) / 3 + defaultRegion1Max));
                result.Add(new Region((aNumOfSQL - defaultRegion1Max) / 3 + defaultRegion1Max + 1,
                                      2 * (aNumOfSQL - defaultRegion1Max) / 3 + defaultRegion1Max));
                result.Add(new Region(2 * (aNumOfSQL - defaultRegion1Max) / 3 + defaultRegion1Max + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= defaultRegion1Max + defaultRegion2Max + 2 * defaultRegion3Max)
            {
                // The first two regions are fixed, and the remainder is split into two halves.
                result.Add(new Region(1, defaultRegion1Max));
                result.Add(new Region(defaultRegion1Max + 1, defaultRegion1Max + defaultRegion2Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + 1,
                                      (aNumOfSQL - defaultRegion1Max - defaultRegion2Max) / 2 + defaultRegion1Max +
                                      defaultRegion2Max));
                result.Add(new Region((aNumOfSQL - defaultRegion1Max - defaultRegion2Max) / 2 + defaultRegion1Max +
                                      defaultRegion2Max + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + 2 * defaultRegion4Max)
            {
                // Three fixed regions, and the remainder is split in two. With defaults this
                // covers sizes up to 700.
                result.Add(new Region(1, defaultRegion1Max));
                result.Add(new Region(defaultRegion1Max + 1, defaultRegion1Max + defaultRegion2Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + 1,
                                      (aNumOfSQL - defaultRegion1Max - defaultRegion2Max - defaultRegion3Max) / 2 +
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max));
                result.Add(new Region((aNumOfSQL - defaultRegion1Max - defaultRegion2Max - defaultRegion3Max) / 2 +
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max +
                                  defaultRegion5Max)
            {
                // Four fixed regions, and the fifth region takes the remainder whole. With
                // defaults this covers sizes up to 900.
                result.Add(new Region(1, defaultRegion1Max));
                result.Add(new Region(defaultRegion1Max + 1, defaultRegion1Max + defaultRegion2Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max + 1,
                                      aNumOfSQL));
            }
            else if (aNumOfSQL <= defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max +
                                  2 * defaultRegion5Max)
            {
                // Four fixed regions, and the remainder is split in two. With defaults this covers
                // sizes up to 1300.
                result.Add(new Region(1, defaultRegion1Max));
                result.Add(new Region(defaultRegion1Max + 1, defaultRegion1Max + defaultRegion2Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max + 1,
                                      (aNumOfSQL - defaultRegion1Max - defaultRegion2Max - defaultRegion3Max -
                                       defaultRegion4Max) / 2 + defaultRegion1Max + defaultRegion2Max +
                                      defaultRegion3Max + defaultRegion4Max));
                result.Add(new Region((aNumOfSQL - defaultRegion1Max - defaultRegion2Max - defaultRegion3Max -
                                       defaultRegion4Max) / 2 + defaultRegion1Max + defaultRegion2Max +
                                      defaultRegion3Max + defaultRegion4Max + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max +
                                  defaultRegion5Max + defaultRegion6Max)
            {
                // Five fixed regions, and the sixth takes the remainder. With defaults this covers
                // sizes up to 1400.
                result.Add(new Region(1, defaultRegion1Max));
                result.Add(new Region(defaultRegion1Max + 1, defaultRegion1Max + defaultRegion2Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max +
                                      defaultRegion5Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max +
                                      defaultRegion5Max + 1, aNumOfSQL));
            }
            else
            {
                // Beyond the sum of all six widths, the regions stop at that sum (1400 by
                // default). The caller then trims its workload to twice that end.
                result.Add(new Region(1, defaultRegion1Max));
                result.Add(new Region(defaultRegion1Max + 1, defaultRegion1Max + defaultRegion2Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max +
                                      defaultRegion5Max));
                result.Add(new Region(defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max +
                                      defaultRegion5Max + 1,
                                      defaultRegion1Max + defaultRegion2Max + defaultRegion3Max + defaultRegion4Max +
                                      defaultRegion5Max + defaultRegion6Max));
            }

            // Each region's end is one less than the next region's start, so the regions are
            // contiguous and 1-based.
            return result;
        }
        #endregion

        #region Calculate SQL Stat Percentage.
        /// <summary>
        /// Calculate the stat's percentage.
        /// </summary>
        /// <param name="stat"></param>
        public static void CalculatePercentageInServer(StatInfo stat, Set aSet)
        {
            // The stat is measured against the set's server-wide total for the same stat name. The
            // lookup needs that name in ServerStatsDictionary. Results are raised to at least 0.01
            // when positive, so 0.004 becomes 0.01 and 0 stays 0.
            stat.Percentage = MathUtils.GetPercent(stat.Value,
    aSet.ServerStatsDictionary[stat.StatName].Value, true);
            //Do not allow a percentage above 0 but under 0.01%.
            if (stat.Percentage > 0 && stat.Percentage < 0.01)
            {
                stat.Percentage = 0.01;
            }
        }

        /// <summary>
        /// Calculate the stat's percentage.
        /// </summary>
        /// <param name="stat"></param>
        public static void CalculatePercentageInObj(StatInfo stat, BatchSQL objSQL)
        {
            // The same rule as above, but the total comes from the enclosing batch or object's own
            // stat of the same name. This gives the statement's share within its parent, not
            // within the server.
            stat.Percentage = MathUtils.GetPercent(stat.Value,
                                                             objSQL.SQLActaulStatList[stat.StatName].Value, true);
            //Do not allow a percentage above 0 but under 0.01%.
            if (stat.Percentage > 0 && stat.Percentage < 0.01)
            {
                stat.Percentage = 0.01;
            }
        }
        #endregion

        #region Convert String to BreadcrumbItemType.
        /// <summary>
        /// Convert String to BreadcrumbItemType.
        /// </summary> 
        /// <param name="aBreadcrumbItemType">BreadcrumbItemType string.</param>
        /// <returns></returns>
        public static BreadcrumbItemType StringToBreadcrumbItemType(string aBreadcrumbItemType)
        {
            // TryParse writes the enum's zero value into the out variable when it fails, so for a
            // null or unmatched string the caller gets that value. The match is case-sensitive.
            BreadcrumbItemType aBreadcrumbItemTypeEnum = BreadcrumbItemType.None;
            Enum.TryParse(aBreadcrumbItemType, out aBreadcrumbItemTypeEnum);
            return aBreadcrumbItemTypeEnum;
        }
        #endregion

        #region Check wether search belong to current server
        /// <summary>
        /// Check wether search belong to current server.
        /// </summary>
        /// <param name="aGroup">Current selected Group.</param>
        /// <returns></returns>
        public static bool IsSearchBelongToServer(Group aGroup, Set aSet) 
        {
            bool result = false;
            // The result depends on the == operator of the connection profile type. The body is
            // equivalent to returning the comparison directly.
            if (aGroup.ConnecitonProfile == aSet.SourceConnectioonProfile)
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region Unbound Column
        /// <summary>
        /// Get Column Format by Column Name and SourceType.
        /// </summary>
        /// <param name="aColumnName"></param>
        /// <param name="aSourceType"></param>
        /// <returns></returns>
        private static ColumnSettingsFormat GetColumnFormat(string aColumnName ,SourceType aSourceType)
        {
            // Display formats apply only to plan cache and profiler sources. Any other source gets
            // no format.
            switch (aSourceType)
            {
                case SourceType.PlanCache:
                    return GetPlanCacheColumnFormat(aColumnName);
                case SourceType.SQLProfiler:
                    return GetProfilerColumnFormat(aColumnName);
                default:
                    return ColumnSettingsFormat.None;
            }      
        }

        /// <summary>
        /// For previous search workload saved in local. because unbound type's format changed cause exception. 
        /// so we need hard code to set date time format for special columns.
        /// </summary>
        /// <returns>Column Settings Format</returns>
        private static ColumnSettingsFormat GetPlanCacheColumnFormat(string aColumnName)
        {
            // The worker, CLR and elapsed time columns of plan cache data are stored in
            // microseconds. Every other plan cache column is shown without a format.
            switch (aColumnName)
            {
                case "total_worker_time":
                case "avg_worker_time":
                case "last_worker_time":
                case "min_worker_time":
                case "max_worker_time":
                case "total_clr_time":
                case "avg_clr_time":
                case "last_clr_time":
                case "min_clr_time":
                case "max_clr_time":
                case "total_elapsed_time":
                case "avg_elapsed_time":
                case "last_elapsed_time":
                case "min_elapsed_time":
                case "max_elapsed_time":
                    return ColumnSettingsFormat.DateTimeFromMircrosecond;
                default:
                    return ColumnSettingsFormat.None;
            }
        }

        /// <summary>
        /// Get Profiler Column Format.
        /// </summary>
        /// <param name="aColumnName">Column Name.</param>
        /// <returns>Column Settings Format.</returns>
        private static ColumnSettingsFormat GetProfilerColumnFormat(string aColumnName)
        {
            // For profiler data, duration values are in microseconds and CPU values are in
            // milliseconds, which matches how the statistics grid converts them.
            switch (aColumnName)
            {
                case "Duration":
                case "Avg Duration":
                    return ColumnSettingsFormat.DateTimeFromMircrosecond;
                case "CPU":
                case "Avg CPU":
                    return ColumnSettingsFormat.DateTimeFromMillisecond;
                default:
                    return ColumnSettingsFormat.None;
            }
        }       

        /// <summary>
        /// Sets up the three inputs that CreateColumnForBaseSQL needs for plan cache data: the keys
        /// to hide, the stat keys shown as percentage columns, and the column definition source.
        /// </summary>
        private static void CreateColumnForPlanCache(SQLDetailType aSQLType
            , out List<string> aAvoidList, out List<string> aPercetageList, out BaseSQLWorkLoadColumnInfo aColumnInfo)
        {
            aColumnInfo = PlanCacheSQLWorkLoadColumnInfo.DefaultInstance;
            // Handles, hashes, offsets, full text and plan columns are kept out of the grid.
            aAvoidList = new string[]{
                "dbid","objectid","full_text","sql_handle","plan_handle",
                "plan_generation_num","query_hash","query_plan",
                "query_plan_hash","statement_start_offset","statement_end_offset",
                "objname"}.ToList();
            // The percentage list is the stat utility's total and average goal names, plus four
            // extra write and CLR columns.
            aPercetageList = new List<string>();
            aPercetageList.AddRange(FindSQLPlanCacheStatUtil.Instance.TotalGoalNameList);
            aPercetageList.AddRange(FindSQLPlanCacheStatUtil.Instance.AvgGoalNameList);
            aPercetageList.Add("total_logical_writes");
            aPercetageList.Add("total_clr_time");
            aPercetageList.Add("avg_logical_writes");
            aPercetageList.Add("avg_clr_time");
            // Batch and object rows also hide StatementType. Statement-level types keep it. Any
            // other detail type throws before any column is built.
            switch (aSQLType)
            {
                case SQLDetailType.Batch:
                    aAvoidList.Add("StatementType");
                    break;
                case SQLDetailType.Object:
                    aAvoidList.Add("StatementType");
                    break;
                case SQLDetailType.SQL:
                case SQLDetailType.SQLInBatch:
                case SQLDetailType.SQLInObject:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The profiler counterpart of the plan cache setup above, with its own column info, hide
        /// list and stat utility lists.
        /// </summary>
        private static void CreateColumnForSQLProfiler(SQLDetailType aSQLType
            , out List<string> aAvoidList, out List<string> aPercetageList, out BaseSQLWorkLoadColumnInfo aColumnInfo)
        {
            aColumnInfo = SQLProfilerSQLWorkLoadColumnInfo.DefaultInstance;
            // Session, identity, object and event bookkeeping columns are kept out of the grid.
            aAvoidList = new string[]{
                "DatabaseID","SourceDatabaseID","Offset",
                "TextData","SPID","EventClass","IsSystem",
                "ObjectID","ObjectType","ParentHashID","EventSequence",
                "NTDomainName","NTUserName","SessionLoginName","SourceFile",
                "ObjectName"}.ToList();
            aPercetageList = new List<string>();
            aPercetageList.AddRange(FindSQLSQLProfilerStatUtil.Instance.TotalGoalNameList);
            aPercetageList.AddRange(FindSQLSQLProfilerStatUtil.Instance.AvgGoalNameList);
            // Batch and object rows also hide LineNumber and StatementType. Statement-level types
            // keep both. Any other detail type throws.
            switch (aSQLType)
            {
                case SQLDetailType.Batch:
                    aAvoidList.Add("LineNumber");
                    aAvoidList.Add("StatementType");
                    break;
                case SQLDetailType.Object:
                    aAvoidList.Add("LineNumber");
                    aAvoidList.Add("StatementType");
                    break;
                case SQLDetailType.SQL:
                case SQLDetailType.SQLInBatch:
                case SQLDetailType.SQLInObject:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Create SQL column
        /// </summary>
        /// <param name="aSQL"></param>
        /// <param name="aSQLType"></param>
        /// <param name="aSourceType"></param>
        /// <returns></returns>
        public static ObservableCollection<ColumnDataModel> CreateColumnForBaseSQL(BaseSQL aSQL
            , SQLDetailType aSQLType, SourceType aSourceType)
        {
            // A null sample SQL gives an empty collection and not null.
            ObservableCollection<ColumnDataModel> aColumnList = new ObservableCollection<ColumnDataModel>();
            if (aSQL != null)
            {
                List<string> aAvoidList;
                List<string> aPercetageList;
                BaseSQLWorkLoadColumnInfo aColumnInfo;

                // An unsupported source type throws NotSupportedException before any column is
                // added.
                switch (aSourceType)
                {
                    case SourceType.PlanCache:
                        CreateColumnForPlanCache(aSQLType, out aAvoidList, out aPercetageList, out aColumnInfo);
                        break;
                    case SourceType.SQLProfiler:
                        CreateColumnForSQLProfiler(aSQLType, out aAvoidList, out aPercetageList, out aColumnInfo);
                        break;
                    default:
                        throw new NotSupportedException();
                }

                //key list
                if (aSQL.SQLKeyList.HasElement())
                {
                    // Columns appear in three blocks, key list, then info list, then stats, each
                    // in the order its dictionary lists its keys. FieldName is the dictionary key,
                    // and the Tag tells the grid which dictionary to read it from.
                    foreach (string aKey in aSQL.SQLKeyList.Keys)
                    {
                        if (!aAvoidList.Contains(aKey))
                        {
                            // The header and data type come from the source's column definition
                            // for this key.
                            SQLWorkLoadColumnDefinition aColumnDef = aColumnInfo.GetColumnDef(aKey);
                            aColumnList.Add(new UnboundColumnDataModel()
                                                {
                                                    Header = aColumnDef.DisplayName,
                                                    FieldName = aKey,
                                                    UnboundType = aColumnDef.DataType,
                                                    Tag = C_Source_Unbound_SQLKeyList
                                                });
                        }
                    }
                }

                //SQL info list
                if (aSQL.SQLInfoList.HasElement())
                {
                    // Info columns are built like key columns, with the definition's data type and
                    // no display format.
                    foreach (string aKey in aSQL.SQLInfoList.Keys)
                    {
                        if (!aAvoidList.Contains(aKey))
                        {
                            SQLWorkLoadColumnDefinition aColumnDef = aColumnInfo.GetColumnDef(aKey);
                            aColumnList.Add(new UnboundColumnDataModel()
                                                {
                                                    Header = aColumnDef.DisplayName,
                                                    FieldName = aKey,
                                                    UnboundType = aColumnDef.DataType,
                                                    Tag = C_Source_Unbound_SQLInfoList
                                                });
                        }
                    }
                }

                //SQLActaulStatList
                if (aSQL.SQLActaulStatList.HasElement())
                {
                    // Every stat column is typed as double whatever its definition says, and it
                    // carries the time format from GetColumnFormat.
                    foreach (string aKey in aSQL.SQLActaulStatList.Keys)
                    {
                        if (!aAvoidList.Contains(aKey))
                        {
                            SQLWorkLoadColumnDefinition aColumnDef = aColumnInfo.GetColumnDef(aKey);
                            ColumnSettingsFormat aColumnFormat = GetColumnFormat(aKey, aSourceType);
                            // Keys in the percentage list become percentage columns, so
                            // UpdatePercentageColumnViewStyle can later switch them between value
                            // and percentage display. Other stats stay plain unbound columns.
                            if (aPercetageList.Contains(aKey))
                            {
                                aColumnList.Add(new UnboundPercentageColumnDataModel()
                                                    {
                                                        Header = aColumnDef.DisplayName,
                                                        FieldName = aKey,
                                                        UnboundType = typeof (double),
                                                        Tag = C_Source_Unbound_SQLActaulStatList,
                                                        Format = aColumnFormat
                                                    });
                            }
                            else
                            {
                                aColumnList.Add(new UnboundColumnDataModel()
                                                    {
                                                        Header = aColumnDef.DisplayName,
                                                        FieldName = aKey,
                                                        UnboundType = typeof (double),
                                                        Tag = C_Source_Unbound_SQLActaulStatList,
                                                        Format = aColumnFormat
                                                    });
                            }
                        }
                    }
                }
            }

            return aColumnList;
        }
        #endregion

        #region Create Statistics
        /// <summary>
        /// Builds one row per statistics group for the given SQL. Each row has one cell per
        /// second-group name, and each cell holds the value, a time display string where one
        /// applies, and the share of the set's server total. The result is meant to be bound to the
        /// columns from CreateStatisticsColumnList.
        /// </summary>
        public static void CreateStatisticsDataList(BaseSQL aSQL, IFindSQLBaseStatUtil aStatUtil
            , SourceType aSourceType, out ObservableCollection<DummySQL> aDataList, Set CurrentSet)
        {
            // Callers get null, not an empty collection, when the SQL has no actual stats.
            aDataList = null;
            if (aSQL.SQLActaulStatList.HasElement())
            {
                aDataList = new ObservableCollection<DummySQL>();
                foreach (string aStatName in aStatUtil.StatisticsGourpNameList)
                {
                    var aColList = aStatUtil.ColumnInfo.GetColumnDefList(aStatName);
                    // A group becomes a row only if it has column definitions and the SQL has a
                    // stat for the first of them. A group whose first column is absent is skipped
                    // even if its later columns are present.
                    if (aColList.HasElement() && aSQL.SQLActaulStatList.ContainsKey(aColList[0].Name))
                    {
                        var aDSQL = new DummySQL();
                        aDSQL.SQLActaulStatList = new Dictionary<string, StatInfo>();
                        // The row's ID is the group name, which fills the "Statistics" column
                        // bound to "ID".
                        aDSQL.ID = aStatName;
                        foreach (var aCol in aColList)
                        {
                            // Only columns whose second-group name is one of the grid's columns
                            // are added, so every cell key matches a column FieldName.
                            if (aSQL.SQLActaulStatList.ContainsKey(aCol.Name) 
                                && aStatUtil.StatisticsSecondGourpNameList.Contains(aCol.SecondGroupName))
                            {
                                StatInfo aStatInfo = new StatInfo();
                                aStatInfo.Value = aSQL.SQLActaulStatList[aCol.Name].Value;
                                // Only the two time formats set DisplayValue. Other stats leave it
                                // as StatInfo's default.
                                var aColFormat = GetColumnFormat(aCol.Name, aSourceType);
                                switch (aColFormat)
                                {
                                    case ColumnSettingsFormat.DateTimeFromMillisecond:
                                        // Milliseconds are turned into clock text. For example,
                                        // 61250 shows as 00:01:01.250.
                                        aStatInfo.DisplayValue = new DateTime(TimeSpan.FromMilliseconds(aStatInfo.Value).Ticks).ToString(C_Stat_DateTimeFormat);
                                        break;
                                    case ColumnSettingsFormat.DateTimeFromMircrosecond:
                                        // Microseconds are divided by 1000 first. For example,
                                        // 1500000 becomes 1500 ms and shows as 00:00:01.500.
                                        aStatInfo.DisplayValue = new DateTime(TimeSpan.FromMilliseconds(aStatInfo.Value / 1000.0).Ticks).ToString(C_Stat_DateTimeFormat);
                                        break;
                                }
                                // The cell is keyed and named by its second-group name, not by the
                                // stat column name.
                                aStatInfo.StatName = aCol.SecondGroupName;
                                // The percentage uses the set's server total for the full stat
                                // column name. It follows the same 0.01 floor as
                                // CalculatePercentageInServer.
                                double aPerc = MathUtils.GetPercent(aStatInfo.Value,
                                                            CurrentSet.ServerStatsDictionary[aCol.Name].Value,
                                                            true);

                                //Do not allow a percentage above 0 but under 0.01%.
                                if (aPerc > 0 && aPerc < 0.01)
                                {
                                    aPerc = 0.01;
                                }

                                aStatInfo.Percentage = aPerc;
                                // Dictionary.Add throws if two columns in one group share a
                                // second-group name.
                                aDSQL.SQLActaulStatList.Add(aCol.SecondGroupName, aStatInfo);
                            }
                        }
                        // A row is added even when none of its columns passed the filter. Such a
                        // row has only its ID.
                        aDataList.Add(aDSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the columns for the rows from CreateStatisticsDataList: a leading group-name
        /// column, then one percentage column per second-group name. Like the rows, it returns null
        /// when the SQL has no actual stats.
        /// </summary>
        public static void CreateStatisticsColumnList(BaseSQL aSQL, IFindSQLBaseStatUtil aStatUtil
            , out ObservableCollection<ColumnDataModel> aColumList)
        {
            aColumList = null;
            if (aSQL.SQLActaulStatList.HasElement())
            {
                aColumList = new ObservableCollection<ColumnDataModel>();
                // A plain bound column on "ID", filled from each DummySQL row's group name.
                aColumList.Add(new ColumnDataModel()
                {
                    Header = "Statistics",
                    FieldName = "ID"
                });
                // FieldName equals the second-group name, so each column reads the row's stat
                // dictionary entry with that key, and cells the row lacks stay empty.
                foreach (string aStatGoup in aStatUtil.StatisticsSecondGourpNameList)
                {
                    aColumList.Add(new UnboundPercentageColumnDataModel()
                    {
                        Header = aStatGoup,
                        FieldName = aStatGoup,
                        UnboundType = typeof(int),
                        Tag = C_Source_Unbound_SQLActaulStatList
                    });
                }
            }
        }
        #endregion
    }
}
