/*
 * Fills the labels, progress bars and detail bands of a DevExpress workload report from CurrentSet
 * and its generation CurrentGen, in BeforePrint handlers. The report-level handler runs first for
 * the report. It sets band visibility from TParaUIA settings, hides bands when CurrentGen is null,
 * binds CurrentGen.Indexes and CurrentGen.SQLs as band data sources and resets IndexListItemCount
 * and ImpactedSQLCount to zero. The per-row handlers then read the item at their counter and
 * increment it, so they depend on running exactly once per bound row, in order. Those handlers
 * also index CurrentGen without null checks, relying on the visibility choices made earlier.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.DevExpressCtrls;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class rptOptimzeIndexesReport : DevExpressXtraReport {

        /// <summary>
        /// Summary band handler. It does nothing while the band is hidden, which is what
        /// rptOptimzeIndexesReport_BeforePrint does when CurrentGen is null or the summary setting
        /// is off.
        /// </summary>
        private void dtlSummary_BeforePrint(object sender, PrintEventArgs e) {

            if(dtlSummary.Visible) {

                // Clear out what's left from previous printing

                lblCumulatedSearchTimeContent.Text = rcUIA.NotAvailable;
                lblDurationSinceLastBestSoFarContent.Text = rcUIA.NotAvailable;
                lblLatestIndexAdviseStartTimeContent.Text = rcUIA.NotAvailable;
                lblNumberOfIndexRecommendedContent.Text = rcUIA.NotAvailable;
                lblTotalNumberOfSQLUsingRecommendedIndexesContent.Text = rcUIA.NotAvailable;
                lblWrokloadCriteriaSource.Text = rcUIA.NotAvailable;
                lblWorkloadCriteriaDate.Text = rcUIA.NotAvailable;
                lblWorkloadCriteriaSnapshot.Text = rcUIA.NotAvailable;

                // Add new ones

                if(CurrentSet != null) {
                    lblSQLWorkloadNameContent.Text = CurrentSet.Name;
                    // Both durations come from CurrentSet.SearchDuration and are formatted as
                    // days, hours, minutes and seconds by the same helper.
                    lblCumulatedSearchTimeContent.Text = SQLWorkloadString.TimeSpanToDayHourMinSec(CurrentSet.SearchDuration.Total);
					lblDateValue.Text = DateTime.Today.ToString();
                    lblDurationSinceLastBestSoFarContent.Text =
                        SQLWorkloadString.TimeSpanToDayHourMinSec(CurrentSet.SearchDuration.SinceLastImprove);
					
					List<string> snapIDs;
                    if(CurrentSet.CollectCriteria != null) {
                        // A source of CollectSource.None leaves the source label at NotAvailable.
                        if(CurrentSet.CollectCriteria.Source != CollectSource.None) {
                            lblWrokloadCriteriaSource.Text =
                                SQLWorkloadString.ToDisplayText(CurrentSet.CollectCriteria.Source);
                        }

                        // TSqlsvrCommon.DEFAULT_DATETIME is treated as "no date", so that value
                        // keeps NotAvailable instead of printing a short date.
                        if(CurrentSet.CollectCriteria.Date != TSqlsvrCommon.DEFAULT_DATETIME) {
                            lblWorkloadCriteriaDate.Text = CurrentSet.CollectCriteria.Date.ToShortDateString();
                        }
                        // Only snapshots marked Selected contribute. Their short start times are
                        // joined with ", ", so two selected snapshots give "a, b".
                        if(TCommon.HasElement(CurrentSet.CollectCriteria.SnapIDs)) {
                            snapIDs = new List<string>();
                            foreach(SnapshotStat aStat in CurrentSet.CollectCriteria.SnapIDs) {
                                if(aStat.Selected) {
                                    snapIDs.Add(aStat.StartTimeTextShort);
                                }
                            }
                            lblWorkloadCriteriaSnapshot.Text = SQLWorkloadString.ConcatElement(snapIDs, ", ");
                        }
                    }
                    if(CurrentGen != null) {
                        lblLatestIndexAdviseStartTimeContent.Text = CurrentGen.ResultTime.ToString();
                    }
                    
                    if(CurrentGen != null) {
						// The improvement labels are built from CurrentGen.GetReduceValue for each
						// goal. Cost and IO get a trailing comma so the three read as one line.
						lblCostImproments.Text = "Cost " + SQLWorkloadString.PercentString(CurrentGen.GetReduceValue(Goal.Cost)) + ",";
						lblCPUImprovement.Text = "CPU Cost " + SQLWorkloadString.PercentString(CurrentGen.GetReduceValue(Goal.CPU));
						lblIOImprovement.Text = "IO Cost " + SQLWorkloadString.PercentString(CurrentGen.GetReduceValue(Goal.IO)) + ",";
                        // A null or empty index list keeps NotAvailable rather than showing 0.
                        if(CurrentGen.Indexes != null && CurrentGen.Indexes.Count > 0) {
                            lblNumberOfIndexRecommendedContent.Text = CurrentGen.Indexes.Count.ToString();
                        }
                        // The count shown is Counters.ImprovedSQL, not SQLs.Count. It is written
                        // only when the SQL list is non-empty.
                        if(CurrentGen.SQLs != null && CurrentGen.SQLs.Count > 0) {
                            lblTotalNumberOfSQLUsingRecommendedIndexesContent.Text =
                                CurrentGen.Counters.ImprovedSQL.ToString();
                        }
                        UpdateSummary(CurrentGen);
                    }
                }
            }
        }

        /// <summary>
        /// Draws one goal's before/after pair. The name and improvement labels come from aGoal. The
        /// original bar is always drawn full at MaxValue. When the generation is better for the
        /// goal, the new bar sits at the clipped percentage of gen.GetValue: a clipped value of 60
        /// shows 60 against a full original. Otherwise the new bar equals the original. The new bar
        /// is pale green when better and dark blue when not.
        /// </summary>
        private static void Assign(XRLabel lblName, XRLabel lblImpr, DevExpressReportProgressBar rpbOri, 
                DevExpressReportProgressBar rpbNew, Gen gen, Goal aGoal) {
            lblName.Text = SQLWorkloadString.ToDisplayText(aGoal);
            lblImpr.Text = SQLWorkloadString.PercentString(gen.GetReduceValue(aGoal));

            rpbOri.Position = rpbOri.MaxValue;
            rpbNew.Position = gen.IsBetter(aGoal) ? ConvertAndClipPercent(gen.GetValue(aGoal)) : rpbOri.MaxValue;

            rpbOri.BackColor = Color.White;
            rpbNew.BackColor = Color.White;
            rpbNew.ForeColor = gen.IsBetter(aGoal) ? Color.PaleGreen : Color.DarkBlue;            
        }

        /// <summary>
        /// Converts through SQLWorkloadString.ToPercent and clamps the result to the 0–100 range a
        /// progress bar position accepts. For example, 130 becomes 100 and -5 becomes 0.
        /// </summary>
        private static float ConvertAndClipPercent(double aValue) {
            double percentValue = SQLWorkloadString.ToPercent(aValue);
            percentValue = (Math.Min(percentValue, 100.0));
            percentValue = (Math.Max(percentValue, 0.0));
            return (float)percentValue;
        }

        /// <summary>
        /// The script text is generated only while the script band is visible.
        /// </summary>
        private void dtlRecommendedIndexScript_BeforePrint(object sender, PrintEventArgs e) {
            if(dtlRecommendedIndexScript.Visible) {
                lblScriptText.Text = GenIndexScript();
            }
        }

        /// <summary>
        /// Returns an empty string when m is null; otherwise it returns the text m produces for
        /// CurrentGen.
        /// </summary>
        private string GenIndexScript() {
            string script = string.Empty;

            if(m != null) {
                script = m(CurrentGen);
            }

            return script;
        }

        /// <summary>
        /// The set name is printed after a ": " prefix. With no current set the label is cleared,
        /// so no stale text remains.
        /// </summary>
        private void lblSetName_BeforePrint(object sender, PrintEventArgs e) {
            if(CurrentSet != null) {
                lblSetName.Text = ": " + CurrentSet.Name;
            }
            else {
                lblSetName.Text = string.Empty;
            }
        }

        /// <summary>
        /// CurrentRowIndex is zero-based, so the second row prints "Recommended Indexes - 2 of 5"
        /// when there are five indexes. CurrentGen must be non-null here.
        /// </summary>
        private void lblRecommendedIndexName_BeforePrint(object sender, PrintEventArgs e) {
            lblRecommendedIndexDetailsHeader.Text = "Recommended Indexes - " + (CurrentRowIndex + 1).ToString() + 
                " of " + CurrentGen.Indexes.Count;
        }

        /// <summary>
        /// dtlSummary_BeforePrint also writes lblDateValue (DateTime.Today.ToString()); the text
        /// printed is whichever handler sets it last.
        /// </summary>
        private void lblDateValue_BeforePrint(object sender, PrintEventArgs e) {
            lblDateValue.Text = DateTime.Now.ToLongDateString();
        }

        private void rptOptimzeIndexesReport_BeforePrint(object sender, PrintEventArgs e) {
            // Summary detail and group header share one setting. The other bands each follow their
            // own TParaUIA flag before the data checks below can turn them off.
            dtlSummary.Visible = ghWorkloadSummary.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowWorkloadSummary;
            dtlImpactSQL.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQL;
            dtlRecommendedIndexScript.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowIndexScripts;
            dtlRecommendedIndex.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowRecommendedIndexes;
            dtlSQLTextAndPlan.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQLDetails;
            // Without a generation there is nothing to summarise or list, so these four bands are
            // forced off. dtlSQLTextAndPlan keeps the value from its setting.
            if(CurrentGen == null) {
                dtlSummary.Visible = false;
                dtlRecommendedIndexScript.Visible = false;
                dtlRecommendedIndex.Visible=false;
                dtlImpactSQL.Visible = false;       
            }
            else {
                // Binding the list and resetting IndexListItemCount must happen before any index
                // row prints. dtlRecommendedIndexList_BeforePrint uses the counter as its index
                // into CurrentGen.Indexes, and it would start past the end on a reprint otherwise.
                if(CurrentGen.Indexes != null && TParaUIA.Instance.UIAWorkloadReport_ShowRecommendedIndexes) {
                    dtlRecommendedIndex.DataSource = CurrentGen.Indexes;
                    IndexListItemCount = 0;
                }
                else {
                    dtlRecommendedIndex.Visible = false;
                }
                // Same pattern for impacted SQL. ImpactedSQLCount starts at 0 so the per-row
                // handler reads CurrentGen.SQLs from the first item.
                if(CurrentGen.SQLs != null && TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQL) {
                    dtlImpactSQL.DataSource = CurrentGen.SQLs;
                    ImpactedSQLCount = 0;
                }
                else {
                    dtlImpactSQL.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs once per index row. It reads CurrentGen.Indexes[IndexListItemCount] and then
        /// advances the counter, so three indexes produce headers "1 of 3", "2 of 3" and "3 of 3"
        /// in print order.
        /// </summary>
        private void dtlRecommendedIndexList_BeforePrint(object sender, PrintEventArgs e) {
            if(dtlRecommendedIndexList.Visible) {
                lblRecommendedIndexDetailsHeader.Text = "Recommended Index " + 
                    (IndexListItemCount + 1).ToString() + " of " + CurrentGen.Indexes.Count.ToString();
                // The DropScript flag is shown as "Yes" or "No".
                lblRecommendedIndex_DropScriptContent.Text = 
                    CurrentGen.Indexes[IndexListItemCount].DropScript ? "Yes" : "No";
                lblRecommendedIndex_IndexColumnsContent.Text = CurrentGen.Indexes[IndexListItemCount].ColumnsString;
                lblRecommendedIndex_IndexNameContent.Text = CurrentGen.Indexes[IndexListItemCount].Name;
                lblRecommendedIndex_IndexSchemaContent.Text = CurrentGen.Indexes[IndexListItemCount].Schema;
                lblRecommendedIndex_IndexTypeContent.Text = CurrentGen.Indexes[IndexListItemCount].IndexTypeString;
                // Under a culture with two decimal digits, NumSQL 4 and NumOfTotalSQLPercent 12.5
                // print as "4 (12.50%)".
                lblRecommendedIndex_NumberofSQLAffectedContent.Text = 
                    string.Format("{0} ({1}%)", CurrentGen.Indexes[IndexListItemCount].NumSQL, 
                            CurrentGen.Indexes[IndexListItemCount].NumOfTotalSQLPercent.ToString("N"));
                // The table is shown qualified as schema.table.
                lblRecommendedIndex_TableNameContent.Text = 
                    string.Format("{0}.{1}", CurrentGen.Indexes[IndexListItemCount].TableSchema, 
                        CurrentGen.Indexes[IndexListItemCount].TableName);
                // The increment must stay last, because every line above reads the current
                // position.
                IndexListItemCount++;
            }
        }

        /// <summary>
        /// Plural only above one, so a count of 1 prints "1 Recommended Index" and 0 prints "0
        /// Recommended Index".
        /// </summary>
        private void lblRecommenedIndexes_BeforePrint(object sender, PrintEventArgs e) {
            if(dtlRecommendedIndexList.Visible) {
                lblRecommenedIndexes.Text = CurrentGen.Indexes.Count > 1 ? 
                        CurrentGen.Indexes.Count.ToString() + " Recommended Indexes" 
                        : CurrentGen.Indexes.Count.ToString() + " Recommended Index";
            }
        }

        private void dtlRecommendedIndexDetailsHeader_BeforePrint(object sender, PrintEventArgs e) {

        }

        /// <summary>
        /// Runs once per impacted SQL row. It fills the row from CurrentGen.SQLs[ImpactedSQLCount],
        /// sets the visibility and data of the nested bands for that SQL, and advances the counter
        /// at the end.
        /// </summary>
        private void lblImpactedSQLDetails_ImpactSQLDetails_BeforePrint(object sender, PrintEventArgs e) {
            if(dtlImpactSQL.Visible) {
                lblImpactedSQLDetails_Header.Text = "Impacted SQL " + 
                    (ImpactedSQLCount + 1).ToString() + " of " + CurrentGen.SQLs.Count.ToString();
                WorkloadSQL sql = CurrentGen.SQLs[ImpactedSQLCount];

                // ImprovedPlanStat supplies the per-goal reduction, change and better/zero tests
                // used for the three labels and bars below.
                GoalStat gs = sql.ImprovedPlanStat;

                lblImpactedSQLDetails_EstimatedChangesOnCostContent1.Text = SQLWorkloadString.PercentString(gs.GetReduceValue(Goal.Cost));
                lblImpactedSQLDetails_EstimatedChangesOnCPUContent1.Text = SQLWorkloadString.PercentString(gs.GetReduceValue(Goal.CPU)); 
                lblImpactedSQLDetails_EstimatedChangesOnIOContent1.Text = SQLWorkloadString.PercentString(gs.GetReduceValue(Goal.IO));
                // A goal whose stat is zero hides its bar, and the position and colour blocks
                // below are then skipped for it.
                pbImpactedSQLDetails_ChangesOnCost.Visible = !gs.IsZero(Goal.Cost);
                pbImpactedSQLDetails_ChangesOnCPU.Visible = !gs.IsZero(Goal.CPU);
                pbImpactedSQLDetails_ChangesOnIO.Visible = !gs.IsZero(Goal.IO);
                if(pbImpactedSQLDetails_ChangesOnCost.Visible) {
                    // A better goal positions the bar by its reduction; a worse one uses its
                    // change value. Both are clipped to 0–100. Red border and fill mark a worse
                    // goal, green a better one; CPU and IO below follow the same rule.
                    pbImpactedSQLDetails_ChangesOnCost.Position = gs.IsBetter(Goal.Cost) ?
                        ConvertAndClipPercent(gs.GetReduceValue(Goal.Cost))
                        : ConvertAndClipPercent(gs.GetChangeValue(Goal.Cost));
                    pbImpactedSQLDetails_ChangesOnCost.ProgressBorderColor = !gs.IsBetter(Goal.Cost) ?
                        SQLWorkloadDraw.RedBorder : SQLWorkloadDraw.GreenBorder;
                    pbImpactedSQLDetails_ChangesOnCost.ForeColor = !gs.IsBetter(Goal.Cost) ?
                        SQLWorkloadDraw.Red : SQLWorkloadDraw.Green;
                }
                if(pbImpactedSQLDetails_ChangesOnCPU.Visible) {
                    pbImpactedSQLDetails_ChangesOnCPU.Position = gs.IsBetter(Goal.CPU) ?
                        ConvertAndClipPercent(gs.GetReduceValue(Goal.CPU))
                        : ConvertAndClipPercent(gs.GetChangeValue(Goal.CPU));
                    pbImpactedSQLDetails_ChangesOnCPU.ProgressBorderColor = !gs.IsBetter(Goal.CPU) ?
                        SQLWorkloadDraw.RedBorder : SQLWorkloadDraw.GreenBorder;
                    pbImpactedSQLDetails_ChangesOnCPU.ForeColor = !gs.IsBetter(Goal.CPU) ?
                        SQLWorkloadDraw.Red : SQLWorkloadDraw.Green;
                }
                if(pbImpactedSQLDetails_ChangesOnIO.Visible) {
                    pbImpactedSQLDetails_ChangesOnIO.Position = gs.IsBetter(Goal.IO) ?
                        ConvertAndClipPercent(gs.GetReduceValue(Goal.IO))
                        : ConvertAndClipPercent(gs.GetChangeValue(Goal.IO));
                    pbImpactedSQLDetails_ChangesOnIO.ProgressBorderColor = !gs.IsBetter(Goal.IO) ?
                        SQLWorkloadDraw.RedBorder : SQLWorkloadDraw.GreenBorder;
                    pbImpactedSQLDetails_ChangesOnIO.ForeColor = !gs.IsBetter(Goal.IO) ?
                        SQLWorkloadDraw.Red : SQLWorkloadDraw.Green;
                }
                
                lblImpactedSQLDetails_NameContent.Text = sql.CollectedSQLName;
                lblImpactedSQLDetails_NumOfExecContent.Text = sql.NumOfExecution.Total.ToString();
                lblImpactedSQLDetails_NumOfRecommendedIndexesContent.Text = sql.NumIndex.ToString();
                lblImpactedSQLDetails_SQLTextPreviewContent.Text = sql.SQLTextShort;
                lblImpactedSQLDetails_SQLTypeContent.Text = sql.SQLType.ToString();

                // The nested per-SQL index band is shown only when the first generation of the
                // loaded set has any indexes, and it is bound to that list.
                Set recIndexSet = LoadSQLRecommandedIndexList();
                // Ok, check to see if use indexes
                if(TCommon.HasElement(recIndexSet.Gens[0].Indexes)) {
                    dtlSQLRecommendIndex.Visible = true;
                    dtlSQLRecommendIndex.DataSource = recIndexSet.Gens[0].Indexes;        
                }
                else {
                    dtlSQLRecommendIndex.Visible = false;
                }

                // Update SQL text and expend plan
                Set CalcSet = GetSQLDetails();

                // Each link is checked before SQLs[0] is read, so a missing set, generation or SQL
                // list hides the projection band instead of failing.
                if(CalcSet != null &&
                    CalcSet.Gens[0] != null &&
                    CalcSet.Gens[0].SQLs != null &&
                    CalcSet.Gens[0].SQLs.Count > 0) {
                    // Projection is displayed only when the first SQL has projection totals.
                    if(TCommon.HasElement(CalcSet.Gens[0].SQLs[0].ProjectionStats.Total)) {
                        dtlProjection.Visible = true;
                        DisplaySQLProjection(CalcSet.Gens[0].SQLs[0]);
                    }
                    else {
                        dtlProjection.Visible = false;
                    }
                }
                else {
                    dtlProjection.Visible = false;
                }

                // SQL text and the original and improved plans need both the details setting and
                // the same data checks as the projection band.
                if(TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQLDetails &&
                    CalcSet != null &&
                    CalcSet.Gens[0] != null &&
                    CalcSet.Gens[0].SQLs != null &&
                    CalcSet.Gens[0].SQLs.Count > 0) {
                        dtlSQLTextAndPlan.Visible = true;
                        lblImpactedSQLDetails_SQLTextContent.Text = CalcSet.Gens[0].SQLs[0].SQLText;
                        UpdateSQLDetailsPlans(panOrgPlan, CalcSet.Gens[0].SQLs[0].ParsedExplainPlan);
                        UpdateSQLDetailsPlans(panNewPlan, CalcSet.Gens[0].SQLs[0].ImprovedExplainPlan);
                }
                else {
                    dtlSQLTextAndPlan.Visible = false;
                }

                // Gathers three sources into one list for dtlOtherStat: numeric actual stats, then
                // info pairs, then key pairs. Each key is mapped to a display column name for the
                // collection source, or for CollectSource.None when there are no criteria.
                List<KeyValueString> actualList = new List<KeyValueString>();
                if(CurrentGen.SQLs[ImpactedSQLCount].ActualStatList != null) {
                    string valueString;
                    foreach(KeyValuePair<string, double> kvp in CurrentGen.SQLs[ImpactedSQLCount].ActualStatList.Total) {
                        valueString = kvp.Value.ToString();
                        // Negative stat values print blank: -1 gives an empty cell, while 3.5
                        // prints "3.5".
                        if(kvp.Value < 0) {
                            valueString = string.Empty;
                        }
                        actualList.Add(new KeyValueString(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria != null ? CurrentSet.CollectCriteria.Source : CollectSource.None, kvp.Key), 
                                valueString));
                    }
                }
                if(CurrentGen.SQLs[ImpactedSQLCount].SQLInfoList != null) {
                    foreach(KeyValuePair<string, string> kvp in CurrentGen.SQLs[ImpactedSQLCount].SQLInfoList) {
                        actualList.Add(new KeyValueString(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria != null ? CurrentSet.CollectCriteria.Source : CollectSource.None, kvp.Key),
                                kvp.Value));
                    }
                }
                if(CurrentGen.SQLs[ImpactedSQLCount].SQLKeyList != null) {
                    foreach(KeyValuePair<string, string> kvp in CurrentGen.SQLs[ImpactedSQLCount].SQLKeyList) {
                        actualList.Add(new KeyValueString(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria != null ? CurrentSet.CollectCriteria.Source : CollectSource.None, kvp.Key),
                                kvp.Value));
                    }
                }

                // With no entries from any source, the other-stat band is hidden instead of being
                // bound to an empty list.
                if(actualList.Count == 0) {
                    dtlOtherStat.Visible = false;
                }
                else {
                    dtlOtherStat.Visible = true;
                    dtlOtherStat.DataSource = actualList;
                }
                
                // The increment comes after every read of CurrentGen.SQLs[ImpactedSQLCount], so
                // the next row moves to the next SQL.
                ImpactedSQLCount++;
            }
        }   
    }
}
