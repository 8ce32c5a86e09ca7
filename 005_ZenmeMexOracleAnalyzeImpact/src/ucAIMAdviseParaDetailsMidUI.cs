// Written for the build: no copy came with the source (written from the advise page that holds it). The parameter
// advise of a "parameter changes" analysis: the session parameters to change and their new values; each edit sends
// the set's original values (read from the validation connection when it is open) and the new ones as advise criteria.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucAIMAdviseParaDetailsMidUI : AIMAdviseDetailMidLvl
    {
        private readonly DataGridView FGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };
        private readonly DataTable FTable = new DataTable("Parameters");
        private string FConnProfile, FSchema;
        private bool FLoading;

        public ucAIMAdviseParaDetailsMidUI()
        {
            FTable.Columns.Add("Name", typeof(string));
            FTable.Columns.Add("Value", typeof(string));
            FGrid.DataSource = FTable;
            FTable.RowChanged += (s, e) => { if (!FLoading) SendParameters(); };
            FTable.RowDeleted += (s, e) => { if (!FLoading) SendParameters(); };
            Controls.Add(FGrid);
        }

        public void SetWorkflowConnection(string aConnProfile, string aSchema)
        {
            FConnProfile = aConnProfile;
            FSchema = aSchema;
        }

        public override void LoadPageContent()
        {
            base.LoadPageContent();
            FLoading = true;
            FTable.Rows.Clear();
            if (CurrentSet != null && CurrentSet.SessionParametersNew != null)
                foreach (TSessionParameter p in CurrentSet.SessionParametersNew)
                    FTable.Rows.Add(p.Name, p.Value);
            FLoading = false;
        }

        /// <summary>Forgets the parameters shown when their set is closed.</summary>
        public void RemoveUI(string aSetID)
        {
            if (CurrentSet == null || CurrentSet.ID == aSetID)
            {
                FLoading = true;
                FTable.Rows.Clear();
                FLoading = false;
            }
        }

        private void SendParameters()
        {
            if (CurrentSet == null)
                return;
            List<TSessionParameter> changed = new List<TSessionParameter>(), original = new List<TSessionParameter>();
            foreach (DataRow row in FTable.Rows)
                if (row.RowState != DataRowState.Deleted && !string.IsNullOrEmpty(row["Name"] as string))
                {
                    changed.Add(new TSessionParameter { Name = ((string)row["Name"]).Trim(), Value = row["Value"] as string });
                    original.Add(new TSessionParameter { Name = ((string)row["Name"]).Trim(), Value = OriginalValue(((string)row["Name"]).Trim()) });
                }
            Set set = CurrentSet.IDCopy();
            set.SessionParametersOriginal = original;
            set.SessionParametersNew = changed;
            SendModifyAdviseCriteriaToEngine(set);
        }

        /// <summary>The parameter's value on the validation connection; null while that is not connected.</summary>
        private string OriginalValue(string aName)
        {
            string profile = FConnProfile ?? (CurrentSet == null ? null : CurrentSet.ValidateSQLConnProfile);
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
