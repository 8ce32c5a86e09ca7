/*
 * Implements a modal dialog that lets the user pick a connection profile, then a database and a
 * user for it, from a list the caller passes in. The constructor turns each profile string into a
 * table row and binds the profile lookup to that table. It then selects the first row, which
 * starts a chain of change handlers: a new profile refills the database combo, a new database
 * refills the user combo, and a new user is stored. The database and user fields follow every
 * combo change. The profile field is written only when OK is clicked, so the caller reads the
 * three Selected properties after the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Callers construct it with the profile list, show it modally and, on an OK result, read
    /// SelectedConProfile, SelectedDatabase and SelectedUser.
    /// </summary>
    public class frmGetConnectionSchema : BaseXtraForm
    {

        #region "Local variables, Structures, Constants for Get Connection/Schema"

        /// <summary>
        /// These names serve as the table's column names and captions, and as the field names the
        /// lookup columns bind to in InitializeComponent. CONNECTIONPROFILE is the value member, so
        /// the lookup's EditValue is the full profile string.
        /// </summary>
        private const String CONNECTIONPROFILE = "Connection Profile";
        private const string CONNPROFDISPLAY = "Profile Display";
        private const String SERVER = "Server";
        private const String USER = "User";
        private const String AUTHENTICATION = "Authentication";
        /// <summary>
        /// These are the only two values ExtractServerUserAuthentication writes into the
        /// Authentication column.
        /// </summary>
        private const string Const_SQLServer = "SQL Server";
        private const string Const_Windows = "Windows";

        /// <summary>
        /// Written only in btnOk_Click, so it stays null when the dialog is cancelled.
        /// </summary>
        private string FSelectedConProfile;
        /// <summary>
        /// Kept so that lkpConnProfiles_EditValueChanged can find the database set for the chosen
        /// profile. Entries are matched by exact string equality and the first match wins.
        /// </summary>
        private List<ConnProfileAndDatabases> FListConnProfileAndDBsAndUsers;
        /// <summary>
        /// Holds the last database chosen in the combo, or "" for a default one, and is null until
        /// one is selected. Unlike the profile, it is set even if the dialog is later cancelled.
        /// </summary>
        private string FSelectedDatabase;
        /// <summary>
        /// Follows cmbUser the same way the database field follows cmbDatabase.
        /// </summary>
        private string FSelectedUser;

        #endregion

        #region Controls

        private IContainer components;
        private Label labConnectionProfile;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private Label lblDesc;
        private Label lblInstruction;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        private PanelControl panelControl4;
        private DevExpressLookUpEdit lkpConnProfiles;
        private PanelControl panelControl1;
        private ComboBoxEdit cmbUser;
        private ComboBoxEdit cmbDatabase;
        private LabelControl lblUser;
        private LabelControl lblDatabase;

        #endregion

        /// <summary>
        /// Connection Prfile selected by the user while invoking the frmGetConnectionSchema window
        /// </summary>
        public String SelectedConProfile
        {
            get
            {
                return FSelectedConProfile;
            }
        }

        /// <summary>
        /// Database selected by the user while invoking the frmGetConnectionSchema window
        /// </summary>
        public String SelectedDatabase
        {
            get
            {
                return FSelectedDatabase;
            }
        }

        /// <summary>
        /// User selected by the user while invoking the frmGetConnectionSchema window
        /// </summary>
        public String SelectedUser
        {
            get
            {
                return FSelectedUser;
            }
        }

        /// <summary>
        /// Backs the profile lookup; one row per profile, with the full profile string as the value
        /// and the display string as shown text.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// The list must be non-null and hold at least one entry, and each profile string must
        /// contain '@' and '(' in order. Otherwise construction throws inside InitializeDataTable.
        /// </summary>
        public frmGetConnectionSchema(List<ConnProfileAndDatabases> aConnInfo)
        {
            InitializeComponent();

            // The designer runs the constructor without real data, so the data binding is skipped
            // then.
            if (!base.DesignMode)
            {
                FListConnProfileAndDBsAndUsers = aConnInfo;
                AddTableColumns();
                // Columns must exist before rows are added, and the list field must be set before
                // InitializeDataTable, because the change handler it triggers looks profiles up in
                // that list.
                InitializeDataTable(aConnInfo);
                lkpConnProfiles.Properties.DataSource = dt;
                lkpConnProfiles.Properties.DisplayMember = dt.Columns[CONNPROFDISPLAY].ColumnName;
                lkpConnProfiles.Properties.ValueMember = dt.Columns[CONNECTIONPROFILE].ColumnName;             
            }
            // Font registration also runs in design mode, and Dispose undoes it.
            CustomFontUtil.Subscribe(CustomFontUserType.DataGrid, this);
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribe first so the font utility holds no reference to a form being torn down.
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk carries DialogResult.OK, so the form closes with that result once this handler
        /// returns.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the profile is read on OK; the database and user fields are kept current by the
            // combo change handlers. OK is enabled only once a profile is selected, so EditValue
            // is non-null here.
            FSelectedConProfile = lkpConnProfiles.EditValue.ToString();          
        }

        /// <summary>
        /// The lookup shows the Server, User and Authentication columns. The CONNECTIONPROFILE
        /// column is declared hidden, and CONNPROFDISPLAY has no popup column because it only
        /// supplies the display text.
        /// </summary>
        private void AddTableColumns()
        {
            // Clearing first keeps a repeat call from adding duplicate column names, which
            // DataTable rejects.
            if (dt != null)
            {
                dt.Columns.Clear();
                DataColumn col = dt.Columns.Add(SERVER, typeof(string));
                col.Caption = SERVER;
                col = dt.Columns.Add(USER, typeof(string));
                col.Caption = USER;
                col = dt.Columns.Add(AUTHENTICATION, typeof(string));
                col.Caption = AUTHENTICATION;
                col = dt.Columns.Add(CONNECTIONPROFILE, typeof(string));
                col.Caption = CONNECTIONPROFILE;
                col = dt.Columns.Add(CONNPROFDISPLAY, typeof(string));
                col.Caption = CONNPROFDISPLAY;
            }
        }

        /// <summary>
        /// Rows are added in list order, so the first list entry becomes the default selection. The
        /// three ref locals are overwritten for every profile before they are copied into its row.
        /// </summary>
        private void InitializeDataTable(List<ConnProfileAndDatabases> aConnInfo)
        {
            string Server = "";
            string User = "";
            string Authentication = "";
            foreach (ConnProfileAndDatabases connInfo in aConnInfo)
            {
                ExtractServerUserAuthentication(connInfo.ConnProfileString, ref Server, ref User, ref Authentication);
                DataRow dr = dt.NewRow();
                dr[SERVER] = Server;
                dr[USER] = User;
                dr[AUTHENTICATION] = Authentication;
                dr[CONNECTIONPROFILE] = connInfo.ConnProfileString;
                dr[CONNPROFDISPLAY] = connInfo.ConnProfileStringDisplay;
                dt.Rows.Add(dr);
            }
            // Requires at least one profile: an empty list makes Rows[0] throw. Setting EditValue
            // here raises lkpConnProfiles_EditValueChanged, which fills the database and user
            // combos and enables OK, so the dialog opens with a usable default.
            lkpConnProfiles.EditValue = dt.Rows[0][CONNECTIONPROFILE];
            // With a single profile there is nothing to choose, so the lookup is locked.
            lkpConnProfiles.Enabled = dt.Rows.Count > 1;
        }

        private void ExtractServerUserAuthentication(string aConnProfile,
                                                     ref string aServer,
                                                     ref string aUser,
                                                     ref string aAuthentication)
        {
            // The profile string is read by position: user sits between the first '_' and the last
            // '@', server between that '@' and the last '(', and the auth text between that '('
            // and the final character. For "x_sa@HOST(windowsauth)" this yields user "sa", server
            // "HOST" and auth "windowsauth". A string missing '@' or '(' makes a negative length
            // and Substring throws.
            int userLength = aConnProfile.LastIndexOf('@');
            // Without any '_', IndexOf returns -1 and the user starts at index 0. For example,
            // "sa@HOST(x)" gives user "sa".
            int userPos = aConnProfile.IndexOf('_');
            int authenticationPos = aConnProfile.LastIndexOf('(');
            int totLength = aConnProfile.Length;
            aServer = aConnProfile.Substring(userLength + 1,
                                            authenticationPos - userLength - 1);
            aUser = aConnProfile.Substring(userPos + 1,
                                            userLength - userPos - 1);
            // The length drops the last character, assumed to be the closing ')'. The match is
            // case-insensitive, and any text other than "windowsauth" counts as SQL Server
            // authentication.
            string authText = aConnProfile.Substring(authenticationPos + 1, totLength - authenticationPos - 2);
            if (authText.ToLower() == "windowsauth")
            {
                aAuthentication = Const_Windows;
            }
            else
            {
                aAuthentication = Const_SQLServer;
            }
        }

        /// <summary>
        /// The profile is matched against the list, and that entry's databases and users are
        /// loaded. If no entry matches, the combos keep what they showed before.
        /// </summary>
        private void lkpConnProfiles_EditValueChanged(object sender, EventArgs e)
        {
            // OK stays enabled after the first non-null value; clearing the selection does not
            // disable it again.
            if (lkpConnProfiles.EditValue != null)
            {
                btnOk.Enabled = true;
            }
            else
            {
                return;
            }
            // The comparison is exact and case-sensitive against ConnProfileString, the same value
            // stored in the table's value column.
            string selectedConProfile = lkpConnProfiles.EditValue.ToString();
            foreach (ConnProfileAndDatabases connprofileDefAndDBs in FListConnProfileAndDBsAndUsers)
            {
                if (selectedConProfile == connprofileDefAndDBs.ConnProfileString)
                {
                    cmbDatabase.Properties.Items.Clear();
                    cmbDatabase.Properties.Items.AddRange(connprofileDefAndDBs.DatabaseAndUsersList);
                    // The database combo is locked when the profile offers only one database, as
                    // the profile lookup is locked for a single profile.
                    cmbDatabase.Enabled = connprofileDefAndDBs.DatabaseAndUsersList.Count > 1;
                    // Selecting index 0 raises cmbDatabase_EditValueChanged, which refills the
                    // user combo itself; the refill below repeats it. Each database is assumed to
                    // carry at least one user, or SelectedIndex 0 finds no item.
                    cmbDatabase.SelectedIndex = 0;
                    cmbUser.Properties.Items.Clear();
                    // The combo items are the DatabaseAndUsers objects themselves, so EditValue
                    // can be cast back to read its UserList.
                    cmbUser.Properties.Items.AddRange(((DatabaseAndUsers)cmbDatabase.EditValue).UserList);
                    cmbUser.Enabled = cmbUser.Properties.Items.Count > 1;
                    cmbUser.SelectedIndex = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Raised both by the profile handler's SelectedIndex assignment and by the user's own
        /// choice. It stores the database, greys out a default one and reloads the user list for
        /// it.
        /// </summary>
        private void cmbDatabase_EditValueChanged(object sender, EventArgs e)
        {
            // Returning early leaves FSelectedDatabase unchanged, so the last chosen database is
            // kept when the combo has no value.
            if (cmbDatabase.EditValue == null)
            {
                return;
            }
            DatabaseAndUsers databaseAndUsers = (DatabaseAndUsers)cmbDatabase.EditValue;

            // A default database is returned as an empty string so the caller can tell it from a
            // named one; it is shown greyed out.
            FSelectedDatabase = databaseAndUsers.IsDefault ? "" : databaseAndUsers.Database;
            if (databaseAndUsers.IsDefault)
            {
                cmbDatabase.ForeColor = Color.Gray;
            }
            else
            {
                cmbDatabase.ForeColor = Color.Black;
            }
            // The old users are cleared first so that only the new database's users are offered.
            cmbUser.Properties.Items.Clear();
            cmbUser.Properties.Items.AddRange(((DatabaseAndUsers)cmbDatabase.EditValue).UserList);
            cmbUser.Enabled = cmbUser.Properties.Items.Count > 1;
            // Setting index 0 raises cmbUser_EditValueChanged, so FSelectedUser moves to the first
            // user of the new database.
            cmbUser.SelectedIndex = 0;
        }

        /// <summary>
        /// Stores the chosen user for SelectedUser, with a default user mapped to "", and greys out
        /// a default entry.
        /// </summary>
        private void cmbUser_EditValueChanged(object sender, EventArgs e)
        {
            if (cmbUser.EditValue == null)
            {
                return;
            }
            // The items come from a database's UserList, so this cast relies on that list holding
            // DBUser objects.
            DBUser dbUser = (DBUser)cmbUser.EditValue;
            // Same rule as for the database: a default user is returned as "" and shown in grey.
            FSelectedUser = dbUser.IsDefault ? "" : dbUser.User;
            if (dbUser.IsDefault)
            {
                cmbUser.ForeColor = Color.Gray;
            }
            else
            {
                cmbUser.ForeColor = Color.Black;
            }
        }

        #region Designer generated code

        /// <summary>
        /// Panels are added to the form in reverse of their on-screen order, because docking lays
        /// out the last-added control first. panelControl3 (the description) ends up at the top,
        /// followed by the profile row and the database/user row, and panelControl4 with the
        /// buttons fills the rest. OK starts disabled until a profile is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGetConnectionSchema));
            this.labConnectionProfile = new Label();
            this.btnCancel = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.lblDesc = new Label();
            this.lblInstruction = new Label();
            this.panelControl2 = new PanelControl();
            this.lkpConnProfiles = new DevExpressLookUpEdit();
            this.panelControl3 = new PanelControl();
            this.panelControl4 = new PanelControl();
            this.panelControl1 = new PanelControl();
            this.cmbUser = new ComboBoxEdit();
            this.cmbDatabase = new ComboBoxEdit();
            this.lblUser = new LabelControl();
            this.lblDatabase = new LabelControl();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.lkpConnProfiles.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.cmbUser.Properties)).BeginInit();
            ((ISupportInitialize)(this.cmbDatabase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labConnectionProfile
            // 
            this.labConnectionProfile.AutoSize = true;
            this.labConnectionProfile.Location = new Point(8, 7);
            this.labConnectionProfile.Name = "labConnectionProfile";
            this.labConnectionProfile.Size = new Size(65, 13);
            this.labConnectionProfile.TabIndex = 11;
            this.labConnectionProfile.Text = "Connection:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(358, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(275, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDesc.Location = new Point(8, 10);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new Size(423, 31);
            this.lblDesc.TabIndex = 96;
            this.lblDesc.Text = "You have selected multiple jobs with different connections to send to Optimize Indexes.";
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new Point(8, 50);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new Size(267, 13);
            this.lblInstruction.TabIndex = 97;
            this.lblInstruction.Text = "Please select a connection to use in Optimize Indexes.";
            // 
            // panelControl2
            // 
            this.panelControl2.AutoSize = true;
            this.panelControl2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.lkpConnProfiles);
            this.panelControl2.Controls.Add(this.labConnectionProfile);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new Point(0, 76);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(439, 26);
            this.panelControl2.TabIndex = 99;
            // 
            // lkpConnProfiles
            // 
            this.lkpConnProfiles.Location = new Point(84, 3);
            this.lkpConnProfiles.Name = "lkpConnProfiles";
            this.lkpConnProfiles.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.lkpConnProfiles.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(SERVER, 30, SERVER),
                new LookUpColumnInfo(USER, 15, USER),
                new LookUpColumnInfo(AUTHENTICATION, AUTHENTICATION),
                new LookUpColumnInfo(CONNECTIONPROFILE, CONNECTIONPROFILE, 20, FormatType.None, "", false, HorzAlignment.Default)});
            this.lkpConnProfiles.Size = new Size(348, 20);
            this.lkpConnProfiles.TabIndex = 1;
            this.lkpConnProfiles.EditValueChanged += new EventHandler(this.lkpConnProfiles_EditValueChanged);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.lblInstruction);
            this.panelControl3.Controls.Add(this.lblDesc);
            this.panelControl3.Dock = DockStyle.Top;
            this.panelControl3.Location = new Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new Size(439, 76);
            this.panelControl3.TabIndex = 100;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.btnOk);
            this.panelControl4.Controls.Add(this.btnCancel);
            this.panelControl4.Dock = DockStyle.Fill;
            this.panelControl4.Location = new Point(0, 128);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new Size(439, 36);
            this.panelControl4.TabIndex = 99;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cmbUser);
            this.panelControl1.Controls.Add(this.cmbDatabase);
            this.panelControl1.Controls.Add(this.lblUser);
            this.panelControl1.Controls.Add(this.lblDatabase);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 102);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(439, 26);
            this.panelControl1.TabIndex = 98;
            // 
            // cmbUser
            // 
            this.cmbUser.Location = new Point(295, 3);
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cmbUser.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbUser.Size = new Size(137, 20);
            this.cmbUser.TabIndex = 3;
            this.cmbUser.EditValueChanged += new EventHandler(this.cmbUser_EditValueChanged);
            // 
            // cmbDatabase
            // 
            this.cmbDatabase.Location = new Point(84, 3);
            this.cmbDatabase.Name = "cmbDatabase";
            this.cmbDatabase.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cmbDatabase.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbDatabase.Size = new Size(137, 20);
            this.cmbDatabase.TabIndex = 2;
            this.cmbDatabase.EditValueChanged += new EventHandler(this.cmbDatabase_EditValueChanged);
            // 
            // lblUser
            // 
            this.lblUser.Location = new Point(247, 7);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(26, 13);
            this.lblUser.TabIndex = 1;
            this.lblUser.Text = "User:";
            // 
            // lblDatabase
            // 
            this.lblDatabase.Location = new Point(12, 6);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new Size(50, 13);
            this.lblDatabase.TabIndex = 0;
            this.lblDatabase.Text = "Database:";
            // 
            // frmGetConnectionSchema
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(439, 164);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl3);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGetConnectionSchema";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Connection";
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((ISupportInitialize)(this.lkpConnProfiles.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)(this.cmbUser.Properties)).EndInit();
            ((ISupportInitialize)(this.cmbDatabase.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
