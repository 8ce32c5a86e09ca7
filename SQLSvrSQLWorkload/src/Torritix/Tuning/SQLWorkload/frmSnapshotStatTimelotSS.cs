/*
 * Extends frmSnapshotStat with a read-only Date column in the timeslot grid and fills each of its
 * cells with the short date of the snapshot's Start when the cell is drawn. The grid layout is
 * loaded from a layout resource at construction and saved on close under the same XML name. Init
 * and value formatting follow the same sequence as the other snapshot-stat forms: base init, then
 * captions, then best fit, and per-goal format strings with a base fallback.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

using Torritix.Tuning.Common;
using Torritix.Tuning.Common.ConnectionPool;
using Torritix.Tuning.Common.Resources;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.SQLSvr.Business;
using Torritix.Tuning.SQLSvr.Business.Common;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

namespace Torritix.Tuning.SQLWorkload
{
    /// <summary>
    /// Summary description for frmSnapshotStatTimelotSS.
    /// </summary>
    public class frmSnapshotStatTimelotSS : frmSnapshotStat
    {
        /// <summary>
        /// One key is used for both loading and saving, so both refer to the same layout.
        /// </summary>
        private const string C_ListSnapshotsView = "UIASnapshotListFrom.xml";
        /// <summary>
        /// Kept as a field so the draw handler can recognise the column by reference.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmSnapshotStatTimelotSS()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Skipped in the designer, so no column is added and no layout is loaded there.
            if (!DesignMode)
            {
                this.Icon = TCommon.GetProductIcon();
                // The Date column is added before the layout loads, so the loaded layout can apply
                // to it too.
                this.TimeslotView.Columns.Add(GetAddColumn());
                SaveLoadLayout.LoadGridView(TSqlsvrCommon.LayoutResourceManager, (GridView)this.TimeslotView, C_ListSnapshotsView);
                ((GridView)this.TimeslotView).CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(TimeslotView_CustomDrawCell);
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn GetAddColumn()
        {
            // Each call makes a new column and overwrites the field; the constructor calls it
            // once.
            gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnDate.Caption = "Date";
            // Whatever value is bound through this field, the draw handler replaces the shown
            // text.
            gridColumnDate.FieldName = "FDate";
            gridColumnDate.Name = "gridColumnDate";
            gridColumnDate.OptionsColumn.AllowEdit = false;
            gridColumnDate.OptionsColumn.ReadOnly = true;
            gridColumnDate.Visible = true;
            // Places the column at visible position 12 unless the loaded layout moves it.
            gridColumnDate.VisibleIndex = 12;
            gridColumnDate.Width = 80;
            return gridColumnDate;
        }

        private void TimeslotView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Cells in all other columns are drawn unchanged.
            if (e.Column == gridColumnDate)
            {
                SnapshotStat _Snap = this.TimeslotView.GetRow(e.RowHandle) as SnapshotStat;
                if (_Snap != null)
                {
                    // Both the value and the text use the current culture's short date format for
                    // Start.
                    e.CellValue = _Snap.Start.ToShortDateString();
                    e.DisplayText = _Snap.Start.ToShortDateString();
                }
            }
        }

        /// <summary>
        /// Saving on close keeps the user's column changes for the next load under the same key.
        /// </summary>
        private void frmSnapshotStatPA_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveLoadLayout.SaveGridView((GridView)this.TimeslotView, C_ListSnapshotsView);
        }

        /// <summary>
        /// Init the user control
        /// </summary>
        /// <param name="FData"></param>
        /// <param name="aChartShowOptionalSeries"></param>
        public override void Init(List<SnapshotStat> FData, bool forTimeslot, bool CanClickChart, bool aShowTotalSQLCount, Dictionary<CriteriaGraphData, bool> aChartShowOptionalSeries)
        {
            // The base loads the data before the captions are updated and the columns are sized.
            base.Init(FData, forTimeslot, CanClickChart, aShowTotalSQLCount, aChartShowOptionalSeries);

            //Updated caption
            ColumnCaption();
            BestFitAllColumn();
 
        }

        /// <summary>
        /// Updated the value string by the column's format string
        /// </summary>
        /// <param name="aCellValue"></param>
        /// <param name="aGoal"></param>
        /// <returns></returns>
        protected override string CustomFormatValue(double aCellValue, CriteriaGraphData aGoal)
        {
            // A goal with format "0.0" turns 2.46 into "2.5"; goals without a format go to the
            // base.
            if ((FColumnsValueFormatStr != null) && FColumnsValueFormatStr.ContainsKey(aGoal))
                return aCellValue.ToString(FColumnsValueFormatStr[aGoal]);
            else
                return base.CustomFormatValue(aCellValue, aGoal);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Own components are released only when disposing; the base dispose always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ChartView
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.Appearance.Options.UseBackColor = true;
            // 
            // frmSnapshotStatPA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 266);
            this.Name = "frmSnapshotStatPA";
            this.Text = "frmSnapshotStatPA";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSnapshotStatPA_FormClosed);
            this.ResumeLayout(false);
            
        }
        #endregion
    }
}
