/*
 * Extends frmSnapshotStat so that, when ShowSharedSQL is set, one reserved snapshot ID is treated
 * as a special shared-SQL row. That row is shown as "Shared SQL", is left out of select-all, and
 * gets its own check editor in the select column. Other rows get one of two radio editors
 * depending on their Selected state. Cell values use a per-goal format string from
 * FColumnsValueFormatStr when one exists, otherwise the base formatting. The flag is read on each
 * call, so changing it only affects later calls.
 */
using System;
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
    /// Summary description for frmSnapshotStatSS.
    /// </summary>
    public class frmSnapshotStatSS : frmSnapshotStat
    {
        /// <summary>
        /// Defaults to false, so all the shared-SQL handling below stays off until ShowSharedSQL is
        /// set.
        /// </summary>
        private bool FShowSharedSQL = false;

        /// <summary>
        /// Indicates whether to show shared sql
        /// </summary>
        public bool ShowSharedSQL
        {
            get
            {
                return FShowSharedSQL;
            }
            set
            {
                FShowSharedSQL = value;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmSnapshotStatSS()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent so the inherited grid exists before the handler is
            // attached; the cast requires TimeslotView to be a GridView.
            this.Icon = TCommon.GetProductIcon();
            ((GridView)this.TimeslotView).CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(gridView1_CustomRowCellEdit);
        }

        /// <summary>
        /// Override the selectall function
        /// </summary>
        /// <param name="b"></param>
        /// <param name="aCurrentFocusSnapID"></param>
        protected override void SelectAll(bool b, string aCurrentFocusSnapID)
        {
            // With the flag off, the focus ID is ignored and the base select-all runs.
            if (FShowSharedSQL)
            {
                // If the focused row is the shared-SQL row, nothing changes; otherwise every other
                // row gets Selected = b. The ID must not be null here.
                if (!aCurrentFocusSnapID.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
                    foreach (SnapshotStat s in this.DataSource)
                    {
                        // The shared-SQL row keeps whatever selection state it already had.
                        if (!s.ID.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
                            s.Selected = b;
                    }
            }
            else
                base.SelectAll(b);                            
        }

        /// <summary>
        /// Update the display name
        /// </summary>
        /// <param name="aOrgName"></param>
        /// <returns></returns>
        protected override string CustomDisplayName(string aOrgName)
        {
            // Only an exact match of the reserved ID is renamed; null, empty and all other names
            // go to the base.
            if (FShowSharedSQL && !string.IsNullOrEmpty(aOrgName) && aOrgName.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
                return "Shared SQL";
            else
                return base.CustomDisplayName(aOrgName);
        }

        /// <summary>
        /// Update the value format string
        /// </summary>
        /// <param name="aCellValue"></param>
        /// <param name="aGoal"></param>
        /// <returns></returns>
        protected override string CustomFormatValue(double aCellValue, CriteriaGraphData aGoal)
        {
            // A goal mapped to "N2" turns 1234.5 into "1,234.50" (the separators depend on the
            // culture); goals with no entry use the base format.
            if ((FColumnsValueFormatStr != null) && FColumnsValueFormatStr.ContainsKey(aGoal))
                return aCellValue.ToString(FColumnsValueFormatStr[aGoal]);
            return base.CustomFormatValue(aCellValue, aGoal);
        }

        /// <summary>
        /// Init the user control
        /// </summary>
        /// <param name="FData"></param>
        /// <param name="aChartShowOptionalSeries"></param>
        public override void Init(List<SnapshotStat> FData, bool forTimeslot, bool CanClickChart, bool aShowTotalSQLCount, Dictionary<CriteriaGraphData, bool> aChartShowOptionalSeries)
        {
            // The base sets up the data first, so the caption update and the best-fit step work on
            // the loaded grid.
            base.Init(FData, forTimeslot, CanClickChart, aShowTotalSQLCount, aChartShowOptionalSeries);

            //Updated caption
            ColumnCaption();
            BestFitAllColumn();
 
        }

        /// <summary>
        /// Update the customised row cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Only the select column gets a custom editor; all other columns keep their defaults.
            if (e.Column == gridColumnSelect)
            {
                // The "as" cast gives null for rows that are not SnapshotStat, and those rows keep
                // the default editor.
                SnapshotStat _Snap = this.TimeslotView.GetRow(e.RowHandle) as SnapshotStat;
                if (_Snap != null)
                {
                    // The shared-SQL row always gets the check editor, whatever its Selected
                    // state.
                    if (_Snap.ID.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
                    {
                        e.RepositoryItem = this.repositoryItemCheckEdit1;
                        return;
                    }

                    // The editor follows Selected, so it switches when the row's selection
                    // changes.
                    if (_Snap.Selected)
                    {
                        e.RepositoryItem = this.radioGroupSelected;
                        return;
                    }
                    else
                    {
                        e.RepositoryItem = this.radioItemGroup;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose; the base dispose
            // always runs.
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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSnapshotStatSS));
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
            this.Name = "frmSnapshotStatSS";
            this.Text = "frmTimeslot";
            this.ResumeLayout(false);
            
        }
        #endregion
    }
}
