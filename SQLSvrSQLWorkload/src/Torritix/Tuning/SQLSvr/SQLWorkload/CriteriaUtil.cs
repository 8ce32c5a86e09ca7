/*
 * These are static helpers for a criteria panel. Most of them move a filter value between a
 * DevExpress combo box or date editor and a plain string, a key/value pair or a DateTime, using
 * null to mean "no filter". The literal "<All>" that RefillCombo can add is the text that
 * ComboValueToCriteria, ComboKeyValueToCriteria and CriteriaToComboKeyValue read or write for that
 * unfiltered state. ToPopupLabelsArgument builds the ordered instruction list for a snapshot's
 * popup labels. The file also holds string constants and delegate types for the callbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.SQLSvr.Common;


namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    /// <summary>
    /// Every member is either a constant, a nested delegate type or a static method, and nothing
    /// here keeps state between calls.
    /// </summary>
    public class CriteriaUtil
    {
        /// <summary>
        /// These are compile-time constants, so their values are copied into any assembly that uses
        /// them, and changing one means rebuilding those assemblies.
        /// </summary>
        public const string Z_DBValues_SQLAreaSchema = "SQLAreaDatabase";
        public const string Z_DBValues_AWRModule = "AWRModule";
        public const string Z_DBValues_AWRAction = "AWRAction";
        public const string Z_DBValues_AWRSnapID = "AWRSnapID";

        public const string Z_DBValues_PASnapID = "PASnapID";
        public const string Z_DBValues_PAInstance = "PAInstance";
        public const string Z_DBValues_PADB = "PADB";
        public const string Z_DBValues_PADBUser = "PADBUser";
        public const string Z_DBValues_PAProgram = "PAProgram";
        public const string Z_DBValues_PAHostName = "PAHostName";
        public const string Z_DBValues_PAOSuser = "PAOSUser";
        public const string Z_DBValues_PAClientInfo = "PAClientInfo";

        public const string Z_DBValues_PlanCacheDB = "PlanCacheDB";
        public const string Z_DBValues_PlanCacheDBUser = "PlanCacheDBUser";
        public const string Z_DBValues_SQLAreaSnapID = "SQLAreaSnapID";
        public const string Z_DBValues_SoSSESQLAreaSnapID = "SOSSESQLAreaSnapID";
        public const string Z_DBValues_Schema = "Schema";
        public const string Z_DBValues_LaterDateTime = "PALaterDateTime";


        public const string Z_DBValues_SoSSEInstance = "SOSSEInstance";
        public const string Z_DBValues_SoSSEInstanceList = "SOSSEInstanceList";
        public const string Z_DBValues_SoSSECollectedData = "SOSSECollectedData";
        public const string Z_DBValues_SoSSESnapshotTime = "SOSSESnapshotTime";
        public const string Z_DBValues_SoSSEDatabase = "SOSSEDatabase";
        public const string Z_DBValues_SOSSEDBGroup = "SOSSEDBGroup";
        public const string Z_DBValues_SOSSEDBGraphSummarys = "SOSSEDBGraphSummarys";



        public const string Z_PA = "PASnaphots";
        public const string Z_SQLProfiler = "SQLProSnaphots";

        public const string Z_SQLProfilerDB = "SQLProDB";
        public const string Z_SQLProfilerUser = "SQLProUser";
        public const string Z_SQLProfilerDateTimeList = "SQLProDateTimeList";
        public const string Z_SQLProfilerApplication = "SQLApplication";

        /// <summary>
        /// Prompt text for a confirmation before the selected snapshots are cleared.
        /// </summary>
        public const string C_Message = "All selected snapshot(s) will be clear,Do you want to continue?";

        /// <summary>
        /// ToPopupLabelsArgument compares snap.ID with the internal value to find the shared-SQL
        /// snapshot, and shows its own "Shared SQL: " heading instead of the ID.
        /// </summary>
        public const string Z_SharedSQL_Internal = "Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER";
        public const string Z_SharedSQL_Display = "Shared SQL";

        #region Definitions

        /// <summary>
        /// Callback signature for reporting a criteria change with the affected ChartDataMatchType.
        /// </summary>
        public delegate void CriteriaChangedHandler(ChartDataMatchType aArg);
        /// <summary>
        /// Replaces the whole item list. When canAny is true, "&lt;All&gt;" goes first. For
        /// example, ls = [a, b] with canAny true gives "&lt;All&gt;", a, b, and with canAny false
        /// it gives a, b.
        /// </summary>
        public static void RefillCombo<T>(ComboBoxEdit cbe, List<T> ls, bool canAny)
        {
            cbe.Properties.Items.Clear();
            if (canAny)
            {
                cbe.Properties.Items.Add("<All>");
            }
            cbe.Properties.Items.AddRange(ls);
        }
        /// <summary>
        /// combobox to edit shared value of Criteria string
        /// </summary>
        public static void CriteriaToComboValue(ComboBoxEdit cbe, string s)
        {
            // A null or empty criteria clears the selection through EditValue instead of leaving
            // an empty string as the text.
            if (string.IsNullOrEmpty(s))
            {
                cbe.EditValue = null;
            }
            else
            {
                cbe.Text = s;
            }
        }


        /// <summary>
        /// combobox to edit shared value of Criteria string
        /// </summary>
        public static string ComboValueToCriteria(ComboBoxEdit cbe, bool aDefaultAsNull, string defaulString)
        {

            // Returns null, meaning no filter, in three cases checked in order: nothing selected,
            // "<All>" shown, or the default text shown when aDefaultAsNull is set. For example,
            // with aDefaultAsNull true and defaulString "x", a combo showing "x" gives null, and
            // with aDefaultAsNull false it gives "x".
            if (cbe.EditValue == null || cbe.Text == "<All>" || (aDefaultAsNull && cbe.Text == defaulString))
            {
                return null;
            }
            else
            {
                return cbe.Text;
            }
        }
        /// <summary>
        /// combobox to edit key/value of Criteria string
        /// </summary>
        public static void ComboKeyValueToCriteria(ComboBoxEdit cbe, out string key, out string value)
        {
            // The "as" cast gives null when the selected item is not a KeyValueString, such as the
            // "<All>" string entry. In that case both outputs are null together.
            KeyValueString kv = cbe.SelectedItem as KeyValueString;
            if (kv != null && cbe.Text != "<All>")
            {
                key = kv.Key;
                value = kv.Value;
            }
            else
            {
                key = null;
                value = null;
            }
        }


        /// <summary>
        /// combobox to edit key/value of Criteria string
        /// </summary>
        public static void CriteriaToComboKeyValue(ComboBoxEdit cbe, string key, string value, bool canAny)
        {
            // A pair is restored only when both parts are non-null. A half-filled pair is treated
            // like no criteria.
            if (key != null && value != null)
            {
                // A new KeyValueString is assigned as EditValue instead of one of the list items.
                cbe.EditValue = new KeyValueString(key, value);
            }
            else if (canAny)
            {
                // Shows the "<All>" text that ComboKeyValueToCriteria and ComboValueToCriteria
                // treat as no filter.
                cbe.Text = "<All>";
            }
            else
            {
                cbe.EditValue = null;
            }
        }
        /// <param name="dt"> DEFAULT_DATETIME , today </param>
        public static void CriteriaToDate(DateEdit de, DateTime dt)
        {
            // TSqlsvrCommon.DEFAULT_DATETIME is the marker for "no date". It is replaced by
            // DateTime.Today, which is today at midnight.
            if (dt != TSqlsvrCommon.DEFAULT_DATETIME)
            {
                de.DateTime = dt;
            }
            else
            {
                de.EditValue = DateTime.Today;//have no any snapshot, default to current time
            }
        }
        /// <summary>
        /// Builds the label sequence in this order: heading text, two line breaks, then the
        /// statistic lines. A null snapshot gives an empty list, not null. The parameter
        /// aIsOracleVersionAfter9 is not read here.
        /// </summary>
        public static List<PopupLabelsInstruction> ToPopupLabelsArgument(CollectSource FSource
            , SnapshotStat snap, bool aIsSGA, bool aFromStat, bool aIsOracleVersionAfter9)
        {
            List<PopupLabelsInstruction> lsResult = new List<PopupLabelsInstruction>();
            if (snap == null) return lsResult;
            string snapname = "";
            // For SGA data the heading is the snapshot ID. For other data it is the start-end time
            // interval, with "(Total)" added for Summary chart data.
            if (aIsSGA)
            {
                if (snap.ID.Equals(CriteriaUtil.Z_SharedSQL_Internal))
                {
                    snapname = "Shared SQL: ";
                }
                else
                {
                    snapname = snap.ID;
                }
            }
            else
            {
                snapname = (SQLWorkloadString.ToTimeIntervalString(snap.Start.ToLongTimeString(), snap.End.ToLongTimeString()) + " ");
                if (snap.ChartDataType == ChartDataType.Summary)
                {
                    snapname += "(Total)";
                }
            }

            // The shared-SQL snapshot gets an extra line break and an explanatory sentence under
            // its heading. The same two conditions are tested again here because the heading alone
            // does not record which case applied.
            if (aIsSGA && snap.ID.Equals(CriteriaUtil.Z_SharedSQL_Internal))
            {
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.FixedString, snapname));
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.NewLine));
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.FixedString, "SQL statements can be shared among different users."));
            }
            else
            {
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.FixedString, snapname));
            }

            // Two line breaks always separate the heading block from the statistics, even when no
            // statistics follow.
            lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.NewLine));
            lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.NewLine));

            // Statistics mode writes a "Statistics" group and then a "SQL Count" group, each with
            // its heading followed by a Double 1 instruction. For SQLPlanCache the rows come in
            // this order: Elapsed, LogicalRead, PhysicalRead, Interval, IntervalAvg, then COUNT,
            // Ratio, Rank, Avg, Min, Max.
            if (aFromStat)
            {
                //stat
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.FixedString, "Statistics"));
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.Double, 1));
                SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.Elapsed);
                SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.LogicalRead);
                SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.PhysicalRead);

                // Only these four sources add extra rows here, and SOSSESnapshot and
                // SOSSEHistorical add the same pair. Any other source gets only the three common
                // rows.
                if (FSource == CollectSource.SQLProfiler)
                {
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.Writes);
                }
                else if (FSource == CollectSource.SQLPlanCache)
                {
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.Interval);
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.IntervalAvg);
                }
                else if (FSource == CollectSource.SOSSESnapshot)
                {
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.MaxExecTime);
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.MinExecTime);
                }
                else if (FSource == CollectSource.SOSSEHistorical)
                {
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.MaxExecTime);
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.MinExecTime);
                }
                //blank
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.Double, 0));//Blank to make FixedString align well
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.FixedString, "SQL Count"));
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.Double, 1));
                SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.COUNT);
                if (FSource == CollectSource.SQLPlanCache)
                {
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.Ratio);
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.Rank);
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.Avg);
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.Min);
                    SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.Max);
                }
            }
            else if (FSource == CollectSource.SQLArea || FSource == CollectSource.SQLProfiler)
            {
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.FixedString, "Statistics"));
                lsResult.Add(new PopupLabelsInstruction(PopupLabelsInstructionType.Double, 1));
                SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.TargetValue);
                SQLWorkloadString.AddPopupLabelsArgument(lsResult, FSource, snap, CriteriaGraphData.TargetSQLPercent);

            }

            return lsResult;
        }

        #endregion Definitions

        /// <summary>
        /// Callback signatures for an SGA value change and for looking up key/value or plain string
        /// lists by a string argument.
        /// </summary>
        public delegate void SGAValueChangedHandler(SGAValue aArg, object value);
        public delegate List<KeyValueString> GetDBKeyValuesArgumentHandler(string aArg);
        public delegate List<string> GetDBValuesArgumentHandler(string aArg);
    }
}
