/*
 * Fills the per-SQL detail sections and the summary chart of the index-optimization report. The
 * projection tables switch between six and four equal-width data cells depending on whether the
 * workload was collected from a file, then receive projected totals and per-execution values. Two
 * builders send the delegates a trimmed copy of the current set that holds only the current
 * generation and the SQL at ImpactedSQLCount. Plan images are stacked into a panel, and
 * BeforePrint handlers fill detail rows from the band's current row object. UpdateSummary(Gen)
 * stores the generation's stat and goal, which the chart plotting and the X-axis label drawing
 * later read.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;

using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.DevExpressCtrls;
using System.Drawing.Printing;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class rptOptimzeIndexesReport : DevExpressXtraReport
    {
        #region AJustSQLProjectCellWith
        /// <summary>
        /// Data rows of both projection tables are split evenly across the table width: six cells
        /// when the source is File, four otherwise. The extra cells are shown or hidden to match.
        /// Nothing changes when CurrentSet or its CollectCriteria is null. For example, a 600-wide
        /// table gets cells of 100 each for a file source and 150 each otherwise.
        /// </summary>
        private void AjustSQLProjectTableCellWith()
        {
            if (CurrentSet == null || CurrentSet.CollectCriteria == null)
                return;

            if (CurrentSet.CollectCriteria.Source == CollectSource.File)
            {
                
                xrTableCell22.Visible=true;
                xrTableCell23.Visible=true;
                xrTableCell24.Visible=true;
                xrTableCell27.Visible=true;
                
                xrTableCell32.Visible=true;
                xrTableCell37.Visible=true;

                xrTableCell25.Visible=true;
                xrTableCell38.Visible=true;
                xrTableCell39.Visible=true;

                xrTableCell41.Visible=true;
                xrTableCell42.Visible=true;
                xrTableCell43.Visible=true;

                // The loop starts at 1, so row 0 keeps its designer layout and only the rows below
                // it are resized.
                for (int i=1; i< tblSQLProjectionTotal.Rows.Count; i++)
                {
                    //tablecell width = tablecell.SizeF.width / new model's tablecell count, model tablecellcount =Table cellcount
                    tblSQLProjectionTotal.Rows[i].Cells[0].WidthF = tblSQLProjectionTotal.SizeF.Width / 6; 
                    tblSQLProjectionTotal.Rows[i].Cells[1].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[i].Cells[2].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[i].Cells[3].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[i].Cells[4].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                    tblSQLProjectionTotal.Rows[i].Cells[5].WidthF = tblSQLProjectionTotal.SizeF.Width / 6;
                }

                for (int i = 1; i < tblSQLProjectionPreExecution.Rows.Count; i++)
                {
                    //tablecell width = tablecell.SizeF.width / new model's tablecell count, model tablecellcount =Table cellcount
                    tblSQLProjectionPreExecution.Rows[i].Cells[0].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6; 
                    tblSQLProjectionPreExecution.Rows[i].Cells[1].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[i].Cells[2].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[i].Cells[3].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[i].Cells[4].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                    tblSQLProjectionPreExecution.Rows[i].Cells[5].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 6;
                }
            }
            else
            {
                
                xrTableCell22.Visible=false;
                xrTableCell23.Visible=false;
                xrTableCell24.Visible=false;
                xrTableCell27.Visible=false;
                
                xrTableCell32.Visible=false;
                xrTableCell37.Visible=false;

                xrTableCell25.Visible=false;
                xrTableCell38.Visible=false;
                xrTableCell39.Visible=false;

                xrTableCell41.Visible=false;
                xrTableCell42.Visible=false;
                xrTableCell43.Visible=false;
                // Only the first four cells of each row are resized here. Any further cells keep
                // the width they already had.
                for (int i = 1; i < tblSQLProjectionTotal.Rows.Count; i++)
                {
                    //tablecell width = tablecell.SizeF.width / new model's tablecell count, model tablecellcount =Table cellcount
                    tblSQLProjectionTotal.Rows[i].Cells[0].WidthF = tblSQLProjectionTotal.SizeF.Width / 4; 
                    tblSQLProjectionTotal.Rows[i].Cells[1].WidthF = tblSQLProjectionTotal.SizeF.Width / 4;
                    tblSQLProjectionTotal.Rows[i].Cells[2].WidthF = tblSQLProjectionTotal.SizeF.Width / 4;
                    tblSQLProjectionTotal.Rows[i].Cells[3].WidthF = tblSQLProjectionTotal.SizeF.Width / 4;
                }

                for (int i = 1; i < tblSQLProjectionPreExecution.Rows.Count; i++)
                {
                    tblSQLProjectionPreExecution.Rows[i].Cells[0].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 4; 
                    tblSQLProjectionPreExecution.Rows[i].Cells[1].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 4;
                    tblSQLProjectionPreExecution.Rows[i].Cells[2].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 4;
                    tblSQLProjectionPreExecution.Rows[i].Cells[3].WidthF = tblSQLProjectionPreExecution.SizeF.Width / 4;
                }
            }         
        }
        #endregion
        #region SQL Projection, Top resource usage
        /// <summary>
        /// The layout is adjusted first, so the text lands in cells of the right count and size.
        /// Each entry of ProjectionStats.Total fills column i+1 of rows 1 to 3, and column 0 is
        /// never written. Both tables need at least Total.Count + 1 cells in those rows. The
        /// pre-execution table shows the same entries passed through GetPerProjectinValue.
        /// </summary>
        private void DisplaySQLProjection(WorkloadSQL aSQL)
        {
            AjustSQLProjectTableCellWith();
            //ProjectionStat
            for (int i = 0; i < aSQL.ProjectionStats.Total.Count; i++)
            {
                tblSQLProjectionTotal.Rows[1]. Cells[i+1].Text = aSQL.ProjectionStats.Total[i].DisplayName.ToString();
                // N0 rounds to a whole number with group separators, so 12345.6 prints as "12,346"
                // under an en-US culture.
                tblSQLProjectionTotal.Rows[2]. Cells[i+1].Text = string.Format("{0:N0}", aSQL.ProjectionStats.Total[i].Original);
                tblSQLProjectionTotal.Rows[3]. Cells[i+1].Text = string.Format("{0:N0}", aSQL.ProjectionStats.Total[i].Project);

                tblSQLProjectionPreExecution.Rows[1]. Cells[i + 1].Text = aSQL.ProjectionStats.Total[i].DisplayName.ToString();
                double v = aSQL.GetPerProjectinValue(aSQL.ProjectionStats.Total[i].Original);
                // N2 keeps two decimals for the per-execution value, so 3.14159 prints as "3.14".
                tblSQLProjectionPreExecution.Rows[2].Cells[i + 1].Text = string.Format("{0:N2}", v);
                v = aSQL.GetPerProjectinValue(aSQL.ProjectionStats.Total[i].Project);
                tblSQLProjectionPreExecution.Rows[3].Cells[i + 1].Text = string.Format("{0:N2}", v);
            }

            // The total execution count is inserted into the resource format string, and that
            // result becomes the caption of the projection section.
            celProjectionTotal.Text=  string.Format(rcUIA.Projection_Total, aSQL.NumOfExecution.Total);
        }
        #endregion

        #region getSet/get SQL information
        /// <summary>
        /// Builds the request sent to getSQLrecommandedIndexList: an ID copy of the current set
        /// holding one ID copy of the current generation, which in turn holds only the SQL at index
        /// ImpactedSQLCount. That index must be within CurrentGen.SQLs. Returns null when no
        /// delegate is assigned.
        /// </summary>
        Set LoadSQLRecommandedIndexList()
        {
            Set s = CurrentSet.IDCopy();
            Gen g = CurrentGen.IDCopy();
            // New empty collections are assigned, so the request carries exactly one generation
            // and one SQL, whatever IDCopy produced.
            s.Gens = new Gens();
            g.SQLs = new WorkloadSQLs();
            s.Gens.Add(g);
            WorkloadSQL current = CurrentGen.SQLs[ImpactedSQLCount].IDCopy();
            g.SQLs.Add(current);
            if (getSQLrecommandedIndexList != null)
            {
                return getSQLrecommandedIndexList(s);
            }
            return null;
        }

        /// <summary>
        /// Builds the same one-generation, one-SQL copy as LoadSQLRecommandedIndexList and passes
        /// it to getSQLdetaisl. Returns null when that delegate is unset.
        /// </summary>
        Set GetSQLDetails()
        {
            Set aDlgCurrentSet = CurrentSet.IDCopy();
            Gen g = CurrentGen.IDCopy();
            WorkloadSQL current = CurrentGen.SQLs[ImpactedSQLCount].IDCopy();
            aDlgCurrentSet.Gens=new Gens();
            g.SQLs=new WorkloadSQLs();
            aDlgCurrentSet.Gens.Add(g);
            g.SQLs.Add(current);
            if (getSQLdetaisl != null)
            {
                return getSQLdetaisl(aDlgCurrentSet);
            }
            return null;
        }
        #endregion

        #region Imapct SQL        
        /// <summary>
        /// The header counts every SQL in the current generation, and it is set only while the
        /// detail band is visible. Otherwise the label keeps its previous text.
        /// </summary>
        private void lblImpactedSQL_HeaderContent_BeforePrint(object sender, PrintEventArgs e)
        {
            if(this.dtlImpactSQL.Visible)
            {
                lblImpactedSQL_HeaderContent.Text=CurrentGen.SQLs.Count.ToString() + " Imapcted SQL Indexes";                
            }
        }
        #endregion
        #region Impact SQL Recommended Index Details,
        /// <summary>
        /// First collapses aPanel and hides every existing child at zero height, so a SQL without a
        /// plan leaves no space in the report. Plan images sized to the panel width are then
        /// stacked top to bottom in a new panel, which replaces the hidden content.
        /// </summary>
        private void UpdateSQLDetailsPlans(XRPanel aPanel, string aPlanXML)
        {
            XRPanel detailPanel = new XRPanel();
            Image[] images = null;
            detailPanel.HeightF = 0;
            aPanel.HeightF = 0;

            foreach (XRControl control in aPanel.Controls)
            {
                control.Height = 0;
                control.Visible = false;
            }
            // When the plan is empty the panel stays collapsed and no images are requested.
            if (string.IsNullOrEmpty(aPlanXML))
            {
                return;
            }

            TSQL sql = new TSQL();
            sql.PlanXML = aPlanXML;
            images = PlanImageArrayHelper.GetPlanImageArray((int)aPanel.WidthF, aPlanXML);
            for (int i = 0; i < images.Length; i++)
            {
                XRPictureBox aXRPictureBox = null;
                aXRPictureBox = new XRPictureBox();
                detailPanel.Controls.Add(aXRPictureBox);
                aXRPictureBox.Image = images[i];
                aXRPictureBox.Sizing = ImageSizeMode.AutoSize;
                // Each picture is placed at the running height. For images 300 and 200 high, the
                // tops are 0 and 300, and the total height reaches 500.
                aXRPictureBox.Top = detailPanel.Height;
                aXRPictureBox.Left = 0;
                detailPanel.Height = detailPanel.Height + aXRPictureBox.Height;
                aXRPictureBox.Visible = true;
            }      
            // Adds 20 units of padding below the last image. In the example above the panel ends
            // at 520.
            detailPanel.Height = detailPanel.Height + 20;
            aPanel.Controls.Add(detailPanel);
            detailPanel.Location = new Point(0, 0);
            // The width comes from panOrgPlan, not from aPanel, while the images were sized by
            // aPanel's width.
            detailPanel.Width = panOrgPlan.Width;
            // BringToFront places the new panel above the hidden zero-height children that remain
            // in aPanel.
            detailPanel.BringToFront();
            // The outer panel grows back to exactly the stacked height, undoing the collapse done
            // at the start.
            aPanel.Height = detailPanel.Height;
        }

        private void dtlOtherStatDetail_BeforePrint(object sender, PrintEventArgs e)
        {
            // The current row is cast with as, and its key and value fill the two cells of the
            // statistic row.
            KeyValueString item = dtlOtherStat.GetCurrentRow() as KeyValueString;
            celStatColumnName.Text = item.Key;
            celStatValue.Text = item.Value;
        }

        private void dtlSQLRecommendIndexDetail_BeforePrint(object sender, PrintEventArgs e)
        {
            // The table cell joins schema and table name with a dot, for example "dbo.Orders".
            RecommendedIndex item = dtlSQLRecommendIndex.GetCurrentRow() as RecommendedIndex;
            celSQLIndexName.Text = item.Name;
            celSQLIndexTable.Text = item.TableSchema + "." + item.TableName;
            celSQLIndexColumn.Text = item.ColumnsString;
            celSQLIndexType.Text = item.IndexTypeString;
        }
        #endregion
        #region Summary
        /// <summary>
        /// Stores the generation's total stat in FStat. When that stat is present, it also stores
        /// the goal and bolds the improvement labels that belong to it: Duration bolds both the CPU
        /// and IO labels. A goal outside the four cases leaves the fonts unchanged. When gen is
        /// null, FStat keeps its earlier value. The chart is redrawn from FStat in every case.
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
                            // Each new Font is built from the label's current font, so family and
                            // size stay the same and only the style changes.
                            lblCostImproments.Font = new Font(lblCostImproments.Font, FontStyle.Bold);
                            lblCPUImprovement.Font = new Font(lblCPUImprovement.Font, FontStyle.Regular);
                            lblIOImprovement.Font = new Font(lblIOImprovement.Font, FontStyle.Regular);
                            break;
                        case Goal.Duration:
                            lblCostImproments.Font = new Font(lblCostImproments.Font, FontStyle.Regular);
                            lblCPUImprovement.Font = new Font(lblCPUImprovement.Font, FontStyle.Bold);
                            lblIOImprovement.Font = new Font(lblIOImprovement.Font, FontStyle.Bold);
                            break;
                        case Goal.CPU:
                            lblCostImproments.Font = new Font(lblCostImproments.Font, FontStyle.Regular);
                            lblCPUImprovement.Font = new Font(lblCPUImprovement.Font, FontStyle.Bold);
                            lblIOImprovement.Font = new Font(lblIOImprovement.Font, FontStyle.Regular);
                            break;
                       case Goal.IO:
                            lblCostImproments.Font = new Font(lblCostImproments.Font, FontStyle.Regular);
                            lblCPUImprovement.Font = new Font(lblCPUImprovement.Font, FontStyle.Regular);
                            lblIOImprovement.Font = new Font(lblIOImprovement.Font, FontStyle.Bold);
                            break;
                    }
                }
            }
            UpdateSummary();

        }
        /// <summary>
        /// The series properties index the chart by position, so the chart must hold at least four
        /// series, because Clear touches all four.
        /// </summary>
        private Series SeriesPrimary
        {
            get
            {
                return devExpressReportChartSummary.Series[0];
            }
        }

        private Series SeriesSecondary1
        {
            get
            {
                return devExpressReportChartSummary.Series[1];
            }
        }

        private Series SeriesSecondary2
        {
            get
            {
                return devExpressReportChartSummary.Series[2];
            }
        }

        private Series SeriesSecondary3
        {
            get
            {
                return devExpressReportChartSummary.Series[3];
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the chart uses a diagram type other than
        /// XYDiagram.
        /// </summary>
        private XYDiagram Diagram(DevExpressReportChart cc)
        {
            return (XYDiagram)cc.Diagram;
        }

        private AxisY AxisY
        {
            get
            {
                return Diagram(this.devExpressReportChartSummary).AxisY;
            }
        }

        /// <summary>
        /// Clears the chart, then adds one point each for Cost, IO and CPU, while SeriesSecondary3
        /// stays empty. maxChange and minChange collect the largest positive and most negative
        /// values seen. The Y maximum becomes 100 when any gain exceeds 0.35, and 50 otherwise.
        /// </summary>
        private void UpdateSummary()
        {
            Clear();
            if (FStat != null)
            {
                double maxChange, minChange;
                maxChange = 0;
                minChange = 0;
                Assign(SeriesPrimary, FStat, Goal.Cost, ref maxChange, ref minChange);
                Assign(SeriesSecondary1, FStat, Goal.IO, ref maxChange, ref minChange);
                Assign(SeriesSecondary2, FStat, Goal.CPU, ref maxChange, ref minChange);
                XYDiagram aXYDiagram = (XYDiagram)this.devExpressReportChartSummary.Diagram;
                aXYDiagram.AxisY.Range.MaxValueSerializable = (maxChange > 0.35 ? "100" : "50");
                if (minChange < 0)
                {
                    // The X axis line is made transparent whenever any plotted value is negative,
                    // and it is drawn black otherwise.
                    aXYDiagram.AxisX.Color = Color.Transparent;
                    if (minChange < -0.35)
                    {
                        // Example: a minChange of -0.6 becomes -60 - 10 = -70, so the axis starts
                        // at -70. Any value between -0.35 and 0 uses the fixed "-50" instead.
                        minChange = minChange * 100 - 10;
                        aXYDiagram.AxisY.Range.MinValue = minChange.ToString();
                    }
                    else
                        aXYDiagram.AxisY.Range.MinValue = "-50";
                }
                else
                    aXYDiagram.AxisX.Color = Color.Black;

            }
        }

        /// <summary>
        /// Empties all four series and resets the Y range to the UIAUtil defaults. UpdateSummary
        /// calls it first, so points do not pile up across repeated calls.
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
        /// v is the reduction value when the stat is better for the goal, and the change value with
        /// its sign flipped otherwise. The legend text also serves as the point's argument, and the
        /// series is green or red by the same test. Because aMaxChange starts at 0 in
        /// UpdateSummary, a v of exactly 0 updates neither bound.
        /// </summary>
        private static void Assign(Series series, GoalStat stat, Goal goal, ref double aMaxChange, ref double aMinChange)
        {
            double v = 0;
            v = stat.IsBetter(goal) ? stat.GetReduceValue(goal) : -1 * stat.GetChangeValue(goal);
            series.LegendText = SQLWorkloadString.ToDisplayText(goal);
            series.Points.Add(new SeriesPoint(series.LegendText, new double[] { SQLWorkloadString.ToPercent(v) }));
            series.View.Color = stat.IsBetter(goal) ? SQLWorkloadDraw.Green : SQLWorkloadDraw.Red;
            if (v >= 0 && v > aMaxChange)
                aMaxChange = v;
            else if (v < 0 && v < aMinChange)
                aMinChange = v;
        }

        #endregion
        private void devExpressReportChart1_BeforePrint(object sender, PrintEventArgs e)
        {
            SetChartLabelDisplay();
        }
        /// <summary>
        /// X labels are rotated -30 degrees and antialiased. This is reapplied each time the chart
        /// prints.
        /// </summary>
        private void SetChartLabelDisplay()
        {
            XYDiagram diagram = (XYDiagram)devExpressReportChartSummary.Diagram;
            diagram.AxisX.Label.Angle = -30;
            diagram.AxisX.Label.Antialiasing = true;
        }
       

        /// <summary>
        /// Y labels are left as drawn. X labels are matched by their display text: under the
        /// Duration goal, with IsDebugBanlanceCost false, both the IO and CPU labels turn bold.
        /// Otherwise only the label for FGoal turns bold, which mirrors the label fonts chosen in
        /// UpdateSummary.
        /// </summary>
        private void devExpressReportChart1_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            AxisBase axis = e.Item.Axis;
            if (axis is AxisY)
            {
                return;
            }
            else if (axis is AxisX)
            {
                // A null axis value becomes an empty string, which matches no goal text, so that
                // label keeps its normal font.
                string v = e.Item.AxisValue == null ? string.Empty : e.Item.AxisValue.ToString();
                if (FGoal == Goal.Duration && !SQLWorkloadUtil.IsDebugBanlanceCost())
                {
                    if (v == SQLWorkloadString.ToDisplayText(Goal.IO))
                    {
                        e.Item.Font = new Font(e.Item.Font, FontStyle.Bold);
                    }
                    if (v == SQLWorkloadString.ToDisplayText(Goal.CPU))
                    {
                        e.Item.Font = new Font(e.Item.Font, FontStyle.Bold);
                        return;
                    }
                }
                else
                    if (v == SQLWorkloadString.ToDisplayText(FGoal))
                {
                    e.Item.Font = new Font(e.Item.Font, FontStyle.Bold);
                }
            }
        }
    }
}
