// Written for the build: no copy came with the source (written from its caller, the criteria page). The SGA criteria
// (V$SQLAREA): the schema, module and action to collect; focusing a level asks the page to chart that level's values.
using System;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.SQLWorkload
{
    public class ucCriteriaSGA : BaseXtraUserControl
    {
        private readonly ComboBox FSchema = Combo(), FModule = Combo(), FAction = Combo();

        public event CriteriaUtil.SGAValueChangedHandler OnSGAValueQuery;

        public ucCriteriaSGA()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            Add(table, "Schema", FSchema, SGAValue.Schema);
            Add(table, "Module", FModule, SGAValue.Module);
            Add(table, "Action", FAction, SGAValue.Action);
            Controls.Add(table);
            Height = 90;
        }

        private static ComboBox Combo()
        {
            return new ComboBox { Dock = DockStyle.Fill };
        }

        private void Add(TableLayoutPanel aTable, string aLabel, ComboBox aCombo, SGAValue aLevel)
        {
            aTable.Controls.Add(new Label { Text = aLabel, AutoSize = true });
            aTable.Controls.Add(aCombo);
            // Charted once the click that entered the box is done (Mono captures the mouse for the box after Enter; a chart
            // loaded inside Enter let the release pass first, and the box kept the mouse and took the next click on the chart).
            aCombo.Enter += (s, e) => BeginInvoke(new MethodInvoker(() => OnSGAValueQuery?.Invoke(aLevel, aCombo.Text)));
        }

        public string Schema { get { return Value(FSchema); } set { FSchema.Text = value ?? ""; } }
        public string Module { get { return Value(FModule); } set { FModule.Text = value ?? ""; } }
        public string Action { get { return Value(FAction); } set { FAction.Text = value ?? ""; } }

        private static string Value(ComboBox aCombo)
        {
            return string.IsNullOrEmpty(aCombo.Text) || aCombo.Text == "<All>" || aCombo.Text == "<None>" ? null : aCombo.Text;
        }

        public bool Allow
        {
            get { return Enabled; }
            set { FSchema.Enabled = FModule.Enabled = FAction.Enabled = value; }
        }

        public bool HasSchema()
        {
            return Schema != null;
        }

        /// <summary>The value chosen at a level of the SGA chart.</summary>
        public string GetValue(SGAValue aLevel)
        {
            return aLevel == SGAValue.Module ? Module : aLevel == SGAValue.Action ? Action : Schema;
        }

        public void GrabInputValues(BaseCollectCriteria aCriteria)
        {
            aCriteria.SQLSchema = Schema;
            aCriteria.Module = Module;
            aCriteria.Action = Action;
        }
    }
}
