// Written for the build: no copy came with the source (written from the advise page that holds it). The parameter
// advise of a "parameter changes" analysis: the validation connection and parsing schema (as the index page chooses
// them), the session parameters to change and their new values; each edit sends the connection, the schema, the set's
// original values (read from the validation connection when it is open) and the new ones as advise criteria, and keeps
// the parameters whose value changes as the set's changed parameters.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucAIMAdviseParaDetailsMidUI : AIMAdviseDetailMidLvl
    {
        // Its rows are the grid's own (unbound), as the index page's: Mono's DataGridView, bound to a table, commits the new
        // row when it is entered and loses its rows' places when sorted. Its own binding context: Mono rebinds a grid whose
        // page's binding context changes (each page shown) and then removes a typed row as if it were the new row.
        private readonly DataGridView FGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BindingContext = new BindingContext() };
        private readonly ucChooseConnection FConnection = new ucChooseConnection { Dock = DockStyle.Top, Name = "ucChooseConnection" };
        private readonly cConnectionObjectEditor FSchema = new cConnectionObjectEditor { Dock = DockStyle.Top, Name = "cConnectionObjSchema" };
        private bool FLoading;

        public ucAIMAdviseParaDetailsMidUI()
        {
            InitParsingUserEXEDropDownList_Default(FSchema);
            foreach (string column in new[] { "Name", "Value" })
                FGrid.Columns.Add(column, column);
            FGrid.CellValueChanged += (s, e) => { if (!FLoading) SendParameters(); };
            FGrid.UserDeletedRow += (s, e) => { if (!FLoading) SendParameters(); };
            FConnection.OnSelectedGroupChanged += () => { if (!FLoading) UseConnection(); };
            FSchema.EditValueChanged += (s, e) => { if (!FLoading) SendParameters(); };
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
            SendParameters();
        }

        public override void Endisable()
        {
            base.Endisable();
            if (CurrentSet != null)
                FConnection.Enabled = FSchema.Enabled = !AIMState.IsCollectStage(CurrentSet.State);
        }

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
            if (CurrentSet != null && CurrentSet.SessionParametersNew != null)
                foreach (TSessionParameter p in CurrentSet.SessionParametersNew)
                    FGrid.Rows.Add(p.Name, p.Value);
            FLoading = false;
        }

        /// <summary>Forgets the parameters shown when their set is closed.</summary>
        public void RemoveUI(string aSetID)
        {
            if (CurrentSet == null || CurrentSet.ID == aSetID)
            {
                FLoading = true;
                FGrid.Rows.Clear();
                FLoading = false;
            }
        }

        private void SendParameters()
        {
            if (CurrentSet == null)
                return;
            List<TSessionParameter> changed = new List<TSessionParameter>(), original = new List<TSessionParameter>();
            foreach (DataGridViewRow row in FGrid.Rows)
                if (!row.IsNewRow && !string.IsNullOrEmpty(row.Cells["Name"].Value as string))
                {
                    changed.Add(new TSessionParameter { Name = ((string)row.Cells["Name"].Value).Trim(), Value = row.Cells["Value"].Value as string });
                    original.Add(new TSessionParameter { Name = ((string)row.Cells["Name"].Value).Trim(), Value = OriginalValue(((string)row.Cells["Name"].Value).Trim()) });
                }
            CurrentSet.ChangedSessionParameters = changed.FindAll(p => original.Find(o => o.Name == p.Name).Value != p.Value);
            Set set = CurrentSet.IDCopy();
            set.ValidateSQLConnProfile = GetConnProfile(FConnection);
            set.ValidateSQLParsingSchema = FSchema.EditValue as string ?? "";
            set.SessionParametersOriginal = original;
            set.SessionParametersNew = changed;
            SendModifyAdviseCriteriaToEngine(set);
        }

        /// <summary>The parameter's value on the validation connection; null while that is not connected.</summary>
        private string OriginalValue(string aName)
        {
            string profile = GetConnProfile(FConnection);
            if (!IsConnected(profile))
                return null;
            using (TParameterReader reader = new TParameterReader(profile))
                return reader.Value(aName);
        }

        private class TParameterReader : TDBAccessHelper
        {
            public TParameterReader(string aProfile) : base(aProfile) { }

            public string Value(string aName)
            {
                DataTable table = Query("SELECT VALUE FROM V$PARAMETER WHERE NAME = :n", "n", aName.ToLowerInvariant());
                return table.Rows.Count > 0 ? System.Convert.ToString(table.Rows[0][0]) : null;
            }
        }
    }
}
