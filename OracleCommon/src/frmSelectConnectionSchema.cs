using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Asks for a connection and a parsing schema (written from Analyze Impact's caller, which opens it when SQL comes
    /// from another module without a connection). aIsConnected tells whether any saved connection can be offered.
    /// </summary>
    public class frmSelectConnectionSchema : BaseXtraForm
    {
        private readonly ucChooseConnection FConnection = new ucChooseConnection { Dock = DockStyle.Top };
        private readonly ComboBox FSchema = new ComboBox { Dock = DockStyle.Top };

        public frmSelectConnectionSchema(string aConnProfile, string aParsingUser, bool aShowSchema, bool aAllowChange, out bool aIsConnected)
        {
            Text = "Select Connection";
            Size = new System.Drawing.Size(420, 170);
            StartPosition = FormStartPosition.CenterParent;
            FConnection.lkpConnection.EditValue = FConnection.EnsureMatch(aConnProfile);
            FConnection.Enabled = aAllowChange;
            FSchema.Visible = aShowSchema;
            FSchema.Text = aParsingUser ?? "";
            FConnection.OnSelectedGroupChanged += () => FSchema.Text = TConnectionManager.GetCurrentSchema(ConnectionProfile);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { ok, FSchema, FConnection });
            AcceptButton = ok;
            aIsConnected = TConnectionManager.GetProfiles().Count > 0;
        }

        public string ConnectionProfile
        {
            get { return FConnection.lkpConnection.EditValue as string ?? ""; }
        }

        public string ParsingUser
        {
            get { return FSchema.Text; }
        }
    }
}
