// Written for the build: no copy came with the source (written from its caller, the manual input page). The database
// object browser of the Oracle scanner: pick a schema, an object type and a name, fetch the object's DDL (OnGetDLL, the
// engine's GetDDL) and scan it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.SQLWorkload
{
    public class frmDBObj : BaseXtraForm
    {
        public delegate string OnGetDLLHandler(string aConnProfile, ScanCriteria aCriteria);
        public event OnGetDLLHandler OnGetDLL;

        private readonly ComboBox FSchema = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly ComboBox FType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly TextBox FName = new TextBox { Width = 200 };
        private readonly TextBox FDDL = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
        private readonly Label FConnection = new Label { AutoSize = true };
        private string FConnProfile;

        public frmDBObj(HelpTopics aTopic)
        {
            Text = "Database Object";
            Size = new System.Drawing.Size(640, 480);
            FType.Items.AddRange(new object[] { "PACKAGE BODY", "PACKAGE", "PROCEDURE", "FUNCTION", "TRIGGER", "VIEW" });
            FType.SelectedIndex = 0;
            Button show = new Button { Text = "Show DDL", AutoSize = true };
            show.Click += (s, e) => FDDL.Text = OnGetDLL == null ? "" : OnGetDLL(FConnProfile, GetScanCriteria()) ?? "";
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK }, cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
            top.Controls.AddRange(new Control[] { FConnection, FSchema, FType, FName, show });
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.AddRange(new Control[] { cancel, ok });
            Controls.AddRange(new Control[] { FDDL, top, bottom });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void Init(string aConnProfile, string aConnectionText, List<string> aSchemas)
        {
            FConnProfile = aConnProfile;
            FConnection.Text = aConnectionText;
            FSchema.Items.Clear();
            FSchema.Items.AddRange(aSchemas.ToArray());
            if (FSchema.Items.Count > 0)
                FSchema.SelectedIndex = 0;
        }

        public ScanCriteria GetScanCriteria()
        {
            return ScanCriteria.NewDBObject((string)FType.SelectedItem, (string)FSchema.SelectedItem, FName.Text.Trim(), null);
        }

        public string GetDisplayedDDLText()
        {
            return FDDL.Text;
        }
    }
}
