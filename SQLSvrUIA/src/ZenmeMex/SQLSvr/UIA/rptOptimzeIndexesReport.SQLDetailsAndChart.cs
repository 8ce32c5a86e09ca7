/*
 * Fills the per-statement detail sections and the goal summary chart of an index-optimization
 * report. DisplaySQLProjection first calls AjustSQLProjectTableCellWith to fit both projection
 * tables to the collection source, then writes original, projected and per-execution values into
 * them. LoadSQLRecommandedIndexList and GetSQLDetails each build a set holding one copied gen and
 * the one statement at ImpactedSQLCount, and pass it to an attached handler. UpdateSummary(Gen)
 * stores the gen's total stat and goal in FStat and FGoal and bolds the goal labels, then redraws
 * the chart through Clear and Assign and sets the Y range. The X-axis label drawing reads FGoal,
 * so UpdateSummary(Gen) must run before the chart prints. The band BeforePrint handlers copy
 * fields of the current row into table cells.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.ActiproCtrls;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraCharts;
using ZenmeMex.SQLSvr.TraceReader;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class rptOptimzeIndexesReport : DevExpressXtraReport
    {
        /// <summary>
        /// Shows or hides twelve cells depending on whether the criteria source is StoredProcedure,
        /// then resizes every row except row 0 of both projection tables into equal columns: six
        /// for stored procedures, four otherwise. With no current set or no criteria nothing
        /// changes, and visibility and widths stay as they were.
        /// </summary>
        private void AjustSQLProjectTableCellWith()
        {
            if (CurrentSet == null || CurrentSet.CollectCriteria == null)
            {
                return;
            }

            if (CurrentSet.CollectCriteria.Source == CollectSource.StoredProcedure)
            {
                xrTableCell22.Visible = true;
                xrTableCell23.Visible = true;
                xrTableCell24.Visible = true;
                xrTableCell27.Visible = true;
                xrTableCell32.Visible = true;
                xrTableCell37.Visible = true;

                xrTableCell25.Visible = true;
                xrTableCell38.Visible = true;
                xrTableCell39.Visible = true;
                xrTableCell41.Visible = true;
                xrTableCell42.Visible = true;
                xrTableCell43.Visible = true;

                // Each row from index 1 gets six equal cells; a table 600 wide gives 100 per cell.
                for (int r = 1; r < tblSQLProjectionTotal.Rows.Count; r++)
                {
                    tblSQLProjectionTotal.Rows[r].Cells[0].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[r].Cells[1].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[r].Cells[2].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[r].Cells[3].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[r].Cells[4].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[r].Cells[5].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                }

                for (int r = 1; r < tblSQLProjectionPreExecution.Rows.Count; r++)
                {
                    tblSQLProjectionPreExecution.Rows[r].Cells[0].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[r].Cells[1].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[r].Cells[2].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[r].Cells[3].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[r].Cells[4].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[r].Cells[5].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                }

                return;
            }

            // Any other source hides the same twelve cells that the stored-procedure branch shows.
            xrTableCell22.Visible = false;
            xrTableCell23.Visible = false;
            xrTableCell24.Visible = false;
            xrTableCell27.Visible = false;
            xrTableCell32.Visible = false;
            xrTableCell37.Visible = false;

            xrTableCell25.Visible = false;
            xrTableCell38.Visible = false;
            xrTableCell39.Visible = false;
            xrTableCell41.Visible = false;
            xrTableCell42.Visible = false;
            xrTableCell43.Visible = false;

            // Only the first four cells of each row are sized here; a table 600 wide gives 150 per
            // cell.
            for (int r = 1; r < tblSQLProjectionTotal.Rows.Count; r++)
            {
                tblSQLProjectionTotal.Rows[r].Cells[0].WidthF = tblSQLProjectionTotal.SizeF.Width / 4;
                tblSQLProjectionTotal.Rows[r].Cells[1].WidthF = tblSQLProjectionTotal.SizeF.Width / 4;
                tblSQLProjectionTotal.Rows[r].Cells[2].WidthF = tblSQLProjectionTotal.SizeF.Width / 4;
                tblSQLProjectionTotal.Rows[r].Cells[3].WidthF = tblSQLProjectionTotal.SizeF.Width / 4;
                
            }

            for (int r = 1; r < tblSQLProjectionPreExecution.Rows.Count; r++)
            {
                tblSQLProjectionPreExecution.Rows[r].Cells[0].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 4;
                tblSQLProjectionPreExecution.Rows[r].Cells[1].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 4;
                tblSQLProjectionPreExecution.Rows[r].Cells[2].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 4;
                tblSQLProjectionPreExecution.Rows[r].Cells[3].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 4;
            }
        }

        /// <summary>
        /// Writes one column per entry of ProjectionStats.Total, starting at cell 1 because cell 0
        /// is not written here. Rows 1 to 3 hold the display name, the original value and the
        /// projected value. The total table shows whole numbers with group separators, so 1234567
        /// prints as "1,234,567". The pre-execution table first passes each value through
        /// GetPerProjectinValue and shows two decimals. Each table needs at least four rows and
        /// more cells than there are Total entries.
        /// </summary>
        private void DisplaySQLProjection(WorkloadSQL aSQL)
        {

            // Cell visibility and widths are settled before any text is written.
            AjustSQLProjectTableCellWith();
                
            double perValue;

            for (int i = 0; i < aSQL.ProjectionStats.Total.Count; i++)
            {
                tblSQLProjectionTotal.Rows[1].Cells[i + 1].Text = aSQL.ProjectionStats.Total[i].DisplayName.ToString();
                tblSQLProjectionTotal.Rows[2].Cells[i + 1].Text = String.Format("{0:N0}", aSQL.ProjectionStats.Total[i].Original);
                tblSQLProjectionTotal.Rows[3].Cells[i + 1].Text = String.Format("{0:N0}", aSQL.ProjectionStats.Total[i].Project);

                tblSQLProjectionPreExecution.Rows[1].Cells[i + 1].Text = aSQL.ProjectionStats.Total[i].DisplayName.ToString();
                // The same original and projected values are turned into per-execution figures
                // here, so both tables draw on one source.
                perValue = aSQL.GetPerProjectinValue(aSQL.ProjectionStats.Total[i].Original);
                tblSQLProjectionPreExecution.Rows[2].Cells[i + 1].Text = String.Format("{0:N2}", perValue);
                perValue = aSQL.GetPerProjectinValue(aSQL.ProjectionStats.Total[i].Project);
                tblSQLProjectionPreExecution.Rows[3].Cells[i + 1].Text = String.Format("{0:N2}", perValue);
            }

            // The resource string is used as a format pattern, with the total execution count
            // filling its placeholder.
            celProjectionTotal.Text = String.Format(rcUIA.Projection_Total, aSQL.NumOfExecution.Total);
        }

        /// <summary>
        /// Copies the current set and gen, then gives each new collections so the set passed on
        /// holds just this gen, and the gen just the statement at index ImpactedSQLCount, which
        /// must lie within CurrentGen.SQLs. The handler's result is returned, or null when
        /// OnLoadSQLRecommandedIndexList has no handler.
        /// </summary>
        private Set LoadSQLRecommandedIndexList()
        {
            Set laSet;
            Gen laGen;

            laSet = CurrentSet.IDCopy();
            laGen = CurrentGen.IDCopy();

            laSet.Gens = new Gens();
            laGen.SQLs = new WorkloadSQLs();
            laSet.Gens.Add(laGen);

            // ImpactedSQLCount is used as an index into the current gen's statements, not as a
            // count.
            WorkloadSQL laSQL = CurrentGen.SQLs[ImpactedSQLCount].IDCopy();
            laGen.SQLs.Add(laSQL);

            if (OnLoadSQLRecommandedIndexList != null)
            {
                return OnLoadSQLRecommandedIndexList(laSet);
            }

            return null;
        }

        /// <summary>
        /// This uses the same single-statement set as the recommended index list, but passes it to
        /// OnGetSQLDetails. It returns null when no handler is attached.
        /// </summary>
        private Set GetSQLDetails()
        {
            Set lSet = CurrentSet.IDCopy();

            Gen lGen = CurrentGen.IDCopy();
            // The statement is picked by the same ImpactedSQLCount index as in
            // LoadSQLRecommandedIndexList.
            WorkloadSQL lWorkloadSQL = CurrentGen.SQLs[ImpactedSQLCount].IDCopy();

            lSet.Gens = new Gens();
            lGen.SQLs = new WorkloadSQLs();
            lSet.Gens.Add(lGen);
            lGen.SQLs.Add(lWorkloadSQL);
            
            if (OnGetSQLDetails != null)
            {
                return OnGetSQLDetails(lSet);
            }

            return null;
        }

        /// <summary>
        /// The header text is set only while the impacted-SQL detail band is visible; the number
        /// shown is the count of all statements in the current gen.
        /// </summary>
        private void lblImpactedSQL_HeaderContent_BeforePrint(object sender,
            System.Drawing.Printing.PrintEventArgs e)
        {
            if (dtlImpactSQL.Visible)
            {
                lblImpactedSQL_HeaderContent.Text = CurrentGen.SQLs.Count.ToString() + " Imapcted SQL Indexes";
            }
        }

        /// <summary>
        /// Collapses the panel and hides its existing children, then, for non-empty plan XML,
        /// renders the plan into images sized to the panel width and stacks one auto-sized picture
        /// box per image inside a new container panel. The container gets 20 extra units of height
        /// and the width of panOrgPlan, and the panel takes the container's height. Example: images
        /// 300 and 200 high get tops 0 and 300, and the container ends at 520. Empty or null XML
        /// leaves the panel at height 0 with every child hidden.
        /// </summary>
        private void UpdateSQLDetailsPlans(XRPanel aPanel, string aPlanXML)
        {
            XRPanel laPanContainer = new XRPanel();
            Image[] laImages = null;
            laPanContainer.HeightF = 0;
            aPanel.HeightF = 0;

            // Controls left by earlier calls are zeroed and hidden rather than removed, so only
            // the container added below shows.
            foreach (XRControl lCtrl in aPanel.Controls)
            {
                lCtrl.Height = 0;
                lCtrl.Visible = false;
            }
            if (string.IsNullOrEmpty(aPlanXML))
            {
                return;
            }


            TSQL lTSQL;
            int liCount;
            XRPictureBox lXRPicCtrl;
            if (!string.IsNullOrEmpty(aPlanXML))
            {
                lTSQL = new TSQL();
                lTSQL.PlanXML = aPlanXML;
                laImages = ZenmeMex.Common.PlanImageArrayHelper.GetPlanImageArray((int)aPanel.WidthF, aPlanXML);
                for (liCount = 0; liCount < laImages.Length; liCount++)
                {
                    lXRPicCtrl = null;
                    lXRPicCtrl = new XRPictureBox();
                    laPanContainer.Controls.Add(lXRPicCtrl);
                    lXRPicCtrl.Image = (Image)laImages[liCount];
                    lXRPicCtrl.Sizing = DevExpress.XtraPrinting.ImageSizeMode.AutoSize;
                    // Each picture is placed at the container's current height, and the container
                    // then grows by that picture's height, stacking the images top to bottom.
                    lXRPicCtrl.Top = laPanContainer.Height;
                    lXRPicCtrl.Left = 0;
                    laPanContainer.Height = laPanContainer.Height + lXRPicCtrl.Height;
                    lXRPicCtrl.Visible = true;
                }
            }

            // The 20 units are added after the last image as bottom padding before the panel takes
            // the container's height.
            laPanContainer.Height = laPanContainer.Height + 20;
            aPanel.Controls.Add(laPanContainer);
            laPanContainer.Location = new Point(0, 0);
            laPanContainer.Width = panOrgPlan.Width;
            laPanContainer.BringToFront();
            aPanel.Height = laPanContainer.Height;
        }

        /// <summary>
        /// The current row of the other-stats band is read as a KeyValueString, and its key and
        /// value go into the name and value cells.
        /// </summary>
        private void dtlOtherStatDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            KeyValueString lStat = this.dtlOtherStat.GetCurrentRow() as KeyValueString;
            celStatColumnName.Text = lStat.Key;
            celStatValue.Text = lStat.Value;
        }

        /// <summary>
        /// The table cell joins schema and table with a dot, such as "dbo.Orders"; columns and
        /// index type use the index's own string forms.
        /// </summary>
        private void dtlSQLRecommendIndexDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            RecommendedIndex laIndex = this.dtlSQLRecommendIndex.GetCurrentRow() as RecommendedIndex;
            celSQLIndexName.Text = laIndex.Name;
            celSQLIndexTable.Text = laIndex.TableSchema + "." + laIndex.TableName;
            celSQLIndexColumn.Text = laIndex.ColumnsString;
            celSQLIndexType.Text = laIndex.IndexTypeString;
        }

        #region Summary

        /// <summary>
        /// With a non-null gen, stores its total stat in FStat and, if that stat is non-null,
        /// stores its goal in FGoal and bolds the matching labels. Cost bolds the cost label, IO
        /// the IO label, CPU the CPU label, and Balance both CPU and IO. Each case also sets the
        /// other labels to regular, so switching goals clears earlier bolding. A null gen leaves
        /// FStat and FGoal as they were.
        /// </summary>
        public void UpdateSummary(Gen gen)
        {
            if (gen != null)
            {
                FStat = gen.Stat.Total;
                if (FStat != null)
                {
                    FGoal = gen.Goal;
                    switch (FGoal)
                    {
                        case Goal.Cost:
                            lblCostImproments.Font = new System.Drawing.Font(lblCostImproments.Font, System.Drawing.FontStyle.Bold);
                            lblCPUImprovement.Font = new System.Drawing.Font(lblCPUImprovement.Font , System.Drawing.FontStyle.Regular);
                            lblIOImprovement.Font = new System.Drawing.Font(lblIOImprovement.Font , System.Drawing.FontStyle.Regular);
                            break;
                        case Goal.Balance:
                            lblCostImproments.Font = new System.Drawing.Font(lblCostImproments.Font  , System.Drawing.FontStyle.Regular);
                            lblCPUImprovement.Font = new System.Drawing.Font(lblCPUImprovement.Font  , System.Drawing.FontStyle.Bold);
                            lblIOImprovement.Font = new System.Drawing.Font(lblIOImprovement.Font , System.Drawing.FontStyle.Bold);
                            break;
                        case Goal.IO:
                            lblCostImproments.Font = new System.Drawing.Font(lblCostImproments.Font , System.Drawing.FontStyle.Regular);
                            lblCPUImprovement.Font = new System.Drawing.Font(lblCPUImprovement.Font , System.Drawing.FontStyle.Regular);
                            lblIOImprovement.Font = new System.Drawing.Font(lblIOImprovement.Font  , System.Drawing.FontStyle.Bold);
                            break;
                        case Goal.CPU:
                        lblCostImproments.Font = new System.Drawing.Font(lblCostImproments.Font  , System.Drawing.FontStyle.Regular);
                        lblCPUImprovement.Font = new System.Drawing.Font(lblCPUImprovement.Font , System.Drawing.FontStyle.Bold);
                        lblIOImprovement.Font = new System.Drawing.Font(lblIOImprovement.Font , System.Drawing.FontStyle.Regular);
                            break;
                    }
                }
            }
            // The chart is redrawn in every case, including a null gen, using whatever FStat now
            // holds.
            this.UpdateSummary();
        }
        /// <summary>
        /// The chart needs at least four series; index 0 holds Cost, 1 CPU, 2 IO, and 3 is only
        /// cleared here, never filled.
        /// </summary>
        private DevExpress.XtraCharts.Series SeriesPrimary
        {
            get { return devExpressReportChartSummary.Series[0]; }
        }

        private DevExpress.XtraCharts.Series SeriesSecondary1
        {
            get { return devExpressReportChartSummary.Series[1]; }
        }

        private DevExpress.XtraCharts.Series SeriesSecondary2
        {
            get { return devExpressReportChartSummary.Series[2]; }
        }

        private DevExpress.XtraCharts.Series SeriesSecondary3
        {
            get { return devExpressReportChartSummary.Series[3]; }
        }

        private DevExpress.XtraCharts.XYDiagram Diagram(DevExpressReportChart cc)
        {
            return (DevExpress.XtraCharts.XYDiagram)cc.Diagram;
        }

        private DevExpress.XtraCharts.AxisY AxisY
        {
            get { return Diagram(devExpressReportChartSummary).AxisY; }
        }
        
        /// <summary>
        /// Clears the chart, then adds one point per goal (Cost, CPU, IO) while tracking the
        /// largest gain and deepest loss, both starting at 0. A largest gain above 0.35 sets the Y
        /// maximum to 100, otherwise to 50, so 0.4 gives 100 and 0.2 gives 50. A loss below -0.35
        /// sets the minimum to loss times 100 minus 10, so -0.5 gives -60. A smaller loss gives
        /// -50, and with no loss the minimum from Clear stays. With null FStat the chart is left
        /// empty.
        /// </summary>
        private void UpdateSummary()
        {
            Clear();
            if (FStat != null)
            {
                double lMaxChange = 0;
                double lMinChange = 0;
                Assign(SeriesPrimary, FStat, Goal.Cost, ref lMaxChange, ref lMinChange);
                Assign(SeriesSecondary1, FStat, Goal.CPU, ref lMaxChange, ref lMinChange);
                Assign(SeriesSecondary2, FStat, Goal.IO, ref lMaxChange, ref lMinChange);
                DevExpress.XtraCharts.XYDiagram lXYDiag = ((DevExpress.XtraCharts.XYDiagram)this.devExpressReportChartSummary.Diagram);
                lXYDiag.AxisY.Range.MaxValueSerializable = lMaxChange > .35  ? "100" : "50";
                if (lMinChange < 0)
                {
                    // Negative bars make the X-axis line transparent; with none it is drawn black.
                    lXYDiag.AxisX.Color = System.Drawing.Color.Transparent;
                    if (lMinChange < -.35)
                    {
                        lMinChange = lMinChange * 100 - 10;
                        lXYDiag.AxisY.Range.MinValue = lMinChange.ToString();
                    }
                    else
                    {
                        lXYDiag.AxisY.Range.MinValue = "-50";
                    }
                }
                else
                {
                    lXYDiag.AxisX.Color = System.Drawing.Color.Black;
                }
            }
        }

        /// <summary>
        /// Empties all four series and resets the Y range to UIAUtil.ChartYMin and ChartYMax, so
        /// limits from an earlier draw do not carry over.
        /// </summary>
        public void Clear()
        {
            SeriesPrimary.Points.Clear();
            SeriesSecondary1.Points.Clear();
            SeriesSecondary2.Points.Clear();
            SeriesSecondary3.Points.Clear();
            AxisY.Range.SetMinMaxValues(UIAUtil.ChartYMin, UIAUtil.ChartYMax);
        }

        /// <summary>
        /// An improvement plots the reduce value as positive; otherwise the change value is negated
        /// so a worse result plots below zero. The point's argument is the goal's display text,
        /// which is the X label that the custom label drawing compares against. The bar is green
        /// for an improvement and red otherwise. The running extremes are updated by reference: a
        /// change of 0.2 with a maximum of 0.1 raises the maximum to 0.2, a change of -0.4 with a
        /// minimum of 0 lowers the minimum to -0.4, and zero changes neither.
        /// </summary>
        static private void Assign(DevExpress.XtraCharts.Series series, GoalStat stat, Goal goal, ref double aMaxChange, ref double aMinChange)
        {
            double lChange = 0;
            if (stat.IsBetter(goal))
            {
                lChange = stat.GetReduceValue(goal);
            }
            else
            {
                lChange = -1 * stat.GetChangeValue(goal);
            }

            series.LegendText = SQLWorkloadString.ToDisplayText(goal);
            series.Points.Add(new DevExpress.XtraCharts.SeriesPoint(series.LegendText, SQLWorkloadString.ToPercent(lChange)));
            series.View.Color = stat.IsBetter(goal) ? SQLWorkloadDraw.Green : SQLWorkloadDraw.Red;
            if (lChange >= 0)
            {
                if (lChange > aMaxChange)
                {
                    aMaxChange = lChange;
                }
            }
            else
            {
                if (lChange < aMinChange)
                {
                    aMinChange = lChange;
                }
            }
        }
        #endregion

        #region Chart SetLabel

        /// <summary>
        /// Before printing, the X-axis labels are tilted -30 degrees and antialiased.
        /// </summary>
        private void devExpressReportChart1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            SetChartLabelDisplay();    
        }

        private void SetChartLabelDisplay()
        {
            DevExpress.XtraCharts.XYDiagram lDiag = (DevExpress.XtraCharts.XYDiagram)this.devExpressReportChartSummary.Diagram;
            lDiag.AxisX.Label.Angle = -30;
            lDiag.AxisX.Label.Antialiasing = true;
        }

        /// <summary>
        /// Leaves Y-axis labels alone and bolds the X labels that match the goal stored in FGoal,
        /// in line with the label bolding in UpdateSummary(Gen). For Balance, unless
        /// IsDebugBanlanceCost returns true, the CPU and IO labels are bolded; for any other goal,
        /// only the label equal to that goal's display text. A null axis value compares as an empty
        /// string.
        /// </summary>
        private void devExpressReportChart1_CustomDrawAxisLabel(object sender, DevExpress.XtraCharts.CustomDrawAxisLabelEventArgs e)
        {
            AxisBase laAxis = e.Item.Axis;
            if (laAxis is AxisY)
            {
                return;
            }
            if (laAxis is AxisX)
            {
                string laAxisName = e.Item.AxisValue == null ? string.Empty : e.Item.AxisValue.ToString();
                if (FGoal == Goal.Balance && !SQLWorkloadUtil.IsDebugBanlanceCost())
                {
                    if (laAxisName == SQLWorkloadString.ToDisplayText(Goal.CPU))
                    {
                        e.Item.Font = new System.Drawing.Font(e.Item.Font, System.Drawing.FontStyle.Bold);
                    }

                    if (laAxisName == SQLWorkloadString.ToDisplayText(Goal.IO))
                    {
                        e.Item.Font = new System.Drawing.Font(e.Item.Font, System.Drawing.FontStyle.Bold);
                        return;
                    }
                }
                else
                {
                    if (laAxisName == SQLWorkloadString.ToDisplayText(FGoal))
                    {
                        e.Item.Font = new System.Drawing.Font(e.Item.Font, System.Drawing.FontStyle.Bold);
                    }
                }
            }
        }

        #endregion
    }
}
