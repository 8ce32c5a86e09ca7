/*
 * Fills an index-optimization report with data just before its bands and labels print, reading the
 * workload set in CurrentSet and its result generation in CurrentGen. The report-level handler
 * decides which bands show from the TParaUIA preference flags, binds CurrentGen.Indexes and
 * CurrentGen.SQLs as data sources and resets IndexListItemCount and ImpactedSQLCount to zero. The
 * per-row handlers then read the list element at their counter and increment it at the end, so
 * they rely on one call per printed row, in list order. Summary labels start as rcUIA.NotAvailable
 * and are overwritten only where data exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using ZenmeMex.Common;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.MessageBox;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class rptOptimzeIndexesReport : DevExpressXtraReport
    {
        private void dtlSummary_BeforePrint(object sender, PrintEventArgs e)
        {

            // The band is hidden when its preference flag is off or when CurrentGen is null, so
            // nothing is computed for a band that will not print.
            if (dtlSummary.Visible)
            {
                // Each content label is reset to the placeholder first, so a missing set, criteria
                // or generation shows NotAvailable rather than text left from an earlier print.
                lblCumulatedSearchTimeContent.Text = rcUIA.NotAvailable;
                lblDurationSinceLastBestSoFarContent.Text = rcUIA.NotAvailable;
                lblLatestIndexAdviseStartTimeContent.Text = rcUIA.NotAvailable;
                lblNumberOfIndexRecommendedContent.Text = rcUIA.NotAvailable;
                lblTotalNumberOfSQLUsingRecommendedIndexesContent.Text = rcUIA.NotAvailable;
                lblWrokloadCriteriaSource.Text = rcUIA.NotAvailable;
                lblWorkloadCriteriaDate.Text = rcUIA.NotAvailable;
                lblWorkloadCriteriaSnapshot.Text = rcUIA.NotAvailable;

                if (CurrentSet != null)
                {
                    lblSQLWorkloadNameContent.Text = CurrentSet.Name;

                    lblCumulatedSearchTimeContent.Text = SQLWorkloadString.TimeSpanToDayHourMinSec(CurrentSet.SearchDuration.Total);

                    // lblDateValue_BeforePrint also writes this label, with the long date form.
                    lblDateValue.Text = DateTime.Today.ToString();

                    lblDurationSinceLastBestSoFarContent.Text = SQLWorkloadString.TimeSpanToDayHourMinSec(CurrentSet.SearchDuration.SinceLastImprove);

                    // Workload critiria update
                    if (CurrentSet.CollectCriteria != null)
                    {
                        // CollectSource.None means no source was recorded, so the label keeps the
                        // placeholder.
                        if (CurrentSet.CollectCriteria.Source != CollectSource.None)
                        {
                            lblWrokloadCriteriaSource.Text = SQLWorkloadString.ToDisplayText(CurrentSet.CollectCriteria.Source);
                        }

                        // TSqlsvrCommon.DEFAULT_DATETIME marks an unset date, which leaves the
                        // placeholder in place.
                        if (CurrentSet.CollectCriteria.Date != TSqlsvrCommon.DEFAULT_DATETIME)
                        {
                            lblWorkloadCriteriaDate.Text = CurrentSet.CollectCriteria.Date.ToShortDateString();
                        }

                        // Only snapshots flagged Selected are listed; for example two selected out
                        // of three give their two short start times joined as "a, b".
                        if (TCommon.HasElement(CurrentSet.CollectCriteria.SnapIDs))
                        {
                            List<string> lstSnapNames = new List<string>();
                            foreach (SnapshotStat lstStat in CurrentSet.CollectCriteria.SnapIDs)
                            {
                                if (lstStat.Selected)
                                {
                                    lstSnapNames.Add(lstStat.StartTimeTextShort);
                                }
                            }
                            lblWorkloadCriteriaSnapshot.Text = SQLWorkloadString.ConcatElement(lstSnapNames, ", ");
                        }
                    }
                    
                    if (CurrentGen != null)
                    {
                        lblLatestIndexAdviseStartTimeContent.Text = CurrentGen.ResultTime.ToString();
                    }

                    if (CurrentGen != null)
                    {
                        // The Cost and IO labels end in a comma so the three improvement labels
                        // read as one sentence.
                        lblCostImproments.Text = "Cost " + SQLWorkloadString.PercentString(CurrentGen.GetReduceValue(Goal.Cost)) + ",";

                        lblCPUImprovement.Text = "CPU Cost " + SQLWorkloadString.PercentString(CurrentGen.GetReduceValue(Goal.CPU));

                        lblIOImprovement.Text = "IO Cost " + SQLWorkloadString.PercentString(CurrentGen.GetReduceValue(Goal.IO)) + ",";

                        // An empty or null list leaves NotAvailable instead of printing 0.
                        if (CurrentGen.Indexes != null && CurrentGen.Indexes.Count > 0)
                        {
                            lblNumberOfIndexRecommendedContent.Text = CurrentGen.Indexes.Count.ToString();
                        }
                        if (CurrentGen.SQLs != null && CurrentGen.SQLs.Count > 0)
                        {
                            // The list check only gates the label; the number shown is the
                            // generation's ImprovedSQL counter, not SQLs.Count.
                            lblTotalNumberOfSQLUsingRecommendedIndexesContent.Text = CurrentGen.Counters.ImprovedSQL.ToString();
                        }

                        UpdateSummary(CurrentGen);
                    }
                }
            }
        }
        
        /// <summary>
        /// Fills one goal row: its display name, its percent reduction and a pair of bars. The
        /// original bar is always full; the new bar shows the generation's value for the goal,
        /// clipped to 0–100, only when the goal improved, otherwise it is also full, so an
        /// unimproved goal draws two equal bars. Improved goals are drawn pale green, others dark
        /// blue.
        /// </summary>
        private static void Assign(XRLabel lblName, XRLabel lblImpr, DevExpressReportProgressBar rpbOri, DevExpressReportProgressBar rpbNew, Gen gen, Goal aGoal)
        {
            lblName.Text = SQLWorkloadString.ToDisplayText(aGoal);

            lblImpr.Text = SQLWorkloadString.PercentString(gen.GetReduceValue(aGoal));

            rpbOri.Position = rpbOri.MaxValue;
            rpbNew.Position = gen.IsBetter(aGoal) ? ConvertAndClipPercent(gen.GetValue(aGoal)) : rpbOri.MaxValue;

            rpbOri.BackColor = Color.White;
            rpbNew.BackColor = Color.White;
            rpbNew.ForeColor = gen.IsBetter(aGoal) ? Color.PaleGreen : Color.DarkBlue;
        }

        /// <summary>
        /// Converts a value with SQLWorkloadString.ToPercent and clamps it to the 0–100 range a
        /// progress bar accepts, so a result of 135 becomes 100, -4 becomes 0 and 42.5 stays 42.5.
        /// </summary>
        private static float ConvertAndClipPercent(double aValue)
        {
            double tempPercent = SQLWorkloadString.ToPercent(aValue);
            tempPercent = Math.Min(tempPercent, 100.0);
            tempPercent = Math.Max(tempPercent, 0.0);
            return (float)tempPercent;
        }

        private void dtlRecommendedIndexScript_BeforePrint(object sender, PrintEventArgs e)
        {
            // The script is built only when the band prints, because building it goes through the
            // attached handler.
            if (dtlRecommendedIndexScript.Visible)
            {
                lblScriptText.Text = GenIndexScript();
            }
        }

        /// <summary>
        /// Returns an empty script when no handler is attached to OnGetAllIndexScript.
        /// </summary>
        private string GenIndexScript()
        {
            string script = string.Empty;
            if (OnGetAllIndexScript != null)
            {
                // The handler receives CurrentGen as it is; the report-level handler hides this
                // band when CurrentGen is null.
                script = OnGetAllIndexScript.Invoke(CurrentGen);
            }
            return script;
        }

        private void lblSetName_BeforePrint(object sender, PrintEventArgs e)
        {
            if (CurrentSet != null)
            {
                // The ": " prefix makes the name follow a caption; with no set the label is blank.
                lblSetName.Text = ": " + CurrentSet.Name;
            }
            else
            {
                lblSetName.Text = String.Empty;
            }
        }

        private void lblRecommendedIndexName_BeforePrint(object sender, PrintEventArgs e)
        {
            // CurrentRowIndex is zero-based, so the first of three rows reads "Recommended Indexes
            // - 1 of 3". dtlRecommendedIndexList_BeforePrint writes the same header label.
            this.lblRecommendedIndexDetailsHeader.Text = "Recommended Indexes - " + (base.CurrentRowIndex + 1).ToString() + " of " + this.CurrentGen.Indexes.Count;
        }

        private void lblDateValue_BeforePrint(object sender, PrintEventArgs e)
        {
            lblDateValue.Text = DateTime.Now.ToLongDateString();
        }

        /// <summary>
        /// Runs on the whole report; visibility is first copied from the preference flags, then
        /// narrowed by what data exists.
        /// </summary>
        private void rptOptimzeIndexesReport_BeforePrint(object sender, PrintEventArgs e)
        {
            // The summary group header and detail band share one flag, so they show or hide
            // together.
            dtlSummary.Visible = ghWorkloadSummary.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowWorkloadSummary;
            dtlImpactSQL.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQL;
            dtlRecommendedIndexScript.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowIndexScripts;
            dtlRecommendedIndex.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowRecommendedIndexes;
            dtlSQLTextAndPlan.Visible = TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQLDetails;

            // With no generation, four bands are hidden and no data sources are bound;
            // dtlSQLTextAndPlan is not in this list and keeps its preference setting.
            if (CurrentGen == null)
            {
                dtlSummary.Visible = false;
                dtlRecommendedIndexScript.Visible = false;
                dtlRecommendedIndex.Visible = false;
                dtlImpactSQL.Visible = false;
                return;
            }
            
            // Binding resets the counter so dtlRecommendedIndexList_BeforePrint starts at index 0
            // on each print run. A null list hides the band even when its preference is on.
            if (CurrentGen.Indexes != null && TParaUIA.Instance.UIAWorkloadReport_ShowRecommendedIndexes)
            {
                dtlRecommendedIndex.DataSource = CurrentGen.Indexes;
                IndexListItemCount = 0;
            }
            else
            {
                dtlRecommendedIndex.Visible = false;
            }
            
            // Same binding and reset for the impacted SQL list and ImpactedSQLCount.
            if (CurrentGen.SQLs != null && TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQL)
            {
                dtlImpactSQL.DataSource = CurrentGen.SQLs;
                ImpactedSQLCount = 0;
            }
            else
            {
                dtlImpactSQL.Visible = false;
            }
        }

        /// <summary>
        /// Prints the index at IndexListItemCount, then advances the counter, so the header reads
        /// "Recommended Index 2 of 5" when the counter is 1 and there are five indexes.
        /// </summary>
        private void dtlRecommendedIndexList_BeforePrint(object sender, PrintEventArgs e)
        {
            if (dtlRecommendedIndexList.Visible)
            {
                lblRecommendedIndexDetailsHeader.Text = "Recommended Index " + (IndexListItemCount + 1).ToString() + 
                    " of " + CurrentGen.Indexes.Count.ToString();
                // The DropScript flag prints as "Yes" or "No".
                lblRecommendedIndex_DropScriptContent.Text = CurrentGen.Indexes[IndexListItemCount].DropScript ? "Yes" : "No";
                lblRecommendedIndex_IndexColumnsContent.Text = CurrentGen.Indexes[IndexListItemCount].ColumnsString;
                lblRecommendedIndex_IndexNameContent.Text = CurrentGen.Indexes[IndexListItemCount].Name;
                lblRecommendedIndex_IndexSchemaContent.Text = CurrentGen.Indexes[IndexListItemCount].Schema;
                lblRecommendedIndex_IndexTypeContent.Text = CurrentGen.Indexes[IndexListItemCount].IndexTypeString;
                // The share is printed with two decimals, so NumSQL 4 and a share of 12.5 give "4
                // (12.50%)".
                lblRecommendedIndex_NumberofSQLAffectedContent.Text = string.Format("{0} ({1}%)",
                        CurrentGen.Indexes[IndexListItemCount].NumSQL,
                        CurrentGen.Indexes[IndexListItemCount].NumOfTotalSQLPercent.ToString("F2"));
                // The table is printed as schema and table name joined by a dot.
                lblRecommendedIndex_TableNameContent.Text = string.Format("{0}.{1}",
                        CurrentGen.Indexes[IndexListItemCount].TableSchema,
                        CurrentGen.Indexes[IndexListItemCount].TableName);
                // The increment comes last so every label above reads the same index.
                IndexListItemCount = IndexListItemCount + 1;
            }
        }

        private void lblRecommenedIndexes_BeforePrint(object sender, PrintEventArgs e)
        {
            if (dtlRecommendedIndexList.Visible)
            {
                // Only a count above one takes the plural, so both 0 and 1 print "Recommended
                // Index".
                lblRecommenedIndexes.Text = (CurrentGen.Indexes.Count > 1) ?
                    CurrentGen.Indexes.Count.ToString() + " Recommended Indexes" :
                    CurrentGen.Indexes.Count.ToString() + " Recommended Index";
            }
        }

        private void dtlRecommendedIndexDetailsHeader_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Prints one impacted SQL per call: the header, a bar per cost goal, the detail labels,
        /// then sub-bands for its recommended indexes, projection, text and plans and other
        /// statistics. Every read uses ImpactedSQLCount, which is incremented once at the end.
        /// </summary>
        private void lblImpactedSQLDetails_ImpactSQLDetails_BeforePrint(object sender, PrintEventArgs e)
        {
            if (dtlImpactSQL.Visible)
            {
                lblImpactedSQLDetails_Header.Text = "Impacted SQL " + (ImpactedSQLCount + 1).ToString() + " of " + CurrentGen.SQLs.Count.ToString();

                WorkloadSQL thisSQL = CurrentGen.SQLs[ImpactedSQLCount];

                // The improved plan statistics drive the three change labels and bars below.
                GoalStat splan = thisSQL.ImprovedPlanStat;

                lblImpactedSQLDetails_EstimatedChangesOnCostContent1.Text = SQLWorkloadString.PercentString(splan.GetReduceValue(Goal.Cost));
                lblImpactedSQLDetails_EstimatedChangesOnCPUContent1.Text = SQLWorkloadString.PercentString(splan.GetReduceValue(Goal.CPU));
                lblImpactedSQLDetails_EstimatedChangesOnIOContent1.Text = SQLWorkloadString.PercentString(splan.GetReduceValue(Goal.IO));

                // A goal whose value is zero has no bar.
                pbImpactedSQLDetails_ChangesOnCost.Visible = !(splan.IsZero(Goal.Cost));
                pbImpactedSQLDetails_ChangesOnCPU.Visible = !(splan.IsZero(Goal.CPU));
                pbImpactedSQLDetails_ChangesOnIO.Visible = !(splan.IsZero(Goal.IO));

                if (pbImpactedSQLDetails_ChangesOnCost.Visible)
                {
                    // An improved goal shows its reduction in green; a worse or unchanged one
                    // shows its change in red. Both values are clipped to 0–100.
                    pbImpactedSQLDetails_ChangesOnCost.Position = 
                        !(splan.IsBetter(Goal.Cost)) ? ConvertAndClipPercent(splan.GetChangeValue(Goal.Cost)) : ConvertAndClipPercent(splan.GetReduceValue(Goal.Cost));
                    pbImpactedSQLDetails_ChangesOnCost.ProgressBorderColor =
                        !(splan.IsBetter(Goal.Cost)) ? SQLWorkloadDraw.RedBorder : SQLWorkloadDraw.GreenBorder;
                    pbImpactedSQLDetails_ChangesOnCost.ForeColor =
                        !(splan.IsBetter(Goal.Cost)) ? SQLWorkloadDraw.Red : SQLWorkloadDraw.Green;
                }

                if (pbImpactedSQLDetails_ChangesOnCPU.Visible)
                {
                    pbImpactedSQLDetails_ChangesOnCPU.Position =
                        !(splan.IsBetter(Goal.CPU)) ? ConvertAndClipPercent(splan.GetChangeValue(Goal.CPU)) : ConvertAndClipPercent(splan.GetReduceValue(Goal.CPU));
                    pbImpactedSQLDetails_ChangesOnCPU.ProgressBorderColor =
                        !(splan.IsBetter(Goal.CPU)) ? SQLWorkloadDraw.RedBorder : SQLWorkloadDraw.GreenBorder;
                    pbImpactedSQLDetails_ChangesOnCPU.ForeColor =
                        !(splan.IsBetter(Goal.CPU)) ? SQLWorkloadDraw.Red : SQLWorkloadDraw.Green;
                }

                if (pbImpactedSQLDetails_ChangesOnIO.Visible)
                {
                    pbImpactedSQLDetails_ChangesOnIO.Position =
                        !(splan.IsBetter(Goal.IO)) ? ConvertAndClipPercent(splan.GetChangeValue(Goal.IO)) : ConvertAndClipPercent(splan.GetReduceValue(Goal.IO));
                    pbImpactedSQLDetails_ChangesOnIO.ProgressBorderColor =
                        !(splan.IsBetter(Goal.IO)) ? SQLWorkloadDraw.RedBorder : SQLWorkloadDraw.GreenBorder;
                    pbImpactedSQLDetails_ChangesOnIO.ForeColor =
                        !(splan.IsBetter(Goal.IO)) ? SQLWorkloadDraw.Red : SQLWorkloadDraw.Green;
                }

                lblImpactedSQLDetails_NameContent.Text = thisSQL.CollectedSQLName;
                lblImpactedSQLDetails_NumOfExecContent.Text = thisSQL.NumOfExecution.Total.ToString();
                lblImpactedSQLDetails_NumOfRecommendedIndexesContent.Text = thisSQL.NumIndex.ToString();
                lblImpactedSQLDetails_SQLTextPreviewContent.Text = thisSQL.SQLTextShort;
                lblImpactedSQLDetails_SQLTypeContent.Text = thisSQL.SQLType.ToString();

                // Only the first generation of the loaded set is used; the sub-band is shown only
                // when it has indexes.
                Set aSet = this.LoadSQLRecommandedIndexList();
                if (TCommon.HasElement(aSet.Gens[0].Indexes))
                {
                    this.dtlSQLRecommendIndex.Visible = true;
                    this.dtlSQLRecommendIndex.DataSource = aSet.Gens[0].Indexes;
                }
                else
                {
                    this.dtlSQLRecommendIndex.Visible = false;
                }

                Set aSQLListSet = this.GetSQLDetails();
                // Each link of the chain is checked before SQLs[0] is read; the projection band
                // prints only when that SQL has projection statistics.
                if (aSQLListSet != null && aSQLListSet.Gens[0] != null && aSQLListSet.Gens[0].SQLs != null && aSQLListSet.Gens[0].SQLs.Count > 0)
                {
                    if (TCommon.HasElement(aSQLListSet.Gens[0].SQLs[0].ProjectionStats.Total))
                    {
                        this.dtlProjection.Visible = true;
                        this.DisplaySQLProjection(aSQLListSet.Gens[0].SQLs[0]);
                    }
                    else
                    {
                        this.dtlProjection.Visible = false;
                    }
                }
                else
                {
                    this.dtlProjection.Visible = false;
                }

                // When the flag is off this block is skipped and the band keeps the hidden state
                // the report-level handler gave it from the same flag.
                if (TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQLDetails)
                {
                    if (aSQLListSet != null && aSQLListSet.Gens[0] != null && aSQLListSet.Gens[0].SQLs != null && aSQLListSet.Gens[0].SQLs.Count > 0)
                    {
                        this.dtlSQLTextAndPlan.Visible = true;
                        this.lblImpactedSQLDetails_SQLTextContent.Text = aSQLListSet.Gens[0].SQLs[0].SQLText;

                        // The original plan goes to panOrgPlan and the improved plan to
                        // panNewPlan, so the two can be compared side by side.
                        this.UpdateSQLDetailsPlans(this.panOrgPlan, aSQLListSet.Gens[0].SQLs[0].ParsedExplainPlan);
                        this.UpdateSQLDetailsPlans(this.panNewPlan, aSQLListSet.Gens[0].SQLs[0].ImprovedExplainPlan);
                    }
                    else
                    {
                        this.dtlSQLTextAndPlan.Visible = false;
                    }
                }

                // Other stat
                List<KeyValueString> aOtherStatList = new List<KeyValueString>();

                string sValue = string.Empty;

                // Rows are added in a fixed order: actual statistics, then SQL info, then SQL
                // keys.
                if (CurrentGen.SQLs[ImpactedSQLCount].ActualStatList != null)
                {
                    foreach (KeyValuePair<string, double> ActualStat in CurrentGen.SQLs[ImpactedSQLCount].ActualStatList.Total)
                    {
                        sValue = ActualStat.Value.ToString();
                        // A negative statistic prints as an empty value instead of its number.
                        if (ActualStat.Value < 0)
                        {
                            sValue = string.Empty;
                        }

                        // Display names depend on the collect source, with CollectSource.None used
                        // when the set has no criteria.
                        aOtherStatList.Add(new KeyValueString(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria != null ? CurrentSet.CollectCriteria.Source : CollectSource.None, ActualStat.Key),
                            sValue));
                    }
                }

                if (CurrentGen.SQLs[ImpactedSQLCount].SQLInfoList != null)
                {
                    foreach (KeyValuePair<string, string> aSQLInfo in CurrentGen.SQLs[ImpactedSQLCount].SQLInfoList)
                    {
                        aOtherStatList.Add(new KeyValueString(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria != null ? CurrentSet.CollectCriteria.Source : CollectSource.None, aSQLInfo.Key),
                            aSQLInfo.Value));
                    }
                }

                if (CurrentGen.SQLs[ImpactedSQLCount].SQLKeyList != null)
                {
                    foreach (KeyValuePair<string, string> aSQLKey in CurrentGen.SQLs[ImpactedSQLCount].SQLKeyList)
                    {
                        aOtherStatList.Add(new KeyValueString(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria != null ? CurrentSet.CollectCriteria.Source : CollectSource.None, aSQLKey.Key),
                            aSQLKey.Value));
                    }
                }

                // With no rows at all, the other-statistics band is hidden rather than printed
                // empty.
                if (aOtherStatList.Count == 0)
                {
                    this.dtlOtherStat.Visible = false;
                }
                else
                {
                    this.dtlOtherStat.Visible = true;
                    this.dtlOtherStat.DataSource = aOtherStatList;
                }
                // Advancing here, after all reads, keeps every label in this call on the same SQL.
                ImpactedSQLCount++;
            }
        }
    }
}
