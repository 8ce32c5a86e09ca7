/*
 * Shared static helpers for the Find SQL views. String constants pair grid column captions with
 * bound field names. The methods build column models and pivoted statistics rows for one SQL item,
 * restyle percentage columns, compute percentages against server or batch totals, describe the
 * active filters and pick notable positions in a workload list. Column building dispatches on
 * SourceType: PlanCache and SQLProfiler each supply a hidden-column list, a percentage-column list
 * and a column-definition source, which CreateColumnForBaseSQL applies to the key, info and
 * statistic dictionaries of a BaseSQL. GetTopNBySystemAlgorithm splits the list into regions sized
 * by registry settings read in GetRegionsAccordingToNumOfSQL, then keeps the strongest turning
 * point of a smoothed curve in each region.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

using ZenmeMex.Common.Business;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;

using System.ComponentModel.Composition.Hosting;

using Microsoft.Win32;
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// All members are static, and the only stored state is the shared BaseSQL below. The methods
    /// therefore depend only on their arguments, the registry and the singleton stat utilities they
    /// read.
    /// </summary>
    public static class FindSQLCommon
    {
        #region Const
        /// <summary>
        /// Tag values put on unbound columns to record which dictionary of the SQL item supplies
        /// the cell: keys, info or actual statistics. CreateColumnForBaseSQL and
        /// CreateStatisticsColumnList set them.
        /// </summary>
        public const string C_Source_Unbound_SQLKeyList = "SQLKeyList";
        public const string C_Source_Unbound_SQLInfoList = "SQLInfoList";
        public const string C_Source_Unbound_SQLActaulStatList = "SQLActaulStatList";
        #endregion

        #region SQL

        #region Column Name

        /// <summary>
        /// Constants come in pairs. The first of each pair is the column caption, and the one
        /// ending in _Field or _Filed is the bound property name.
        /// </summary>
        public const string C_Col_SQLName = "SQL";
        public const string C_Col_SQLName_Field = "SQLNameObj";

        /// <summary>
        /// Values repeat across these constants. C_Col_ObjectName and C_Col_BatchID are both
        /// "Name", and C_Col_SQLName_Field, C_Col_ObjectID_Field and C_Col_ObjectName_Field are all
        /// "SQLNameObj", so code that compares by value cannot tell them apart.
        /// </summary>
        public const string C_Col_ObjectName = "Name";
        public const string C_Col_ObjectID_Field = "SQLNameObj";

        public const string C_Col_RefObjectName = "Object";
        public const string C_Col_RefObjectName_Field = "RefObjectName";

        public const string C_Col_BatchID = "Name";
        public const string C_Col_ObjectName_Field = "SQLNameObj";

        public const string C_Col_RefBatchName = "Batch";
        public const string C_Col_RefBatchName_Field = "RefBatchDisplayName";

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

        /// <summary>
        /// C_Col_Query_Text and C_Col_DDL_Script share the caption "Text".
        /// </summary>
        public const string C_Col_Query_Text = "Text";

        public const string C_Col_DDL_Script = "Text";
        public const string C_Col_ShortTextShort_Field = "SQLTextShort";

        #endregion

        #region Classification Type
        /// <summary>
        /// Captions and field paths for the classification columns that CreateColumnForBaseSQL adds
        /// for batches and objects. Each count field is a dotted path under ClassificationType, one
        /// per category.
        /// </summary>
        public const string C_Col_ClassificationType = "Classification Type";
        public const string C_Col_ClassificationType_Filed = "ClassificationType";

        public const string C_Col_ClassificationType_All = "Total SQL";
        public const string C_Col_ClassificationType_All_Filed = "ClassificationType.All";

        public const string C_Col_ClassificationType_Problematic = "Problematic SQL";
        public const string C_Col_ClassificationType_Problematic_Filed = "ClassificationType.Problematic";

        public const string C_Col_ClassificationType_Complex = "Complex SQL";
        public const string C_Col_ClassificationType_Complex_Filed = "ClassificationType.Complex";

        public const string C_Col_ClassificationType_Simple = "Simple SQL";
        public const string C_Col_ClassificationType_Simple_Filed = "ClassificationType.Simple";

        public const string C_Col_ClassificationType_Invalid = "Invalid SQL";
        public const string C_Col_ClassificationType_Invalid_Filed = "ClassificationType.Invalid";
        #endregion

        #region Shared Part
        /// <summary>
        /// Field names that are not tied to one item kind.
        /// </summary>
        public const string C_Col_Name_Field = "Name";
        public const string C_Col_DBType_Field = "DBType";
        #endregion
        #endregion

        #region Statistics
        /// <summary>
        /// 24-hour hours, minutes, seconds and milliseconds, used for DisplayValue in
        /// CreateStatisticsDataList. A duration of 1500 ms shows as "00:00:01.500", and any day
        /// part of a duration of 24 hours or more is not shown.
        /// </summary>
        public const string C_Stat_DateTimeFormat = "HH:mm:ss.fff";
        #endregion
        /// <summary>
        /// A single empty BaseSQL created once in the static constructor. Every caller of the
        /// property gets the same object, so changes made through it are seen everywhere.
        /// </summary>
        private static readonly BaseSQL FDummySQLForGenerateColumn;

        public static BaseSQL DummySQLForGenerateColumn
        {
            get { return FDummySQLForGenerateColumn; }
        }

        /// <summary>
        /// Runs once before the class is first used, so DummySQLForGenerateColumn never returns
        /// null.
        /// </summary>
        static FindSQLCommon()
        {
            FDummySQLForGenerateColumn = new BaseSQL();
        }

        /// <summary>
        /// Sets the ViewStyle of every percentage column in the grid from the view model's selected
        /// percentage view.
        /// </summary>
        internal static void UpdatePercentageColumnViewStyle(SQLListViewModel aSQLListViewModel)
        {
            // Nothing changes until both the column list and a selected view exist, and columns of
            // any other model type are never touched.
            if(aSQLListViewModel.SQLGridColumns!=null && aSQLListViewModel.SelectedPercentageView!=null)
            {
                UnboundPercentageColumnDataModel lCM;
                PercentageColumnViewStyle lViewStyle;
                foreach(var lC in aSQLListViewModel.SQLGridColumns)
                {
                    if(lC is UnboundPercentageColumnDataModel)
                    {
                       lCM= (UnboundPercentageColumnDataModel)lC;
                       // Default kept for any view type the switch below does not list.
                       lViewStyle = PercentageColumnViewStyle.Percentage;
                       switch(aSQLListViewModel.SelectedPercentageView.ViewType)
                       {
                           // Value shows plain numbers. The three ValueAndPercentage kinds show
                           // both the number and its share, whatever base (server, source or
                           // object) they name.
                           case PercentageViewType.Value:
                               lViewStyle = PercentageColumnViewStyle.Value;
                               break;
                           case PercentageViewType.ValueAndPercentageBasedServer:
                           case PercentageViewType.ValueAndPercentageBasedSource:
                           case PercentageViewType.ValueAndPercentageBasedObject:
                               lViewStyle = PercentageColumnViewStyle.ValueAndPercentage;
                               break;
                           case PercentageViewType.PercentageBasedServer:
                           case PercentageViewType.PercentageBasedSource:
                           case PercentageViewType.PercentageBasedObject:
                               lViewStyle = PercentageColumnViewStyle.Percentage; 
                               break;
                       }
                       lCM.ViewStyle = lViewStyle;
                    }
                }
            }
        }


        /// <summary>
        /// Moved from the other version's copy of this class: the same restyling for a given view type instead of the
        /// grid's selected one (None restyles to Percentage).
        /// </summary>
        internal static void UpdatePercentageColumnViewStyle(SQLListViewModel aSQLListViewModel, PercentageViewType aType)
        {
            // Unlike the overload above, this needs no SelectedPercentageView; only the column
            // list must be non-null.
            if (aSQLListViewModel.SQLGridColumns == null) return;
            foreach (var lC in aSQLListViewModel.SQLGridColumns)
            {
                // Skips every column that is not an UnboundPercentageColumnDataModel and binds the
                // cast one to lCM in the same step.
                if (!(lC is UnboundPercentageColumnDataModel lCM)) continue;
                switch (aType)
                {
                    case PercentageViewType.Value:
                        lCM.ViewStyle = PercentageColumnViewStyle.Value;
                        break;
                    case PercentageViewType.ValueAndPercentageBasedServer:
                    case PercentageViewType.ValueAndPercentageBasedSource:
                    case PercentageViewType.ValueAndPercentageBasedObject:
                        lCM.ViewStyle = PercentageColumnViewStyle.ValueAndPercentage;
                        break;
                    default:
                        lCM.ViewStyle = PercentageColumnViewStyle.Percentage;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true only when the set can be opened for searching. In every other case it shows
        /// a warning on the shell view and returns false.
        /// </summary>
        internal static bool CheckWetherAllowOpenSearch(SetDataModel aSetDM,CompositionContainer aContainer)
        {
            bool lIsAllow = false;

            // Short-circuit order matters: Set is tested for null before its State and SQLCounters
            // are read. A set with SQLCounters.ALL of 0 counts as empty and is refused. aSetDM
            // itself must not be null.
            if (aSetDM.Set==null || aSetDM.Set.State == SetState.Cancelled ||((aSetDM.Set.SQLCounters==null)||(aSetDM.Set.SQLCounters.ALL<= 0)))
            {
               // The shell and message services are resolved from the MEF container only when a
               // warning is due. GetExportedValue throws if the container does not hold exactly
               // one export of the requested type.
               var lShellService=aContainer.GetExportedValue<IShellService>();

               var lShowMessageService = aContainer.GetExportedValue<IShowMessageService>();
               lShowMessageService.ShowWarning(lShellService.ShellView, rcString.Failed_ToOpenSet_Head, rcString.Failed_ToOpenSet_Content);
               lIsAllow = false;
            }
            else
            {
              lIsAllow = true;
            }

            return lIsAllow;
        }


        /// <summary>
        /// Picks positions in an ordered workload list where the smoothed statistic curve turns
        /// sharply, at most one per region, plus the first turn found. It reads only
        /// DisplayStatValue; strStatType is not used. The result holds indexes into the derivative
        /// list, not SQL objects.
        /// </summary>
        public static List<int> GetTopNBySystemAlgorithm(IEnumerable<BaseSQL> WorkloadSQLList,
                                                        string strStatType)
        {
            List<int> Answer = new List<int>();
            // Count and ElementAt each enumerate the sequence, so it must yield the same items in
            // the same order every time.
            int NumOfSQL = WorkloadSQLList.Count();
            // Regions are requested for NumOfSQL - 2 positions, the length of DerivativeFunction
            // built in Step3. With the default registry values, fewer than 13 items give no
            // regions and an empty result.
            List<Region> lRegionList = GetRegionsAccordingToNumOfSQL(NumOfSQL - 2);
            if (lRegionList.Count == 0)
            {
                return Answer;
            }

            // Only the last configured size range can end before the list does: the default ranges
            // stop at 1400, so lists longer than 2800 items use just their first 2800. In every
            // other branch EndIndex equals NumOfSQL - 2, and twice that is never below NumOfSQL
            // here.
            if (lRegionList[lRegionList.Count - 1].EndIndex * 2 < NumOfSQL)
            {
                NumOfSQL = lRegionList[lRegionList.Count - 1].EndIndex * 2;
            }
            ////////////////////////////////////////////////////////////////////////////////
            //Step1: Create an array containing the running average of the statistic values.
            List<double> AveragedList = new List<double>(NumOfSQL);
            // AveragedList[i] is the mean of the first i + 1 values, updated incrementally as
            // (previous mean * i + value) / (i + 1). Values 10, 6, 2 give 10, 8, 6.
            for (int i = 0; i < NumOfSQL; ++i)
            {
                AveragedList.Add(0);
                BaseSQL lSQL = WorkloadSQLList.ElementAt(i);
                if (i > 0)
                    AveragedList[i] = AveragedList[i - 1] * i + lSQL.DisplayStatValue;
                else
                    AveragedList[i] = lSQL.DisplayStatValue;
                AveragedList[i] = AveragedList[i] / (((double)i + 1));
            }
            //////////////////////////////////////////////////////////////////////////////////
            //Step2: Calculate the approximate function f(x)=kx + b, let f(1) = 100%  f(x_max)=0%
            double k = 0;
            // k is the average drop of the running mean per item, from first to last. For 10, 8, 6
            // over 3 items, k = 4 / 3. When the first and last means are equal, k is 0 and the
            // division below yields infinity or NaN instead of throwing.
            k = (AveragedList[0] - AveragedList[NumOfSQL - 1]) / (double)NumOfSQL;
            List<double> DerivativeBeforeProceed = new List<double>(NumOfSQL - 1);
            for (int i = 0; i < (NumOfSQL - 1); ++i)
            {
                // Each step of the mean is scaled by k and passed through Atan, which limits it to
                // the range -π/2..π/2. A step of 2 with k = 4/3 gives Atan(1.5), about 0.98. There
                // are NumOfSQL - 1 entries.
                DerivativeBeforeProceed.Add(Math.Atan((AveragedList[i] - AveragedList[i + 1]) / k));
            }
            //////////////////////////////////////////////////////////////////////////////////
            //Step3: Calculate the approximate derivative function r(x)
            List<double> DerivativeFunction = new List<double>(NumOfSQL - 2);
            for (int i = 0; i < (NumOfSQL - 2); ++i)
            {
                // Change between neighbouring angles, again bounded by Atan, giving NumOfSQL - 2
                // entries. A straight running mean gives all zeros, and zeros produce no extremes
                // below.
                DerivativeFunction.Add(Math.Atan(DerivativeBeforeProceed[i] - DerivativeBeforeProceed[i + 1]));
            }
            //////////////////////////////////////////////////////////////////
            // Step4: Find the local MAXIMA and local MINIMA in each interval
            // Set starting point m  = 2
            bool HaveNotAddInterval = false;
            for (int m = 2; m < DerivativeFunction.Count; m++)
            {
                // Position m - 1 is a turning point when it is strictly above both neighbours or
                // strictly below both. Equal neighbours never qualify.
                if ((DerivativeFunction[m - 1] > DerivativeFunction[m] && DerivativeFunction[m - 1] > DerivativeFunction[m - 2])
                    || (DerivativeFunction[m - 1] < DerivativeFunction[m - 2] && DerivativeFunction[m - 1] < DerivativeFunction[m]))
                {
                    for (int in_interval = 0; in_interval < lRegionList.Count; in_interval++)
                    {
                        // Regions use 1-based positions, so m + 1 is matched against StartIndex
                        // and EndIndex. Only the first region containing it is used, because every
                        // path breaks out of the loop.
                        if (lRegionList[in_interval].StartIndex <= m + 1 && lRegionList[in_interval].EndIndex >= m + 1)
                        {
                            // The first turning point found anywhere goes straight into Answer,
                            // and its size seeds that region's Maganitude. That region can later
                            // also report a stronger point through Region.Answer, so it may
                            // contribute two indexes.
                            if (!HaveNotAddInterval)
                            {
                                Answer.Add(m);
                                lRegionList[in_interval].IsFirstRegion = true;
                                HaveNotAddInterval = true;
                                // Size of a turning point: the larger absolute difference from
                                // either neighbour.
                                lRegionList[in_interval].Maganitude = Math.Max(Math.Abs(DerivativeFunction[m - 1] - DerivativeFunction[m]), Math.Abs(DerivativeFunction[m - 1] - DerivativeFunction[m - 2]));
                                break;
                            }
                            else if (lRegionList[in_interval].Maganitude < Math.Max(Math.Abs(DerivativeFunction[m - 1] - DerivativeFunction[m]), Math.Abs(DerivativeFunction[m - 1] - DerivativeFunction[m - 2])))
                            {
                                // A later point replaces the region's pick only if it is strictly
                                // larger than the magnitude the region already holds.
                                lRegionList[in_interval].Maganitude = Math.Max(Math.Abs(DerivativeFunction[m - 1] - DerivativeFunction[m]), Math.Abs(DerivativeFunction[m - 1] - DerivativeFunction[m - 2]));
                                lRegionList[in_interval].Answer = m;
                                break;
                            }
                            // Weaker points in the matched region are ignored.
                            break;
                        }

                    }
                }
            }

            // Adds one pick per region, in region order, skipping regions whose Answer is still
            // -1.
            foreach (Region lR in lRegionList)
            {
                if (lR.Answer != -1)
                {
                    Answer.Add(lR.Answer);
                }
            }

            // The list is not sorted: the first-found index comes first, then the regional picks.
            return Answer;
        }

        /// <summary>
        /// Splits aNumOfSQL 1-based positions into consecutive Region ranges. Up to six regions are
        /// used, and their sizes grow with the count, using seven limits read from the current
        /// user's registry.
        /// </summary>
        public static List<Region> GetRegionsAccordingToNumOfSQL(int aNumOfSQL)
        {
            int lInt1, lInt2, lInt3, lInt4, lInt5, lInt6, lInt7;
            string lPath1 = @"\Preferences\Find SQL";
            RegistryKey lRegKey;

            try
            {
                // The key path combines the product name and its short version with
                // "\Preferences\Find SQL". Each value must be stored as a string, because a value
                // of another type fails the cast.
                lRegKey = Registry.CurrentUser.OpenSubKey("Software\\Torritix\\" + TBaseCommon.SQLOPTIMIZER + "\\" + TBaseCommon.GetTinyProductVersion() + lPath1);
                string lValueReadStr = (string)lRegKey.GetValue("R1Min");
                lInt1 = Int32.Parse(lValueReadStr);
                lValueReadStr = (string)lRegKey.GetValue("R1Max");
                lInt2 = Int32.Parse(lValueReadStr);
                lValueReadStr = (string)lRegKey.GetValue("R2Max");
                lInt3 = Int32.Parse(lValueReadStr);
                lValueReadStr = (string)lRegKey.GetValue("R3Max");
                lInt4 = Int32.Parse(lValueReadStr);
                lValueReadStr = (string)lRegKey.GetValue("R4Max");
                lInt5 = Int32.Parse(lValueReadStr);
                lValueReadStr = (string)lRegKey.GetValue("R5Max");
                lInt6 = Int32.Parse(lValueReadStr);
                lValueReadStr = (string)lRegKey.GetValue("R6Max");
                lInt7 = Int32.Parse(lValueReadStr);

            }
            catch
            {
                // Any failure resets all seven limits to these defaults: a missing key (null
                // lRegKey), a missing value, a non-string value or an unparsable number. Registry
                // and default limits are never mixed.
                lInt1 = 10;
                lInt2 = 50;
                lInt3 = 100;
                lInt4 = 150;
                lInt5 = 200;
                lInt6 = 400;
                lInt7 = 500;
            }

            List<Region> lAnswer = new List<Region>();

            //If NumOfSQL <= Minimum Region
            if (aNumOfSQL <= lInt1) {
                // Counts up to lInt1 (10 by default) give no regions.
                return lAnswer;
            }

            if (aNumOfSQL <= 2 * lInt1)
            {
                // Up to 2 * lInt1 (20 by default), one region covers everything.
                lAnswer.Add(new Region(1, aNumOfSQL));
            }
            else if (aNumOfSQL <= 3 * lInt1)
            {
                // Up to 3 * lInt1, the count is split into two halves using integer division. For
                // n = 25 this gives [1,12] and [13,25].
                lAnswer.Add(new Region(1, aNumOfSQL / 2));
                lAnswer.Add(new Region(aNumOfSQL / 2 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= 4 * lInt1)
            {
                // Up to 4 * lInt1, thirds. For n = 35 this gives [1,11], [12,23] and [24,35].
                lAnswer.Add(new Region(1, aNumOfSQL / 3));
                lAnswer.Add(new Region(aNumOfSQL / 3 + 1, 2 * aNumOfSQL / 3));
                lAnswer.Add(new Region(2 * aNumOfSQL / 3 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= 4 * lInt2)
            {
                // Up to 4 * lInt2 (200 by default), quarters. For n = 100 this gives [1,25],
                // [26,50], [51,75] and [76,100].
                lAnswer.Add(new Region(1, aNumOfSQL / 4));
                lAnswer.Add(new Region(aNumOfSQL / 4 + 1, 2 * aNumOfSQL / 4));
                lAnswer.Add(new Region(2 * aNumOfSQL / 4 + 1, 3 * aNumOfSQL / 4));
                lAnswer.Add(new Region(3 * aNumOfSQL / 4 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <=  lInt2 + 3 * lInt3)
            {
                // From here the first region is fixed at lInt2 items and the rest is split into
                // thirds. With defaults and n = 350 this gives [1,50], [51,150], [151,250] and
                // [251,350].
                lAnswer.Add(new Region(1, lInt2));
                lAnswer.Add(new Region(lInt2 + 1, (aNumOfSQL - lInt2) / 3 + lInt2));
                lAnswer.Add(new Region((aNumOfSQL - lInt2) / 3 + lInt2 + 1, 2 * (aNumOfSQL - lInt2) / 3 + lInt2));
                lAnswer.Add(new Region(2 * (aNumOfSQL - lInt2) / 3 + lInt2 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= lInt2 + lInt3 + 2 * lInt4)
            {
                // Fixed lInt2 and lInt3 blocks, then the remainder in halves. With defaults and n
                // = 450, the last two are [151,300] and [301,450].
                lAnswer.Add(new Region(1, lInt2));
                lAnswer.Add(new Region(lInt2 + 1, lInt2 + lInt3));
                lAnswer.Add(new Region(lInt2 + lInt3 + 1, (aNumOfSQL - lInt2 - lInt3) / 2 + lInt2 + lInt3));
                lAnswer.Add(new Region((aNumOfSQL - lInt2 - lInt3) / 2 + lInt2 + lInt3 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= lInt2 + lInt3 + lInt4 + 2 * lInt5)
            {
                // Fixed blocks of 50, 100 and 150 by default, then halves. With n = 700, the last
                // two are [301,500] and [501,700].
                lAnswer.Add(new Region(1, lInt2));
                lAnswer.Add(new Region(lInt2 + 1, lInt2 + lInt3));
                lAnswer.Add(new Region(lInt2 + lInt3 + 1, lInt2 + lInt3 + lInt4));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + 1, (aNumOfSQL - lInt2 - lInt3 - lInt4) / 2 + lInt2 + lInt3 + lInt4));
                lAnswer.Add(new Region((aNumOfSQL - lInt2 - lInt3 - lInt4) / 2 + lInt2 + lInt3 + lInt4 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= lInt2 + lInt3 + lInt4 + lInt5 + lInt6)
            {
                // Four fixed blocks ending at 500 by default, then one region for the rest up to
                // 900.
                lAnswer.Add(new Region(1, lInt2));
                lAnswer.Add(new Region(lInt2 + 1, lInt2 + lInt3));
                lAnswer.Add(new Region(lInt2 + lInt3 + 1, lInt2 + lInt3 + lInt4));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + 1, lInt2 + lInt3 + lInt4 + lInt5));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + lInt5 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <= lInt2 + lInt3 + lInt4 + lInt5 + 2 * lInt6)
            {
                // Four fixed blocks, then the remainder in halves. With n = 1300 the last two are
                // [501,900] and [901,1300].
                lAnswer.Add(new Region(1, lInt2));
                lAnswer.Add(new Region(lInt2 + 1, lInt2 + lInt3));
                lAnswer.Add(new Region(lInt2 + lInt3 + 1, lInt2 + lInt3 + lInt4));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + 1, lInt2 + lInt3 + lInt4 + lInt5));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + lInt5 + 1, (aNumOfSQL - lInt2 - lInt3 - lInt4 - lInt5) / 2 + lInt2 + lInt3 + lInt4 + lInt5));
                lAnswer.Add(new Region((aNumOfSQL - lInt2 - lInt3 - lInt4 - lInt5) / 2 + lInt2 + lInt3 + lInt4 + lInt5 + 1, aNumOfSQL));
            }
            else if (aNumOfSQL <=  lInt2 + lInt3 + lInt4 + lInt5 + lInt6 + lInt7)
            {
                // Five fixed blocks ending at 900 by default, and a sixth up to n, at most 1400.
                lAnswer.Add(new Region(1, lInt2));
                lAnswer.Add(new Region(lInt2 + 1, lInt2 + lInt3));
                lAnswer.Add(new Region(lInt2 + lInt3 + 1, lInt2 + lInt3 + lInt4));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + 1, lInt2 + lInt3 + lInt4 + lInt5));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + lInt5 + 1, lInt2 + lInt3 + lInt4 + lInt5 + lInt6));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + lInt5 + lInt6 + 1, aNumOfSQL));
            }
            else
            {         
                // Above the sum of lInt2 through lInt7 (1400 by default), the regions stop at that
                // sum and later positions are left out.
                lAnswer.Add(new Region(1, lInt2));
                lAnswer.Add(new Region(lInt2 + 1, lInt2 + lInt3));
                lAnswer.Add(new Region(lInt2 + lInt3 + 1, lInt2 + lInt3 + lInt4));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + 1, lInt2 + lInt3 + lInt4 + lInt5));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + lInt5 + 1, lInt2 + lInt3 + lInt4 + lInt5 + lInt6));
                lAnswer.Add(new Region(lInt2 + lInt3 + lInt4 + lInt5 + lInt6 + 1, lInt2 + lInt3 + lInt4 + lInt5 + lInt6 + lInt7));
            }
            return lAnswer;
        }

        /// <summary>
        /// Sets stat.Percentage to the stat's share of the server-wide value with the same StatName
        /// in the set. A name missing from ServerStatsDictionary makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public static void CalculatePercentageInServer(StatInfo stat, Set aSet)
        {
            stat.Percentage = MathUtils.GetPercent(stat.Value, aSet.ServerStatsDictionary[stat.StatName].Value, true);
            //Make the value not equal to zero in order to let chart controls drawn the values on the graphs

            if (stat.Percentage > 0 && stat.Percentage < 0.01)
            {
                // Only small positive shares are raised: 0.004 becomes 0.01, while 0 and negative
                // values stay as they are.
                stat.Percentage = 0.01;
            }
        }

        /// <summary>
        /// Recomputes the server-based percentage of every actual statistic of one SQL item, in
        /// place.
        /// </summary>
        public static void CalculateAllStatPercentageInServer(BaseSQL aSQL, Set aSet)
        {
            // A null item or an empty statistics list leaves everything unchanged.
            if (aSQL == null || !CollectionUtils.HasElement(aSQL.SQLActaulStatList))
            {
                return;
            }
            foreach (StatInfo lValue in aSQL.SQLActaulStatList.Values)
            {
                CalculatePercentageInServer(lValue, aSet);

            }
        }
        /// <summary>
        /// Same as CalculatePercentageInServer, but the base is the matching statistic of the
        /// containing batch or object. That object must hold a statistic with the same StatName.
        /// </summary>
        public static void CalculatePercentageInObj(StatInfo stat, BatchSQL objSQL)
        {
            stat.Percentage = MathUtils.GetPercent(stat.Value, objSQL.SQLActaulStatList[stat.StatName].Value, true);
            if (stat.Percentage > 0 && stat.Percentage < 0.01)
            {
                stat.Percentage = 0.01;
            }
        }
        #region Breadcramp

        /// <summary>
        /// Converts a name to BreadcrumbItemType using a case-sensitive parse.
        /// </summary>
        public static BreadcrumbItemType StringToBreadcrumbItemType(string aBreadcrumbItemType)
        {
            BreadcrumbItemType lType = BreadcrumbItemType.None;
            // On failure Enum.TryParse overwrites lType with the enum's zero value. Numeric
            // strings parse even when no member has that number.
            Enum.TryParse<BreadcrumbItemType>(aBreadcrumbItemType, out lType);
            return lType;
        }

        #endregion



        #region Option

        /// <summary>
        /// Returns true when the group's connection profile equals the set's source connection
        /// profile.
        /// </summary>
        public static bool IsSearchBelongToServer(Group aGroup, Set aSet)
        {
            bool lIsBelongToSerever = false;

            // aSet must be a BaseSet: otherwise the as-cast yields null and the member access
            // throws. The comparison uses ==, so it depends on whether the profile type overloads
            // that operator.
            if (aGroup.ConnecitonProfile == (aSet as BaseSet).SourceConnectioonProfile)
            {
                lIsBelongToSerever = true;
            }

            return lIsBelongToSerever;
        }

        /// <summary>
        /// Builds the caption describing the active filter. Other filter types, or a null list for
        /// the chosen type, give an empty string.
        /// </summary>
        public static string GetClassificationFilterString(TFilterType aFilterType, ObservableCollection<ClassificationSummary> aClassificationSummaryList
                                                                  , ObservableCollection<RuleSummary> aRuleList)
        {
            StringBuilder sb = new StringBuilder();

            // For classification, the selected types are joined with ", ", for example "Complex
            // SQL, Simple SQL" when two are selected, depending on how ClassificationType converts
            // to text.
            switch (aFilterType)
            {
                case TFilterType.ClassificationType:
                    bool lIsSelectAllCategory = true;
                    bool lIsSelectNoneCategory = true;
                    if (aClassificationSummaryList != null)
                    {
                        foreach (ClassificationSummary category in aClassificationSummaryList)
                        {
                            if (!category.IsSelected)
                            {
                                lIsSelectAllCategory = false;
                            }
                            else
                            {
                                lIsSelectNoneCategory = false;
                                if (sb.Length > 0)
                                {
                                    sb.Append(", ");
                                }
                                sb.Append(category.ClassificationType);
                            }
                        }

                        // All selected replaces the joined names with "All Types".
                        if (lIsSelectAllCategory)
                        {
                            sb.Clear();
                            sb.Append("All Types");
                        }
                        // This test runs after the one above. An empty list leaves both flags
                        // true, so it ends as "No SQL Classification types selected".
                        if (lIsSelectNoneCategory)
                        {
                            sb.Clear();
                            sb.Append("No SQL Classification types selected");
                        }
                    }
                    break;
                case TFilterType.RuleType:
                    // For rules only the number of selected rules is shown.
                    int lSelectedCount = 0;
                    if (aRuleList != null)
                    {
                        foreach (RuleSummary rule in aRuleList)
                        {
                            if (rule.IsSelected)
                            {
                                lSelectedCount++;
                            }
                        }
                        if (lSelectedCount == 0)
                        {
                            sb.Append("Filtered by Rules (No rules selected)");
                        }
                        else
                        {
                            // The two appends together leave a double space, for example "Filtered
                            // by Rules  (1 rule selected)" or "Filtered by Rules  (3 rules
                            // selected)".
                            sb.Append("Filtered by Rules ");
                            sb.Append(" (");
                            sb.Append(lSelectedCount);
                            string lShownString = lSelectedCount > 1 ? " rules selected)" : " rule selected)";
                            sb.Append(lShownString);
                        }
                    }
                    break;
            }

            return sb.ToString();
        }
        #endregion

        #region StatisticsUtils

        /// <summary>
        /// Tells whether a statistic is a time in microseconds or milliseconds, using the name
        /// lists of the source's stat utility. Blank names and SourceType.None give None.
        /// </summary>
        public static StatValueType GetStatValueType(string aStatName, SourceType aSource)
        {
            StatValueType lType = StatValueType.None;
            if (string.IsNullOrWhiteSpace(aStatName) || aSource == SourceType.None)
            {
                return lType;
            }
            IFindSQLBaseStatUtil lStatUtil = null;
            // Only PlanCache and SQLProfiler choose a utility. Any other non-None source leaves
            // lStatUtil null, and the Contains call below then throws NullReferenceException.
            switch (aSource)
            {
                case SourceType.PlanCache:
                    lStatUtil = FindSQLPlanCacheStatUtil.Instance;
                break;
                case SourceType.SQLProfiler:
                lStatUtil = FindSQLSQLProfilerStatUtil.Instance;
                    break;
            }
            // The microsecond list is checked first, so a name in both lists counts as
            // microseconds. A name in neither list gives None.
            if (lStatUtil.TimeGoalInMicroNameList.Contains(aStatName))
            {
                lType = StatValueType.MicroSecond;
            }
            else if (lStatUtil.TimeGoalNameList.Contains(aStatName))
            {
                lType = StatValueType.MiliSecond;
            }
            return lType;
        }

        /// <summary>
        /// Chooses the display format of a statistic column by source. Unknown sources and unknown
        /// names give None, which leaves values unformatted.
        /// </summary>
        private static ColumnSettingsFormat GetColumnFormat(string aColumnName, SourceType aSourceType)
        {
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
        /// Worker, CLR and elapsed time columns of the plan cache, in every total, average, last,
        /// min and max form, are shown as times converted from microseconds.
        /// </summary>
        private static ColumnSettingsFormat GetPlanCacheColumnFormat(string aColumnName)
        {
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
        /// Profiler duration columns are converted from microseconds and CPU columns from
        /// milliseconds.
        /// </summary>
        private static ColumnSettingsFormat GetProfilerColumnFormat(string aColumnName)
        {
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
        #endregion

        #region public_func

        /// <summary>
        /// Builds the grid columns for one SQL item from the keys of its dictionaries. It returns
        /// an empty collection for a null item.
        /// </summary>
        public static ObservableCollection<ColumnDataModel> CreateColumnForBaseSQL(BaseSQL aSQL, SQLDetailType aSQLType, SourceType aSourceType)
        {
            ObservableCollection<ColumnDataModel> lList = new ObservableCollection<ColumnDataModel>();
            if (aSQL != null)
            {
                #region avoid_list_and_percentage_list
                List<string> lAvoidList;
                List<string> lPercetageList;

                BaseSQLWorkLoadColumnInfo lColumnInfo;
                // Each source fills three outputs: the keys to hide, the statistics shown as
                // percentages, and where captions and data types come from. Other sources, and
                // unsupported detail types inside the helpers, throw NotImplementedException.
                switch (aSourceType)
                {
                    case SourceType.PlanCache:
                        CreateColumnForPlanCache(aSQLType, out lAvoidList, out lPercetageList, out lColumnInfo);
                        break;
                    case SourceType.SQLProfiler:
                        CreateColumnForSQLProfiler(aSQLType, out lAvoidList, out lPercetageList, out lColumnInfo);
                        break;
                    default:
                        throw new NotImplementedException();
                }

                #endregion
                #region add_classification_column
                // Batches and objects get a classification column followed by five count columns,
                // placed before all others.
                if (aSQLType == SQLDetailType.Batch || aSQLType == SQLDetailType.Object)
                {
                    lList.Add(new ClassificationTypeColumnDataModel()
                    {
                        Header = FindSQLCommon.C_Col_ClassificationType,
                        FieldName = FindSQLCommon.C_Col_ClassificationType_Filed
                    });
                    #region add_sub_column
                    lList.Add(new ClassificationCountColumnDataModel()
                    {
                        Header = FindSQLCommon.C_Col_ClassificationType_All,
                        FieldName = FindSQLCommon.C_Col_ClassificationType_All_Filed
                    });
                    lList.Add(new ClassificationCountColumnDataModel()
                    {
                        Header = FindSQLCommon.C_Col_ClassificationType_Problematic,
                        FieldName = FindSQLCommon.C_Col_ClassificationType_Problematic_Filed
                    });
                    lList.Add(new ClassificationCountColumnDataModel()
                    {
                        Header = FindSQLCommon.C_Col_ClassificationType_Complex,
                        FieldName = FindSQLCommon.C_Col_ClassificationType_Complex_Filed
                    });
                    lList.Add(new ClassificationCountColumnDataModel()
                     {
                         Header = FindSQLCommon.C_Col_ClassificationType_Simple,
                         FieldName = FindSQLCommon.C_Col_ClassificationType_Simple_Filed
                    });
                    lList.Add(new ClassificationCountColumnDataModel()
                    {
                        Header = FindSQLCommon.C_Col_ClassificationType_Invalid,
                        FieldName = FindSQLCommon.C_Col_ClassificationType_Invalid_Filed
                    });
                    #endregion
                }
                #endregion

                #region unbounded_column
                #region key_list
                // Columns follow dictionary enumeration order: keys first, then info, then
                // statistics. A name present in two dictionaries gives two columns with the same
                // FieldName and different Tags.
                if (CollectionUtils.HasElement(aSQL.SQLKeyList))
                {
                    foreach (string lItem in aSQL.SQLKeyList.Keys)
                    {
                        if (!lAvoidList.Contains(lItem))
                        {
                            // Relies on the column info having a definition for every key that is
                            // not hidden, because its DisplayName and DataType are read directly.
                            SQLWorkLoadColumnDefinition lColumn = lColumnInfo.GetColumnDef(lItem);
                            lList.Add(
                                 new UnboundColumnDataModel()
                                 {
                                     Header = lColumn.DisplayName,
                                     FieldName = lItem,
                                     UnboundType = lColumn.DataType,
                                     Tag = C_Source_Unbound_SQLKeyList
                                 }
                             );

                        }
                    }
                }

                #endregion
                #region info_list
                if (CollectionUtils.HasElement(aSQL.SQLInfoList))
                {
                    foreach (string lItem in aSQL.SQLInfoList.Keys)
                    {
                        if (!lAvoidList.Contains(lItem))
                        {
                            SQLWorkLoadColumnDefinition lColumn = lColumnInfo.GetColumnDef(lItem);
                            lList.Add(
                                 new UnboundColumnDataModel()
                                 {
                                     Header = lColumn.DisplayName,
                                     FieldName = lItem,
                                     UnboundType = lColumn.DataType,
                                     Tag = C_Source_Unbound_SQLInfoList
                                 }
                             );

                        }
                    }
                }
                #endregion
                #region stat
                // Statistic columns are always typed double. The time format chosen from their
                // name and source is attached to them.
                if (CollectionUtils.HasElement(aSQL.SQLActaulStatList))
                {
                    foreach (string lItem in aSQL.SQLActaulStatList.Keys)
                    {
                        if (!lAvoidList.Contains(lItem))
                        {
                            SQLWorkLoadColumnDefinition lColumn = lColumnInfo.GetColumnDef(lItem);
                            var lColumnFormat = GetColumnFormat(lItem, aSourceType);
                            // Names in the percentage list become percentage columns, which
                            // UpdatePercentageColumnViewStyle later restyles. The rest stay plain
                            // value columns.
                            if (lPercetageList.Contains(lItem))
                            {
                                lList.Add(
                                new UnboundPercentageColumnDataModel()
                                {
                                    Header = lColumn.DisplayName,
                                    FieldName = lItem,
                                    UnboundType = typeof(double),
                                    Tag = C_Source_Unbound_SQLActaulStatList,
                                    Format = lColumnFormat
                                }
                            );
                            }
                            else
                            {
                                lList.Add(
                                    new UnboundColumnDataModel()
                                    {
                                        Header = lColumn.DisplayName,
                                        FieldName = lItem,
                                        UnboundType = typeof(double),
                                        Tag = C_Source_Unbound_SQLActaulStatList,
                                        Format = lColumnFormat
                                    }
                                );
                                
                            }
                        }
                    }

                }
                #endregion
                #endregion
            }
            return lList;
        }

        /// <summary>
        /// Pivots one item's statistics into rows for a table. Each row is a statistics group with
        /// ID set to the group name, and its cells are keyed by second-group name. These match the
        /// columns that CreateStatisticsColumnList builds.
        /// </summary>
        public static void CreateStatisticsDataList(BaseSQL aSQL,
                                                     IFindSQLBaseStatUtil aStatUtil,
                                                     SourceType aSourceType,
                                                     out ObservableCollection<DummySQL> aDataList, Set CurrentSet)
        {
            // The output stays null when the item has no statistics. aSQL itself must not be null.
            aDataList = null;
            if (CollectionUtils.HasElement(aSQL.SQLActaulStatList))
            {
                aDataList = new ObservableCollection<DummySQL>();
                foreach (string lItem in aStatUtil.StatisticsGourpNameList)
                {
                    ReadOnlyCollection<SQLWorkLoadColumnDefinition> lColumnList = aStatUtil.ColumnInfo.GetColumnDefList(lItem);
                    // A group is included only if its first column definition is among the item's
                    // statistics. Its other columns are added only where present.
                    if (CollectionUtils.HasElement(lColumnList) && (aSQL.SQLActaulStatList).ContainsKey(lColumnList[0].Name))
                    {

                        DummySQL lDummySQL = new DummySQL();
                        lDummySQL.SQLActaulStatList = new Dictionary<string, StatInfo>();
                        lDummySQL.ID = lItem;
                        foreach (SQLWorkLoadColumnDefinition lColumn in lColumnList)
                        {
                            if ((aSQL.SQLActaulStatList).ContainsKey(lColumn.Name))
                            {
                                //create_stat
                                if (aStatUtil.StatisticsSecondGourpNameList.Contains(lColumn.SecondGroupName))
                                {
                                    // Only columns whose second group is listed by the utility
                                    // become cells, so a row can have fewer cells than there are
                                    // columns.
                                    StatInfo lStatInfo = new StatInfo();
                                    lStatInfo.Value = aSQL.SQLActaulStatList[lColumn.Name].Value;

                                    // The format comes from aSourceType, not from aStatUtil, so
                                    // names are formatted only when they appear in that source's
                                    // lists.
                                    var format = GetColumnFormat(lColumn.Name, aSourceType);
                                    switch (format)
                                    {
                                        case ColumnSettingsFormat.DateTimeFromMillisecond:
                                            // Milliseconds become a clock-style string, for
                                            // example 1500 gives "00:00:01.500".
                                            lStatInfo.DisplayValue = new DateTime(TimeSpan.FromMilliseconds(lStatInfo.Value).Ticks).ToString(FindSQLCommon.C_Stat_DateTimeFormat);
      
                                            break;
                                        case ColumnSettingsFormat.DateTimeFromMircrosecond:
                                            // Microseconds are first divided by 1000, for example
                                            // 2 500 000 gives 2500 ms, shown as "00:00:02.500".
                                            // Other formats leave DisplayValue unset.
                                            lStatInfo.DisplayValue = new DateTime(TimeSpan.FromMilliseconds(lStatInfo.Value / 1000d).Ticks).ToString(FindSQLCommon.C_Stat_DateTimeFormat);
                                            break;
                                        default:
                                            break;
                                    }

                                    lStatInfo.StatName = lColumn.SecondGroupName;


                                     // The base is the server-wide statistic with the column's
                                     // full name. The set must contain it, or the indexer throws.
                                     double value= MathUtils.GetPercent(lStatInfo.Value, CurrentSet.ServerStatsDictionary[lColumn.Name].Value, true);
                                    //Make the value not equal to zero in order to let chart controls drawn the values on the graphs

                                    if (value > 0 && value < 0.01)
                                    {
                                        value = 0.01;
                                    }

                                    lStatInfo.Percentage = value;

                                    // Dictionary.Add throws ArgumentException if two columns of
                                    // one group share a second-group name.
                                    lDummySQL.SQLActaulStatList.Add(lColumn.SecondGroupName, lStatInfo);
                                }
                            }
                        }
                        // A group whose first column matched is added even if none of its columns
                        // produced a cell.
                        aDataList.Add(lDummySQL);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the table columns for the rows above: a "Statistics" column bound to ID, then one
        /// percentage column per second-group name. The output stays null when the item has no
        /// statistics.
        /// </summary>
        public static void CreateStatisticsColumnList(BaseSQL aSQL,
                                                       IFindSQLBaseStatUtil aStatUtil,
                                                       out ObservableCollection<ColumnDataModel> aColumList)
        {
            aColumList = null;
            if (CollectionUtils.HasElement(aSQL.SQLActaulStatList))
            {
                aColumList = new ObservableCollection<ColumnDataModel>();
                aColumList.Add(new ColumnDataModel()
                {
                    Header = "Statistics",
                    FieldName = "ID"
                });
                foreach (string lItem in aStatUtil.StatisticsSecondGourpNameList)
                {
                    // FieldName is the second-group name, matching the keys
                    // CreateStatisticsDataList uses, and the Tag marks the statistics dictionary
                    // as the source.
                    aColumList.Add(
                        new UnboundPercentageColumnDataModel()
                        {
                            Header = lItem,
                            FieldName = lItem,
                            UnboundType = typeof(int),
                            Tag = C_Source_Unbound_SQLActaulStatList
                        }
                    );
                }
            }
        }
        #region create columns    

        /// <summary>
        /// Supplies the plan-cache settings for CreateColumnForBaseSQL. The hidden list covers ids,
        /// handles, hashes, offsets, plan and full text. A new list is built on each call, so the
        /// additions below never carry over to later calls.
        /// </summary>
        private static void CreateColumnForPlanCache(SQLDetailType aSQLType
            , out List<string> aAvoidList
            , out List<string> aPercetageList
            , out BaseSQLWorkLoadColumnInfo aColumnInfo)
        {
            //GenerateColumns
            aColumnInfo = PlanCacheSQLWorkLoadColumnInfo.DefaultInstance;
            #region avoid_list

            //Avoidlist  Begin
            aAvoidList = new string[] {   "dbid",
                                       "objectid",
                                       "full_text",
                                       "sql_handle",
                                       "plan_handle",
                                       "plan_generation_num",
                                       "query_hash",
                                       "query_plan",
                                       "query_plan_hash",
                                       "statement_start_offset",
                                       "statement_end_offset",
                                       "objname",
                             }.ToList();

            //Avoidlist  End
 
            #endregion
            //Percentagelist  Begin
            
            aPercetageList = new List<string>();
            // Percentage columns are the utility's total and average goal statistics, plus logical
            // writes and CLR time in both their total and average forms.
            aPercetageList.AddRange(FindSQLPlanCacheStatUtil.Instance.TotalGoalNameList);
            aPercetageList.AddRange(FindSQLPlanCacheStatUtil.Instance.AvgGoalNameList);
            aPercetageList.Add("total_logical_writes");
            aPercetageList.Add("total_clr_time");
            aPercetageList.Add("avg_logical_writes");
            aPercetageList.Add("avg_clr_time");
            //Percentagelist  END
            
            switch (aSQLType)
            {
                // Batches and objects also hide StatementType, while statement-level types keep
                // it.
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
                // Any other detail type throws. Because the out lists are already assigned,
                // callers still see the exception before using them.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Supplies the profiler settings for CreateColumnForBaseSQL. The hidden list covers ids,
        /// text, event and session fields, and object identity. A new list is built on each call.
        /// </summary>
        private static void CreateColumnForSQLProfiler(SQLDetailType aSQLType
            , out List<string> aAvoidList
            , out List<string> aPercetageList
            , out BaseSQLWorkLoadColumnInfo aColumnInfo)
        {
            aColumnInfo = SQLProfilerSQLWorkLoadColumnInfo.DefaultInstance;
            #region avoid_list
            aAvoidList = new string[] {"DatabaseID",  
                                        "SourceDatabaseID", 
                                        "Offset", 
                                        "TextData", 
                                        "SPID", 
                                        "EventClass", 
                                        "IsSystem", 
                                        "ObjectID", 
                                        "ObjectType", 
                                        "ParentHashID", 
                                        "EventSequence", 
                                        "NTDomainName", 
                                        "NTUserName", 
                                        "SessionLoginName", 
                                        "SourceFile", 
                                        "ObjectName", 
                             }.ToList();

            //Avoidlist  End

            #endregion

            #region percent_list
            //Percentagelist  Begin

            aPercetageList = new List<string>();
            // Percentage columns are exactly the profiler utility's total and average goal
            // statistics.
            aPercetageList.AddRange(FindSQLSQLProfilerStatUtil.Instance.TotalGoalNameList);
            aPercetageList.AddRange(FindSQLSQLProfilerStatUtil.Instance.AvgGoalNameList);
            //Percentagelist  END
            #endregion
            switch (aSQLType)
            {
                // Batches and objects also hide LineNumber and StatementType, while
                // statement-level types keep both.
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
                    throw new NotImplementedException();
            }
        }

        #endregion

        #endregion
    }
}
