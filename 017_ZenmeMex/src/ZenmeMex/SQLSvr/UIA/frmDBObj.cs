// Written from its caller (ucUIAManualInputMidUI, "add SQL from database objects"); no file held it. Lists the objects of
// the connection's current database; the one chosen is scanned, its DDL fetched through OnGetDLL and shown.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public class frmDBObj : XtraForm
    {
        public delegate string GetDDLHandler(string aConnectionProfile, ScanCriteria aCriteria);

        /// <summary>Fetches the DDL of an object (the caller asks the engine).</summary>
        public event GetDDLHandler OnGetDLL;

        private readonly string FConnectionProfile;
        private readonly ListBox FObjects = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox FDDL = new TextBox { Dock = DockStyle.Bottom, Height = 120, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
        private string FDatabase;

        public frmDBObj(HelpTopics aHelpTopic, string aConnectionProfile)
        {
            FConnectionProfile = aConnectionProfile;
            Text = "Database objects";
            Controls.Add(FObjects);
            Controls.Add(FDDL);
            UIAFormButtons.Add(this, FObjects);
            ClientSize = new System.Drawing.Size(480, 360);
            FObjects.SelectedIndexChanged += (s, e) =>
            {
                ScanCriteria vCriteria = GetScanCriteria();
                FDDL.Text = vCriteria != null && OnGetDLL != null ? OnGetDLL(FConnectionProfile, vCriteria) : string.Empty;
            };
            Load += (s, e) =>
            {
                using (TScanDBAccessHelper vDB = new TScanDBAccessHelper(FConnectionProfile))
                {
                    FDatabase = vDB.CurrentDatabase;
                    foreach (TDBObject o in vDB.GetObjects(FDatabase))
                        FObjects.Items.Add(o);
                }
            };
        }

        public ScanCriteria GetScanCriteria()
        {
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
