// Written for the build: no copy came with the source (written from the advise page that holds it). The index advise
// of an "indexing" analysis: the validation connection and parsing schema (as the script page chooses them) and the
// indexes to add or to drop (name, table, columns); each edit sends them as the set's advise criteria.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucAIMAdviseIdxDetailsMidUI : AIMAdviseDetailMidLvl
    {
        // Its rows are the grid's own (unbound): Mono's DataGridView, bound to a table, commits the new row when it is
        // entered (the typed text then lands in the row below) and throws when a row is deleted with the Delete key. Its own
        // binding context: Mono rebinds a grid whose page's binding context changes and then removes a typed row.
        private readonly DataGridView FGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, BindingContext = new BindingContext() };
        private readonly ZenmeMex.Oracle.Common.ucChooseConnection FConnection = new ZenmeMex.Oracle.Common.ucChooseConnection { Dock = DockStyle.Top, Name = "ucChooseConnection" };
        private readonly cConnectionObjectEditor FSchema = new cConnectionObjectEditor { Dock = DockStyle.Top, Name = "cConnectionObjSchema" };
        private bool FLoading;

        public ucAIMAdviseIdxDetailsMidUI()
        {
            InitParsingUserEXEDropDownList_Default(FSchema);
            foreach (string column in new[] { "Action", "Schema", "Table", "Index", "Columns" })
                FGrid.Columns.Add(column, column);
            FGrid.DefaultValuesNeeded += (s, e) => e.Row.Cells["Action"].Value = "Add";
            FGrid.CellValueChanged += (s, e) => { if (!FLoading) SendIndexes(); };
            FGrid.RowsAdded += (s, e) => { if (!FLoading) SendIndexes(); };
            // Not the removal of the new row (the last): Mono removes and re-adds it when the grid's handle is made, the last
            // index row then reading as the new row.
            FGrid.RowsRemoved += (s, e) => { if (!FLoading && e.RowIndex < FGrid.Rows.Count) SendIndexes(); };
            FConnection.OnSelectedGroupChanged += () => { if (!FLoading) UseConnection(); };
            FSchema.EditValueChanged += (s, e) => { if (!FLoading) SendIndexes(); };
            // As the script page's schema list: the chosen connection's schemas, else the default entry alone.
            FSchema.QueryPopUp += (s, e) => { if (FConnection.lkpConnection.EditValue != null) InitParsingUserEXEDropDownList(FSchema, GetConnProfile(FConnection)); else InitParsingUserEXEDropDownList_Default(FSchema); };
            Controls.Add(FGrid);
            Controls.Add(FSchema);
            Controls.Add(FConnection);
        }

        /// <summary>A chosen connection that opens gives its current schema as the parsing schema; both are sent.</summary>
        private void UseConnection()
        {
            string profile = GetConnProfile(FConnection);
            FLoading = true;
            FSchema.EditValue = null;
            if (CheckConnection(profile, TBaseCommon.ProductModule.AnalyzeImpact))
                FSchema.EditValue = TConnectionManager.GetCurrentSchema(profile);
            FLoading = false;
            SendIndexes();
        }

        public override void Endisable()
        {
            base.Endisable();
            if (CurrentSet != null)
                FConnection.Enabled = FSchema.Enabled = !AIMState.IsCollectStage(CurrentSet.State);
        }

        public static void ResetLayout() { }
        public void LoadLayout() { }
        public void SaveLayout() { }
        public void SetWorkflowConnection(string aConnProfile, string aSchema)
        {
            FConnection.lkpConnection.EditValue = FConnection.EnsureMatch(aConnProfile);
            FSchema.EditValue = aSchema;
        }

        public override void LoadPageContent()
        {
            base.LoadPageContent();
            FLoading = true;
            FGrid.Rows.Clear();
            FConnection.lkpConnection.EditValue = CurrentSet == null ? null : FConnection.EnsureMatch(CurrentSet.ValidateSQLConnProfile);
            FSchema.EditValue = CurrentSet?.ValidateSQLParsingSchema;
            if (CurrentSet != null && CurrentSet.AvailableIndex != null)
                foreach (TIndexObject index in CurrentSet.AvailableIndex)
                    FGrid.Rows.Add(index.IndexStatus == TIndexStatus.Dropped ? "Drop" : "Add", index.TableObject.Schema, index.TableObject.Name, index.Name,
                        string.Join(",", index.TableObject.Columns.Select(c => c.Name)));
            FLoading = false;
        }

        /// <summary>A row as an index of the set: Action "Drop" marks an existing index to drop, anything else one to add.</summary>
        private static TIndexObject ToIndex(DataGridViewRow aRow)
        {
            TIndexObject index = new TIndexObject(((string)aRow.Cells["Index"].Value).Trim(), null, aRow.Cells["Schema"].Value as string);
            index.TableObject.Name = aRow.Cells["Table"].Value as string;
            foreach (string column in ((aRow.Cells["Columns"].Value as string) ?? "").Split(',').Select(c => c.Trim()).Where(c => c.Length > 0))
                index.TableObject.Columns.Add(new TIndexColumn(column, TColumnOrder.Asc));
            index.IndexStatus = string.Equals(aRow.Cells["Action"].Value as string, "Drop", System.StringComparison.OrdinalIgnoreCase) ? TIndexStatus.Dropped : TIndexStatus.Added;
            return index;
        }

        private void SendIndexes()
        {
            if (CurrentSet == null)
                return;
            Set set = CurrentSet.IDCopy();
            set.ValidateSQLConnProfile = GetConnProfile(FConnection);
            set.ValidateSQLParsingSchema = FSchema.EditValue as string ?? "";
            set.AvailableIndex = FGrid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && !string.IsNullOrEmpty(r.Cells["Index"].Value as string))
                .Select(ToIndex).ToList();
            SendModifyAdviseCriteriaToEngine(set);
        }
    }
}
