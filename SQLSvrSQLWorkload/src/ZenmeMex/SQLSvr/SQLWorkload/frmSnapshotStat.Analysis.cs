/*
 * Two grid forms built on frmSnapshotStat that change how its timeslot grid looks and behaves.
 * frmSnapshotStatTimelotSS adds a read-only Date column whose text is drawn from each row's Start
 * value, loads the saved grid layout when it is built and saves the layout when it closes.
 * frmSnapshotStatSS can treat one row, recognised by a fixed ID string, as shared SQL: that row is
 * left out of select-all, is shown under a friendlier name and gets a check box instead of a radio
 * editor. Both forms run the base Init and then set captions and fit columns, and both format
 * numbers with a per-goal format string when one is registered.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLWorkload;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.Utils.Win;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class frmSnapshotStatTimelotSS : frmSnapshotStat
    {
        /// <summary>
        /// One layout file name serves both the load in the constructor and the save on close, so
        /// the two always use the same stored layout.
        /// </summary>
        private const string C_ListSnapshotsView = "UIASnapshotListFrom.xml";
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
		private System.ComponentModel.IContainer components = null;

        public frmSnapshotStatTimelotSS()
            : base()
        {
 			InitializeComponent();

            // The icon, the extra column, the layout load and the draw hook run only at run time.
            if (!DesignMode)  // make sure we are NOT in design mode
            {
                this.Icon = TCommon.GetProductIcon();

                // adding column date
                TimeslotView.Columns.Add(GetAddColumn());
                // save/load grid layout
                SaveLoadLayout.LoadGridView(TSqlsvrCommon.LayoutResourceManager, TimeslotView, C_ListSnapshotsView);
                TimeslotView.CustomDrawCell += new RowCellCustomDrawEventHandler(TimeslotView_CustomDrawCell);
            }
        }

        private GridColumn GetAddColumn()
        {
			// The column is kept in a field so the draw handler can recognise it by reference.
			gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDate.Caption = "Date";
			gridColumnDate.FieldName = "FDate";
			gridColumnDate.Name = "gridColumnDate";
			gridColumnDate.OptionsColumn.AllowEdit = false;
			gridColumnDate.OptionsColumn.ReadOnly = true;
			gridColumnDate.Visible = true;
			// Position 12 places the date column after the columns the base grid already shows.
			gridColumnDate.VisibleIndex = 12;
			gridColumnDate.Width = 80;

            return gridColumnDate;
        }

        void TimeslotView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // This handler fires for every cell, so it returns early for all columns other than
            // the date column.
            if (e.Column == gridColumnDate)
            {
                SnapshotStat ss = this.TimeslotView.GetRow(e.RowHandle) as SnapshotStat;
                if (ss != null)
                {
                    // The value is the current culture's short date form of Start, with the time
                    // dropped, and it is set as both the cell value and the shown text.
                    e.CellValue = ss.Start.ToShortDateString();
                    e.DisplayText = ss.Start.ToShortDateString();
                }
            }
        }

        private void frmSnapshotStatPA_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosed fires only after closing can no longer be cancelled, so the layout is
            // saved once per real close.
            SaveLoadLayout.SaveGridView(TimeslotView, C_ListSnapshotsView);
        }

        public override void Init(List<SnapshotStat> FData, bool forTimeslot, bool CanClickChart, bool aShowTotalSQLCount, Dictionary<CriteriaGraphData, bool> aChartShowOptionalSeries)
        {
            // The base Init runs first so the grid has its data and columns before captions are
            // set and widths are fitted.
            base.Init(FData, forTimeslot, CanClickChart, aShowTotalSQLCount, aChartShowOptionalSeries);

            ColumnCaption();
            BestFitAllColumn();
        }

        protected override string CustomFormatValue(double aCellValue, CriteriaGraphData aGoal)
        {
            // Without a registered format for this goal, formatting falls back to the base class.
            // For example, a format of "N2" turns 1234.5 into "1,234.50" under an English culture.
            if (FColumnsValueFormatStr != null && FColumnsValueFormatStr.ContainsKey(aGoal))
            {
                return aCellValue.ToString(FColumnsValueFormatStr[aGoal]);
            }

            return base.CustomFormatValue(aCellValue, aGoal);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Appearance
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

    public class frmSnapshotStatSS : frmSnapshotStat
	{
        /// <summary>
        /// This defaults to false, and then select-all, display names and editors all behave as in
        /// the base form.
        /// </summary>
        private bool FShowSharedSQL;

        public bool ShowSharedSQL
        {
            get { return FShowSharedSQL; }
            set { FShowSharedSQL = value; }
        }

		private System.ComponentModel.IContainer components = null;

		public frmSnapshotStatSS()
            : base()
		{
 			InitializeComponent();

            this.Icon = TCommon.GetProductIcon();

            // hook for set check edit
            TimeslotView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(gridView1_CustomRowCellEdit);
        }

        protected override void SelectAll(bool b, string aCurrentFocusSnapID)
        {
            if (FShowSharedSQL)
            {
                // If the focused row is the shared row, select-all does nothing. Otherwise every
                // other row takes the new state, and the shared row is never changed.
                if (!aCurrentFocusSnapID.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
                {
                    foreach (SnapshotStat item in this.DataSource)
                    {
                        if (!item.ID.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
                        {
                            item.Selected = b;
                        }
                    }
                }
            } else
            {
                // Here the focused snapshot ID is not used, and selection is left to the base
                // class.
                base.SelectAll(b);
            }
        }

        protected override string CustomDisplayName(string aOrgName)
        {
            // The null-or-empty check runs before Equals, so a missing name falls through to the
            // base display name.
            if (FShowSharedSQL && !string.IsNullOrEmpty(aOrgName) && aOrgName.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
            {
                return "Shared SQL";
            }

            return base.CustomDisplayName(aOrgName);
        }

        protected override string CustomFormatValue(double aCellValue, CriteriaGraphData aGoal)
        {
            if (FColumnsValueFormatStr != null && FColumnsValueFormatStr.ContainsKey(aGoal))
            {
                return aCellValue.ToString(FColumnsValueFormatStr[aGoal]);
            }
            
            return base.CustomFormatValue(aCellValue, aGoal);
        }

        public override void Init(List<SnapshotStat> FData, bool forTimeslot, bool CanClickChart, bool aShowTotalSQLCount, Dictionary<CriteriaGraphData, bool> aChartShowOptionalSeries)
        {
            base.Init(FData, forTimeslot, CanClickChart, aShowTotalSQLCount, aChartShowOptionalSeries);

            ColumnCaption();
            BestFitAllColumn();
        }

        /// <summary>
        /// The editor is picked again for each cell request, so it follows changes to the row's
        /// Selected flag. The shared row always gets the check box, selected rows get
        /// radioGroupSelected, and all other rows get radioItemGroup.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == gridColumnSelect)
            {
                // get the row
                SnapshotStat ss = this.TimeslotView.GetRow(e.RowHandle) as SnapshotStat;
                if (ss != null)
                {
                    // choose the repository item for the row
                    if (ss.ID.Equals("Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER"))
                    {
                        e.RepositoryItem = repositoryItemCheckEdit1;
                    }
                    else if (ss.Selected)
                    {
                        e.RepositoryItem = radioGroupSelected;
                    }
                    else
                    {
                        e.RepositoryItem = radioItemGroup;
                    }
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSnapshotStatSS));
            this.SuspendLayout();
            // 
            // Appearance
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.Appearance.Options.UseBackColor = true;
            // 
            // frmSnapshotStatSS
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
