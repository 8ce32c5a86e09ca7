using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// The Oracle connection chooser (written from Analyze Impact's callers, on the model of the SQL Server one): a
    /// lookup of the saved profiles of the Oracle connection manager, the profile string its value, and a button after
    /// the drop-down's that opens the connection manager.
    /// </summary>
    public class ucChooseConnection : BaseXtraUserControl
    {
        public delegate void SelectedGroupEventHandler();

        public DevExpressLookUpEdit lkpConnection;
        private readonly DataTable dtConnection = new DataTable("Profiles");

        public event SelectedGroupEventHandler OnSelectedGroupChanged;
        public event SelectedGroupEventHandler OnProfileUpdated;

        /// <summary>Opens the connection manager; one handler serves every chooser. A null result changes nothing.</summary>
        public static event Func<ShowConnManagerResult> OnShowConnManager;

        public ucChooseConnection()
        {
            dtConnection.Columns.Add("ProfileString", typeof(string));
            dtConnection.Columns.Add("LookupDisplay", typeof(string));
            lkpConnection = new DevExpressLookUpEdit { Dock = DockStyle.Fill, Name = "lkpConnection" };
            lkpConnection.Properties.DataSource = dtConnection;
            lkpConnection.Properties.DisplayMember = "LookupDisplay";
            lkpConnection.Properties.ValueMember = "ProfileString";
            lkpConnection.EditValueChanged += (s, e) => { if (OnSelectedGroupChanged != null) OnSelectedGroupChanged(); };
            lkpConnection.Properties.Buttons.Add(new EditorButton());
            lkpConnection.ButtonClick += lkpConnection_ButtonClick;
            Controls.Add(lkpConnection);
            Height = 21;
            InitConnection();
        }

        /// <summary>The manager's button lists the profiles again and chooses the one the manager chose.</summary>
        private void lkpConnection_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ShowConnManagerResult vResult = e.Button.Index == 1 && OnShowConnManager != null ? OnShowConnManager() : null;
            if (vResult != null)
            {
                InitConnection();
                lkpConnection.EditValue = vResult.SelectProfileString;
            }
        }

        public ILookUpEditLayout ConnectionLayout
        {
            get { return lkpConnection; }
        }

        /// <summary>Reads the saved profiles again.</summary>
        public void InitConnection()
        {
            dtConnection.Rows.Clear();
            foreach (string profile in TConnectionManager.GetProfiles())
                dtConnection.Rows.Add(profile, TConnectionManager.ReverseConnectionString(profile));
        }

        /// <summary>The listed profile string equal (ignoring case) to cp; null when none is.</summary>
        public string EnsureMatch(string cp)
        {
            InitConnection();
            foreach (DataRow row in dtConnection.Rows)
                if (string.Equals(row["ProfileString"] as string, cp, StringComparison.InvariantCultureIgnoreCase))
                    return (string)row["ProfileString"];
            return null;
        }

        public void GetConnectionInfo()
        {
            InitConnection();
            if (OnProfileUpdated != null)
                OnProfileUpdated();
        }
    }
}
