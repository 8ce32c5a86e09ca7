// Written for the build: no copy came with the source (written from its callers, the manual input pages of Optimize
// Indexes (017) and Analyze Impact (005)). The scanner's database object browser: given a connection profile it lists the
// code objects of that connection's current database (TScanDBAccessHelper); else the caller's Init fills schema, type and
// name pickers. The object's DDL is fetched through OnGetDLL (the caller asks the engine) and shown; the one chosen is scanned.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class frmDBObj : BaseXtraForm
    {
        public delegate string OnGetDLLHandler(string aConnProfile, ScanCriteria aCriteria);
        public event OnGetDLLHandler OnGetDLL;

        private readonly ComboBox FSchema = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly ComboBox FType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly TextBox FName = new TextBox { Width = 200 };
        private readonly ListBox FObjects = new ListBox { Dock = DockStyle.Left, Width = 240 };
        private readonly TextBox FDDL = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
        private readonly Label FConnection = new Label { AutoSize = true };
        private readonly bool FListsObjects;
        private string FConnProfile, FDatabase;

        /// <param name="aHelpTopic">The help topic of the caller's edition.</param>
        /// <param name="aConnProfile">Given, the objects of its current database are listed when the form opens.</param>
        public frmDBObj(Enum aHelpTopic, string aConnProfile = null)
        {
            FConnProfile = aConnProfile;
            FListsObjects = aConnProfile != null;
            Text = "Database Object";
            Size = new System.Drawing.Size(640, 480);
            Button show = new Button { Text = "Show DDL", AutoSize = true };
            show.Click += (s, e) => ShowDDL();
            FObjects.SelectedIndexChanged += (s, e) => ShowDDL();
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK }, cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
            top.Controls.AddRange(new Control[] { FConnection, FSchema, FType, FName, show });
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.AddRange(new Control[] { cancel, ok });
            Controls.AddRange(new Control[] { FDDL, FListsObjects ? (Control)FObjects : top, bottom });
            AcceptButton = ok;
            CancelButton = cancel;
            if (FListsObjects)
                Load += (s, e) =>
                {
                    using (TScanDBAccessHelper vDB = new TScanDBAccessHelper(FConnProfile))
                    {
                        FDatabase = vDB.CurrentDatabase;
                        foreach (TDBObject o in vDB.GetObjects(FDatabase))
                            FObjects.Items.Add(o);
                    }
                };
        }

        public void Init(string aConnProfile, string aConnectionText, List<string> aSchemas)
        {
            FConnProfile = aConnProfile;
            FConnection.Text = aConnectionText;
            FType.Items.AddRange(new object[] { "PACKAGE BODY", "PACKAGE", "PROCEDURE", "FUNCTION", "TRIGGER", "VIEW" });
            FType.SelectedIndex = 0;
            FSchema.Items.Clear();
            FSchema.Items.AddRange(aSchemas.ToArray());
            if (FSchema.Items.Count > 0)
                FSchema.SelectedIndex = 0;
        }

        private void ShowDDL()
        {
            ScanCriteria vCriteria = GetScanCriteria();
            FDDL.Text = vCriteria == null || OnGetDLL == null ? "" : OnGetDLL(FConnProfile, vCriteria) ?? "";
        }

        public ScanCriteria GetScanCriteria()
        {
            if (!FListsObjects)
                return ScanCriteria.NewDBObject((string)FType.SelectedItem, (string)FSchema.SelectedItem, FName.Text.Trim(), null);
            if (!(FObjects.SelectedItem is TDBObject))
                return null;
            TDBObject o = (TDBObject)FObjects.SelectedItem;
            return ScanCriteria.NewDBObject(o.Type.ToString(), o.Schema, o.Name, FDatabase);
        }

        public string GetDisplayedDDLText()
        {
            return FDDL.Text;
        }
    }
}
