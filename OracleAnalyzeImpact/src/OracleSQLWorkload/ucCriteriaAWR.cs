// Written for the build: no copy came with the source (written from its caller, the criteria page). The AWR criteria:
// the day whose snapshots are charted and the schema, module and action to collect.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.SQLWorkload
{
    /// <summary>
    /// Four editors sit in a two-column label/editor table; drop-down lists load from the host's
    /// handlers each time they open, edits are reported through events, and Populate sets values
    /// without raising them.
    /// </summary>
    public class ucCriteriaAWR : BaseXtraUserControl
    {
        private readonly DateEdit FDate = new DateEdit { Dock = DockStyle.Fill, EditValue = DateTime.Today };
        private readonly ComboBoxEdit FSchema = new ComboBoxEdit { Dock = DockStyle.Fill }, FModule = new ComboBoxEdit { Dock = DockStyle.Fill }, FAction = new ComboBoxEdit { Dock = DockStyle.Fill };
        /// <summary>
        /// True only inside Populate, so values set there raise no change events.
        /// </summary>
        private bool FPopulating;

        public event EventHandler OnDateChanged;
        public event CriteriaUtil.CriteriaChangedHandler OnDropDownEditValueChanged;
        public event CriteriaUtil.GetDBValuesArgumentHandler OnGetDBValuesArgument;
        /// <summary>
        /// OnGetSchema feeds the schema list; OnGetDBValuesArgument feeds the module and action
        /// lists, told apart by the argument.
        /// </summary>
        public event CriteriaUtil.GetDBValuesArgumentHandler OnGetSchema;

        public ucCriteriaAWR()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            // With only counts set, the table fills left to right and top to bottom, giving
            // label/editor pairs on four rows.
            foreach (var row in new[] { Tuple.Create("Date", (Control)FDate), Tuple.Create("Schema", (Control)FSchema), Tuple.Create("Module", (Control)FModule), Tuple.Create("Action", (Control)FAction) })
            {
                table.Controls.Add(new Label { Text = row.Item1, AutoSize = true });
                table.Controls.Add(row.Item2);
            }
            Controls.Add(table);
            Height = 116;
            FDate.EditValueChanged += (s, e) => { if (!FPopulating) OnDateChanged?.Invoke(this, EventArgs.Empty); };
            // Rebuilt on every open; no handler or a null result keeps the previous items.
            FSchema.QueryPopUp += (s, e) => { List<string> values = OnGetSchema == null ? null : OnGetSchema("SCHEMA"); if (values != null) { FSchema.Properties.Items.Clear(); FSchema.Properties.Items.AddRange(values.ToArray()); } };
            // Schema, module and action all report the same Criteria change.
            FSchema.EditValueChanged += (s, e) => { if (!FPopulating) OnDropDownEditValueChanged?.Invoke(ChartDataMatchType.Criteria); };
            FModule.QueryPopUp += (s, e) => Fill(FModule, OnGetDBValuesArgument, "AWRModule");
            FAction.QueryPopUp += (s, e) => Fill(FAction, OnGetDBValuesArgument, "AWRAction");
            foreach (ComboBoxEdit combo in new[] { FModule, FAction })
                combo.EditValueChanged += (s, e) => { if (!FPopulating) OnDropDownEditValueChanged?.Invoke(ChartDataMatchType.Criteria); };
        }

        /// <summary>
        /// Same rule as the schema list: null keeps the current items, anything else replaces them.
        /// </summary>
        private static void Fill(ComboBoxEdit aCombo, CriteriaUtil.GetDBValuesArgumentHandler aSource, string aArg)
        {
            List<string> values = aSource == null ? null : aSource(aArg);
            if (values == null)
                return;
            aCombo.Properties.Items.Clear();
            aCombo.Properties.Items.AddRange(values.ToArray());
        }

        public DateEdit Date { get { return FDate; } }
        public ComboBoxEdit Schema { get { return FSchema; } }

        /// <summary>
        /// The getter reads only the schema editor; the setter switches all four together.
        /// </summary>
        public bool Allow
        {
            get { return FSchema.Enabled; }
            set { FDate.Enabled = FSchema.Enabled = FModule.Enabled = FAction.Enabled = value; }
        }

        public void Populate(DateTime aDate, string aSchema, string aAction, string aModule)
        {
            FPopulating = true;
            // An unset date shows today rather than DateTime's minimum.
            FDate.EditValue = aDate == default(DateTime) ? DateTime.Today : aDate;
            FSchema.EditValue = aSchema;
            // Note the parameter order: action comes before module.
            FAction.EditValue = aAction;
            FModule.EditValue = aModule;
            FPopulating = false;
        }

        public void GrabInputValues(BaseCollectCriteria aCriteria)
        {
            // The time part is dropped; empty module or action text becomes null, so an unset
            // filter is stored as null.
            aCriteria.Date = FDate.DateTime.Date;
            aCriteria.SQLSchema = FSchema.EditValue as string;
            aCriteria.Module = string.IsNullOrEmpty(FModule.Text) ? null : FModule.Text;
            aCriteria.Action = string.IsNullOrEmpty(FAction.Text) ? null : FAction.Text;
        }
    }
}
