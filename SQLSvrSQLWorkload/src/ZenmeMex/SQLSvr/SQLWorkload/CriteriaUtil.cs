/*
 * Static helpers that move filter criteria between DevExpress combo boxes or date editors and
 * plain strings, key/value pairs and dates, and that build the label list for a snapshot popup. A
 * combo entry "<All>" means "no filter" throughout: RefillCombo puts it at the top, the
 * combo-to-criteria readers turn it back into null, and CriteriaToComboKeyValue shows it when no
 * key is given. ToPopupLabelsArgument returns a flat list of entries: a title, line breaks, then
 * sections whose items SQLWorkloadString.AddPopupLabelsArgument appends according to the
 * collection source.
 */
using System.Collections.Generic;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLWorkload;
using System;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using ZenmeMex.SQLSvr.SQLWorkload; 
namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class CriteriaUtil
    {
        public delegate List<string> GetDBValuesArgumentHandler(string aArg);
        public delegate List<KeyValueString> GetDBKeyValuesArgumentHandler(string aArg);
        public delegate void SGAValueChangedHandler(SGAValue aArg, object value);
        public delegate void CriteriaChangedHandler(ChartDataMatchType aArg);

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

        public const string C_Message = "All selected snapshot(s) will be clear,Do you want to continue?";

        /// <summary>
        /// Internal ID that ToPopupLabelsArgument compares against snap.ID in SGA mode, giving that
        /// snapshot its own title and an explanatory sentence.
        /// </summary>
        public const string Z_SharedSQL_Internal = @"Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER";
        public const string Z_SharedSQL_Display = @"Shared SQL";

        /// <summary>
        /// Replaces every item in the list. When canAny is true, "&lt;All&gt;" is added first so it
        /// sits above the items of ls, which keep their list order. An empty ls leaves either
        /// "&lt;All&gt;" alone or an empty list.
        /// </summary>
        public static void RefillCombo<T>(ComboBoxEdit cbe, List<T> ls , bool canAny)
        {
            cbe.Properties.Items.Clear();
            if (canAny)
            {
                cbe.Properties.Items.Add("<All>");
            }
            cbe.Properties.Items.AddRange(ls);
        }


        /// <summary>
        /// A null or empty criterion clears the selection; any other value is set as text, which
        /// may match no item.
        /// </summary>
        /// <summary>As the two-argument form; a null value shows aDefaultString (Analyze Impact's default schema).</summary>
        public static void CriteriaToComboValue(ComboBoxEdit cbe, string s, string aDefaultString)
        {
            // Only a null s is replaced by aDefaultString. An empty s still reaches the
            // two-argument form and clears the selection.
            CriteriaToComboValue(cbe, s ?? aDefaultString);
        }

        public static void CriteriaToComboValue(ComboBoxEdit cbe, string s)
        {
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
        /// Reads a combo back as a criterion, with null meaning "no filter". Round trip:
        /// CriteriaToComboValue(cbe, null, "X") shows "X", and ComboValueToCriteria(cbe, true, "X")
        /// turns that back into null, while with aDefaultAsNull false it returns "X".
        /// </summary>
        public static string ComboValueToCriteria(ComboBoxEdit cbe, bool aDefaultAsNull , string defaulString = null)
        {
             // EditValue is tested first, so an editor with no value yields null before its text
             // is looked at.
             if (
                cbe.EditValue == null ||
                cbe.Text == "<All>" || 
                (aDefaultAsNull  && cbe.Text == defaulString)
                )
             {
                 return null;
             }
             else
             {
                 return cbe.Text;
             }
        }

        /// <summary>
        /// Both outputs are null unless the selected item is a KeyValueString and the shown text is
        /// not "&lt;All&gt;". The text test matters when a pair is still selected but the text has
        /// been set to "&lt;All&gt;".
        /// </summary>
        public static void ComboKeyValueToCriteria(ComboBoxEdit cbe , out string key , out string value)
        {
            KeyValueString kv = cbe.SelectedItem as KeyValueString;
 	        if (kv != null && cbe.Text != "<All>")
	        {
                key = kv.Key;
                value = kv.Value;
	        }
            else
            {
                key = null; value = null;
            }
        }

        /// <summary>
        /// Inverse of ComboKeyValueToCriteria. A pair is shown only when both key and value are
        /// non-null; if either is null, the combo shows "&lt;All&gt;" when canAny is true, or
        /// otherwise has no value.
        /// </summary>
        public static void CriteriaToComboKeyValue(ComboBoxEdit cbe, string key, string value , bool canAny )
        {
            if (key != null && value != null)
            {
                cbe.EditValue = new KeyValueString(key, value);
            }
            else
            {
                if (canAny)
                {
                    cbe.Text = "<All>";
                }
                else
	            {
                    cbe.EditValue = null;
	            }

            }
        }

        /// <summary>
        /// TSqlsvrCommon.DEFAULT_DATETIME marks an unset date. In that case the editor shows
        /// today's date, at midnight, instead of the sentinel.
        /// </summary>
        public static void CriteriaToDate(DateEdit de, DateTime dt)
        {

            if (dt != TSqlsvrCommon.DEFAULT_DATETIME )
            {
                de.DateTime = dt;
            }
            else
            {
                de.EditValue = DateTime.Today;
            }
        }


        /// <summary>
        /// Returns an empty list when snap is null. The title is built first, followed by two line
        /// breaks. When aFromStat is true, "Statistics" and "SQL Count" sections follow; otherwise
        /// only AWR and SSPlanCache sources get a short Statistics section. The two ScopeNewLine
        /// values, 1 and 0, are passed as they stand.
        /// </summary>
        public static List<PopupLabelsEntry> ToPopupLabelsArgument(CollectSource FSource, SnapshotStat snap, bool aIsSGA, bool aFromStat, bool aIsOracleVersionAfter9)
        {
            List<PopupLabelsEntry> res = new List<PopupLabelsEntry>();
            if (snap != null)
            {
                //--> Title
                string s = "";
                // In SGA mode the title is the snapshot ID, except for the shared-SQL ID, which
                // shows "Shared SQL: ".
                if (aIsSGA)
                {
                    if (snap.ID.Equals(Z_SharedSQL_Internal))
                    {
                        s = "Shared SQL: ";
                    }
                    else
                    {
                        s = snap.ID;
                    }
                }
                else
                {
                    // Outside SGA mode the title is the start and end times as long time strings,
                    // joined by SQLWorkloadString and followed by a space. A Total-type snapshot
                    // then reads, for example, "<interval> (Total)".
                    s = SQLWorkloadString.ToTimeIntervalString(snap.Start.ToLongTimeString(), snap.End.ToLongTimeString()) + " ";
                    if (snap.ChartDataType == ChartDataType.Total)
                    {
                        s += "(Total)";
                    }
                }

                // Repeats the shared-SQL test so that, for that snapshot, the title is followed by
                // a line break and a sentence about shared statements instead of standing alone.
                if (aIsSGA && snap.ID.Equals(Z_SharedSQL_Internal))
                {
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, s));
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.NewLine));
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, "SQL statements can be shared among different users."));
                }
                else
                {
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, s));
                }

                // Two line breaks separate the title block from whatever sections follow, even
                // when no section is added.
                res.Add(new PopupLabelsEntry(PopupLabelsEntryType.NewLine));
                res.Add(new PopupLabelsEntry(PopupLabelsEntryType.NewLine));

                if (aFromStat)
                {
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, "Statistics"));
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 1));


                    //CPU
                    SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.CPU);

                    //I/O Read, I/O Write
                    SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.IO);
                    // The CPU and both I/O rows are added for every source. The rows after them
                    // depend on FSource.
                    SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.PhysicalIO);

                    //Elapsed Time
                    if (FSource == CollectSource.SSPlanCache)
                    {
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.Time);
                    }
                    else if (FSource == CollectSource.SSSQLProfiler)
                    {
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.Time);
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.AverageDuration_mus);
                    }
                    else if (FSource == CollectSource.SSSoSSE)
                    {
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.SoSSEWaitTime);
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.CPU);
                    }
                    else if (FSource == CollectSource.LiveEvents)
                    {
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.SoSSEWaitTime);
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.CPU);
                    }
                    
                    // The ScopeNewLine entry carrying 0 follows the Statistics rows, before the
                    // SQL Count label.
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 0));

                    //------------------------------------------------------------------
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, "SQL Count"));
                    res.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 1));

                    //Execution
                    SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.NumSQL);

                    // After the NumSQL row, only SQL Profiler adds five further counts, one for
                    // each gSOA_* statement kind.
                    if (FSource == CollectSource.SSSQLProfiler)
                    {
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.gSOA_SP);
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.gSOA_SQL);
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.gSOA_PREP);
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.gSOA_sp_exec);
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.gSOA_sp_cursor);
                    }

                }
                else
                {
                    // Without aFromStat, AWR and SSPlanCache get Statistics with total worker time
                    // and total elapsed time. Every other source returns just the title and its
                    // line breaks.
                    if ((FSource == CollectSource.AWR) || (FSource == CollectSource.SSPlanCache))
                    {
                        //Category 
                        res.Add(new PopupLabelsEntry(PopupLabelsEntryType.Label, "Statistics"));
                        res.Add(new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 1));

                        //CPU Time
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.Total_Worker_Time);

                        //Elapsed time
                        SQLWorkloadString.AddPopupLabelsArgument(res, FSource, snap, CriteriaGraphData.Total_Elapsed_Time);
                    }
                }
            }

            // The same list object is returned whether or not entries were added, so callers never
            // receive null.
            return res;
        }
    }
}
