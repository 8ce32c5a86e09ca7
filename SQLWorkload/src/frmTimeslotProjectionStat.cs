// Written anew from its caller (ucWorkloadChartTimeslotProjection's "show all" link), which shipped without it: the
// projection chart's time slots in a grid, one row per slot with each projection's original and projected value (or
// the reduction in percent), where ticking a row selects the slot and focusing one moves the chart's cursor line.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
    public class frmTimeslotProjectionStat : BaseXtraForm
    {
        /// <summary>
        /// Handlers get the slot of the newly focused row, or null when that row maps to no entry
        /// of FData.
        /// </summary>
        public delegate void SnapFocusChangedHandler(ProjectionStats snap);

        public event SnapFocusChangedHandler SnapFocusChanged;
        /// <summary>
        /// Raised after a tick in the Selected column is written back to its slot, with a null
        /// sender and null arguments.
        /// </summary>
        public event EventHandler SelectionChanged;

        readonly GridControl gridControl1 = new GridControl { Dock = DockStyle.Fill };
        readonly GridView gridView1 = new GridView();
        /// <summary>
        /// Rows go in in FData order, so a row's data-source index equals its slot's index in
        /// FData, which SlotAt relies on.
        /// </summary>
        readonly DataTable FTable = new DataTable();
        List<ProjectionStats> FData = new List<ProjectionStats>();

        public frmTimeslotProjectionStat()
        {
            gridControl1.MainView = gridView1;
            Controls.Add(gridControl1);
            Size = new System.Drawing.Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            gridView1.FocusedRowChanged += (s, e) => SnapFocusChanged?.Invoke(SlotAt(e.FocusedRowHandle));
            gridView1.CellValueChanged += gridView1_CellValueChanged;
        }

        public GridView TimeslotView { get { return gridView1; } }

        ProjectionStats SlotAt(int rowHandle)
        {
            // Row handles follow the view's sorting, so the handle is first turned into the row's
            // index in FTable; a negative or out-of-range index gives null.
            int i = gridView1.GetDataSourceRowIndex(rowHandle);
            return i >= 0 && i < FData.Count ? FData[i] : null;
        }

        /// <summary>
        /// The columns follow the projections of the first slot. With aIsPercent each projection shows its reduction
        /// (GetReduceValue) in percent, otherwise its original and projected values.
        /// </summary>
        public void Init(List<ProjectionStats> aData, bool forTimeslot, Dictionary<CriteriaGraphData, bool> aChartShowOptionalSeries, bool aIsPercent)
        {
            // With null or empty data the grid keeps only the three fixed columns and has no rows.
            FData = aData ?? new List<ProjectionStats>();
            Text = rcSQLWorkload.TimeslotStatistics;
            gridView1.OptionsSelection.MultiSelect = forTimeslot;
            FTable.Columns.Add("Selected", typeof(bool));
            FTable.Columns.Add("Start", typeof(string));
            FTable.Columns.Add("End", typeof(string));
            // Selected is the only editable column; edits in its check boxes arrive in
            // gridView1_CellValueChanged.
            AddColumn("Selected", string.Empty, true).ColumnEdit = new RepositoryItemCheckEdit();
            AddColumn("Start", rcSQLWorkload.Before, false);
            AddColumn("End", rcSQLWorkload.After, false);
            // names[i] is the projection behind the fields starting P{i}. If the first slot has
            // projections A and B, percent mode gives fields P0 and P1; otherwise the fields are
            // P0o, P0p, P1o and P1p.
            List<string> names = new List<string>();
            if (FData.Count > 0)
            {
                // Only the first slot's projections get columns, in that slot's enumeration order;
                // a projection seen only in later slots is not shown.
                foreach (ProjectionStat p in FData[0])
                {
                    string field = "P" + names.Count;
                    names.Add(p.ProjectionName);
                    if (aIsPercent)
                    {
                        FTable.Columns.Add(field, typeof(string));
                        AddColumn(field, p.DisplayName, false);
                    }
                    else
                    {
                        FTable.Columns.Add(field + "o", typeof(double));
                        FTable.Columns.Add(field + "p", typeof(double));
                        AddColumn(field + "o", p.DisplayName + " " + rcSQLWorkload.StatChartOriginal, false);
                        AddColumn(field + "p", p.DisplayName, false);
                    }
                }
            }
            foreach (ProjectionStats slot in FData)
            {
                DataRow row = FTable.NewRow();
                row["Selected"] = slot.Selected;
                // Start and End are kept as text, so sorting on them compares strings.
                row["Start"] = slot.Start.ToString();
                row["End"] = slot.End.ToString();
                for (int i = 0; i < names.Count; i++)
                {
                    ProjectionStat p;
                    // A slot without this projection leaves its cells empty (DBNull).
                    if (!slot.TryGetValue(names[i], out p))
                        continue;
                    if (aIsPercent)
                        row["P" + i] = p.GetReduceValue().ToString("P1");
                    else
                    {
                        row["P" + i + "o"] = p.Original;
                        row["P" + i + "p"] = p.Project;
                    }
                }
                FTable.Rows.Add(row);
            }
            gridControl1.DataSource = FTable;
        }

        GridColumn AddColumn(string field, string caption, bool editable)
        {
            // Each visible column is created here with its caption; returning it lets Init attach
            // the check-box editor to Selected.
            GridColumn c = new GridColumn { FieldName = field, Caption = caption, Visible = true };
            c.OptionsColumn.AllowEdit = editable;
            gridView1.Columns.Add(c);
            return c;
        }

        void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            ProjectionStats slot = SlotAt(e.RowHandle);
            if (slot == null || e.Column.FieldName != "Selected")
                return;
            // Any value that is not a boolean true, such as DBNull, clears the slot's selection.
            slot.Selected = e.Value is bool && (bool)e.Value;
            SelectionChanged?.Invoke(null, null);
        }
    }
}
