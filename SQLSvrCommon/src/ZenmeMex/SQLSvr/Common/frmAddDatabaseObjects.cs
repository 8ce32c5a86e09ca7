// Written for the build: no copy came with the source. The database-object page's filter dialog: it
// lists one kind of code object (by the type texts the page stores) of a database schema through the page's database access and adds the
// checked ones to the page (AddObject_CalledByFilterForm), as frmOpenTraceTable does for trace tables.
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public class frmAddDatabaseObjects : BaseXtraForm
    {
        private readonly ucAddJobWizardDatabaseObjectsCtrl FOwnerPage;
        private readonly TScanDBAccessHelper FDBAccessHelper;
        private readonly ComboBox cboDatabase = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboSchema = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboType = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckedListBox lstObjects = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public TSqlsvrCommon.Layouts CurrentModule { get; set; }

        public frmAddDatabaseObjects(ucAddJobWizardDatabaseObjectsCtrl aOwnerPage, TScanDBAccessHelper aDBAccessHelper)
        {
            FOwnerPage = aOwnerPage;
            FDBAccessHelper = aDBAccessHelper;
            Text = "Add Database Objects";
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { lstObjects, cboType, cboSchema, cboDatabase, btnOK });
            AcceptButton = btnOK;
            cboType.Items.AddRange(new object[] { "Inline Function", "Procedure", "Scalar Function", "Table Function", "Trigger", "View" });
            cboDatabase.Items.AddRange(FDBAccessHelper.GetDatabases().ToArray());
            cboDatabase.SelectedIndexChanged += (s, e) =>
            {
                cboSchema.Items.Clear();
                cboSchema.Items.AddRange(FDBAccessHelper.GetSchemas(cboDatabase.Text).ToArray());
            };
            cboSchema.SelectedIndexChanged += (s, e) => FillObjects();
            cboType.SelectedIndexChanged += (s, e) => FillObjects();
            btnOK.Click += (s, e) => AddCheckedObjects();
        }

        private void FillObjects()
        {
            lstObjects.Items.Clear();
            if (cboSchema.Text.Length == 0 || cboType.Text.Length == 0)
                return;
            foreach (var o in FDBAccessHelper.GetObjects(cboDatabase.Text, cboSchema.Text, cboType.Text))
                lstObjects.Items.Add(o.Name);
        }

        private void AddCheckedObjects()
        {
            StringCollection names = new StringCollection();
            foreach (object item in lstObjects.CheckedItems)
                names.Add(Convert.ToString(item));
            if (names.Count > 0)
                FOwnerPage.AddObject_CalledByFilterForm(cboDatabase.Text, cboSchema.Text, cboType.Text, names);
        }

        /// <summary>The dialog keeps no layout of its own, so there is nothing to reset.</summary>
        public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
        {
            return true;
        }
    }
}
