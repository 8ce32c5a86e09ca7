// Written for the build: no copy came with the source. The bind-variable window's dialog that sets the
// database (and, with IsSchemaList, the schema) each related table is read from: it edits the rows of
// the related-table list it is given, offering the connection's databases and their schemas; Cancel
// drops the edits.
using System.Data;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public class frmInputBindVarDBSelector : BaseXtraForm
    {
        private const string C_Database = "colRelatedDatabaseName", C_Schema = "colRelatedDBSchema";
        private readonly DataTable FTable;
        private readonly TDBAccessHelper FDBAccessHelper;
        private readonly DataGridView grdTables = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };

        public TSqlsvrCommon.Layouts CurrentModule { get; set; }
        public bool IsSchemaList { get; set; }

        public frmInputBindVarDBSelector(ref DataTable aRelatedTables, TDBAccessHelper aDBAccessHelper)
        {
            FTable = aRelatedTables;
            FDBAccessHelper = aDBAccessHelper;
            Text = "Select Database";
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { grdTables, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            grdTables.DataSource = FTable;
            grdTables.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn column in grdTables.Columns)
                    column.ReadOnly = column.Name != C_Database && !(IsSchemaList && column.Name == C_Schema);
            };
            grdTables.EditingControlShowing += (s, e) =>
            {
                // The database cell offers the connection's databases, the schema cell the row database's schemas.
                if (e.Control is TextBox box)
                {
                    string column = grdTables.CurrentCell.OwningColumn.Name;
                    box.AutoCompleteCustomSource.Clear();
                    box.AutoCompleteCustomSource.AddRange((column == C_Database ? FDBAccessHelper.GetDatabases()
                        : FDBAccessHelper.GetSchemas(System.Convert.ToString(grdTables.CurrentRow.Cells[C_Database].Value))).ToArray());
                    box.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    box.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                }
            };
            FormClosed += (s, e) => { if (DialogResult != DialogResult.OK) FTable.RejectChanges(); };
        }
    }
}
