/*
 * A modal dialog for choosing a connection profile, entering its password and picking a database
 * and schema, and for returning those choices to the caller when OK is pressed. The four-argument
 * constructor stores the initial profile, database and schema. Load attaches the change handlers,
 * and Shown applies the stored profile and preselects the stored database and user. Any change of
 * profile group runs UpdateUIValues and clears the stored database and user. The OK button runs
 * CheckConnectionProfile(true) and then TryToConnection, and the form closes with DialogResult.OK
 * only if both succeed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Adm = ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using System.Data;
using DevExpress.XtraEditors.Controls;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// This form would be used to popup the Connection Profile wizard & allow users to 'create' and
    /// 'remove' connections & groups as well as Connect/Disconnect to any of the available Connection Profiles
    /// </summary>
    public partial class frmSelectConnection : BaseXtraForm
    {
        #region ValidateConnection Event Binding
        /// <summary>
        /// Raised only by CheckConnectionProfile(true), and only after the profile check passes. A
        /// handler can set Validation to false to block the OK button; if it also supplies Message,
        /// that text is shown as a warning.
        /// </summary>
        public event ValidateConnectionEventHandler ValidateConnection;
        #endregion
        #region properties
        /// <summary>
        /// Profile string passed to the four-argument constructor. It is applied in
        /// frmSelectConnection_Shown, and only if ucConnection contains it.
        /// </summary>
        string FCurrentConnectionProfile=string.Empty;
        /// <summary>
        /// Database passed in or picked in ucDbaseUserList. While it is empty, DatabaseName falls
        /// back to the database named in the profile string. ucConnection_OnSelectedGroupChanged
        /// clears it.
        /// </summary>
        string FCurrentParsingDatabase=string.Empty;
        /// <summary>
        /// Schema passed in or picked in ucDbaseUserList. It is cleared on a group change and
        /// returned as is by Parsinguser.
        /// </summary>
        string FCurrentParsingUser=string.Empty;
		/// <summary>
		/// Set when a ValidateConnection handler rejects the profile with a message. While it is
		/// true, later successful checks skip UpdateUIValues, so the status label is not rewritten.
		/// It is reset only in ucConnection_OnSelectedGroupChanged.
		/// </summary>
		bool FAlreadyCheckValidateForConnection = false;
        /// <summary>
        /// Pixel offset that pceShowDetails is moved right by when the status label shows an icon,
        /// so the link does not cover the icon.
        /// </summary>
        private const int C_IconSpace = 20;
        /// <summary>
        /// Indexes into imageList1, whose key order InitializeComponent sets: 0 is the error image
        /// and 1 is the warning image.
        /// </summary>
        private const int C_IconIndex_Error = 0;
        private const int C_IconIndex_Warning = 1;

        /// <summary>
        /// Only stored by the four-argument constructor. Its name is recorded with the DB version
        /// after a successful profile check.
        /// </summary>
        ZenmeMex.Common.Business.TBaseCommon.ProductModule FOwnerProductModule;
        /// <summary>
        /// Get current choosing connection profile display name
        /// </summary>
        public string DisplayConnectionProfile
        {
            get
            {
                return ucConnection.CurrentProfileCaption;
            }
        }
        /// <summary>
        /// gets current ConnectionProfile (as a string) that has been selected -
        /// for Connection and DB purposes, this is the result of the dialog.
        /// </summary>
        public string ConnectionProfiler
        {
            get
            {
                //Returns empty string if no profiles exist
                if (ucConnection.ConnectionEditor == null)
                    return string.Empty;
                else
                {   
                    // Concatenating with "" turns a null EditValue into an empty string, so
                    // callers get either text or "" and never null.
                    return ucConnection.ConnectionEditor.EditValue + ""; 
                }
            }
        }
        /// <summary>
        /// gets current database name that has been selected; 
        /// </summary>
        public string DatabaseName
        {
            get
            {
				// An explicit pick wins. With none, the database is parsed out of the current
				// profile string instead.
				if (!string.IsNullOrEmpty(FCurrentParsingDatabase))
				{
					return FCurrentParsingDatabase;
				}
				else
				{
					return Business.Common.TDBAccessHelper.ExtractTheConnectToDatabase(ucConnection.CurrentProfileString);
				}
            }
        }
        /// <summary>
        /// gets current schema (user) name that has been selected
        /// </summary>
        public string Parsinguser
        {
            get { return FCurrentParsingUser; }
        }
        public ucDBSchemaList.EditorDisplayMode DatabaseAndUserDispalyMode
        {
            get
            {
                return ucDbaseUserList.EditorDisplay;
            }
            // The setter only acts when the mode actually changes, so setting the same mode again
            // does not reapply captions. Only the Databse mode rewrites lblDesc. The other modes
            // keep whatever lblDesc already shows, and the default case leaves the group caption
            // unchanged too.
            set
            {
                if (value != ucDbaseUserList.EditorDisplay)
                {
                    ucDbaseUserList.EditorDisplay = value;
                    switch (value)
                    {
                        default:
                            break;
                        case ucDBSchemaList.EditorDisplayMode.User:
                            grpSelectDatabaseAndUser.Text = rsSqlCommon.SelectUser;
                            break;
                        case ucDBSchemaList.EditorDisplayMode.Databse:
                            grpSelectDatabaseAndUser.Text =rsSqlCommon.SelectDatabase;
                            lblDesc.Text = rcCommon.SelectConnectionDesc_Database;
                            break;
                        case ucDBSchemaList.EditorDisplayMode.DatabaseAndUser:
                            grpSelectDatabaseAndUser.Text = rsSqlCommon.SelectDatabaseAndUser;
                            break;
                    }
                }
            }
        }


        #endregion
        /// <summary>
        /// Both panels dock to the top and the group panel grows and shrinks with its content, so
        /// hiding a group lets the button row move up. The font subscription is skipped in the
        /// designer, and Dispose removes it.
        /// </summary>
        public frmSelectConnection()
        {
            InitializeComponent();
            tblBottomTableLayout.Dock = DockStyle.Top;
            tableLayoutPanel10.Dock = DockStyle.Top;
            tableLayoutPanel10.AutoSize = true;
            tableLayoutPanel10.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            if (!this.DesignMode)
            {
                CustomFontUtil.Subscribe(CustomFontUserType.DataGrid, this);
            }
        }

        /// <summary>
        /// Called through the CustomFontUtil subscription. It applies one font to the connection
        /// lookup, the database lookup and the user lookup in their normal, drop-down, disabled,
        /// focused and read-only states, and to the password box. A disposed form is left
        /// untouched.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, System.Drawing.Font font)
        {
            if (!this.IsDisposed)
            {
                this.ucConnection.lkpConnection.Properties.Appearance.Font = this.ucConnection.lkpConnection.Font = font;
                this.ucConnection.lkpConnection.Properties.AppearanceDropDown.Font =
                this.ucConnection.lkpConnection.Properties.AppearanceDisabled.Font =
                this.ucConnection.lkpConnection.Properties.AppearanceFocused.Font = this.ucConnection.lkpConnection.Properties.AppearanceReadOnly.Font = font;

                this.ucDbaseUserList.LueDatabse.Properties.Appearance.Font = this.ucDbaseUserList.LueDatabse.Font = font;
                this.ucDbaseUserList.LueDatabse.Properties.AppearanceDropDown.Font =
                this.ucDbaseUserList.LueDatabse.Properties.AppearanceDisabled.Font =
                this.ucDbaseUserList.LueDatabse.Properties.AppearanceFocused.Font = this.ucDbaseUserList.LueDatabse.Properties.AppearanceReadOnly.Font = font;

                this.ucDbaseUserList.UserEditor.Properties.Appearance.Font = this.ucDbaseUserList.UserEditor.Font = font;
                this.ucDbaseUserList.UserEditor.Properties.AppearanceDropDown.Font =
                this.ucDbaseUserList.UserEditor.Properties.AppearanceDisabled.Font =
                this.ucDbaseUserList.UserEditor.Properties.AppearanceFocused.Font = this.ucDbaseUserList.UserEditor.Properties.AppearanceReadOnly.Font = font;

                this.TxtPassword.Font = font;
            }
        }

        /// <summary>
        /// Unsubscribes before disposing, so a later font change is not pushed to controls that are
        /// being torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Null database or schema keeps the empty default, so DatabaseName falls back to the
        /// profile's own database. The profile is only stored here and is selected later in Shown.
        /// Nothing is applied in design mode.
        /// </summary>
        public frmSelectConnection(string aConnectionStr, string aDatabaseName, string aSchema, ZenmeMex.Common.Business.TBaseCommon.ProductModule aOwnerProductModule)
            : this()
        {
            if (! this.DesignMode)
            {
                this.FCurrentConnectionProfile = aConnectionStr;
                
                if (aDatabaseName != null)
                {
                    this.FCurrentParsingDatabase = aDatabaseName;
                }
                if (aSchema != null)
                {
                    this.FCurrentParsingUser = aSchema;
                }
    

                // InitializeComponent sets ImageIndex 0, the error image. Setting -1 shows no icon
                // until SetConnectionMessageStyle picks one.
                this.lblConnectionMessageContent.Appearance.ImageIndex = -1;

                this.FOwnerProductModule = aOwnerProductModule;
            }
        }

        /// <summary>
        /// Copies the selected profile's state into the labels, password box, save checkbox and
        /// status label. It only ever enables or shows controls; disabling for an empty profile
        /// happens in frmSelectConnection_Shown. A non-empty DB message wins as an error. Otherwise
        /// the status text depends on SelectedConnectionMessage: a password prompt, a formatted
        /// connection status, or the raw message.
        /// </summary>
        private void UpdateUIValues()
        {
            if (ucConnection.CurrentProfileString != String.Empty)
            {
                this.BtnOK.Enabled = true;
                this.ucDbaseUserList.Enabled = true;
                this.lblUser.Visible = true;
                this.lblUserValue.Visible = true;
                this.lblAuthentication.Visible = true;
                this.lblSQLAuthentication.Visible = true;
                this.lblConnectionMessageContent.Visible = true;
            }
            // An empty user leaves the previous label text in place.
            if (ucConnection.SelectedConnectionUser != String.Empty)
                this.lblUserValue.Text = ucConnection.SelectedConnectionUser;
            // Windows authentication needs no password, so the box is cleared and locked and
            // saving is unchecked.
            if (ucConnection.SelectedConnectionAuthMode == Adm.SQLSvrAuthMode.Integrated.ToString())
            {
                this.lblSQLAuthentication.Text=rcCommon.SelectWindowWindowsAuthentication;
                this.TxtPassword.Text = "";
                this.chkSavePassword.Checked=false;
                TxtPassword.Enabled = false;
                chkSavePassword.Enabled = false;
                this.lblConnectionMessageContent.Visible = true;
            }
            else
            {
                this.TxtPassword.Enabled = true;
                this.chkSavePassword.Enabled = true;
                this.lblConnectionMessageContent.Visible = true;
                // SQL authentication restores the stored PIN and save flag from the selected
                // profile.
                this.TxtPassword.Text = this.ucConnection.SelectedConnectionPIN;
                this.chkSavePassword.Checked = this.ucConnection.SelectedConnectionSavePassword;
                this.lblSQLAuthentication.Text = rcCommon.SelectWindowSQLServerAuthentication;
            }
            if (ucConnection.SelectedConnectionDBMessage != string.Empty)
            {
                SetConnectionMessageStyle(MessageType.Error, lblConnectionMessageContent);
                this.lblConnectionMessageContent.Text = ucConnection.SelectedConnectionDBMessage;
            }
            else
            {
                SetConnectionMessageStyle(MessageType.Information, lblConnectionMessageContent);
                if (ucConnection.SelectedConnectionMessage == rcCommon.NotConnect)
                {
                    // For example, a not-connected SQL-authentication profile with no saved
                    // password asks the user to enter a password. A not-connected Integrated
                    // profile shows the NotConnect text itself.
                    if (!ucConnection.SelectedConnectionSavePassword && ucConnection.SelectedConnectionAuthMode != Adm.SQLSvrAuthMode.Integrated.ToString())
                        this.lblConnectionMessageContent.Text = rcCommon.SelectWindowEnterPasswordToConnect;
                    else
                        this.lblConnectionMessageContent.Text = ucConnection.SelectedConnectionMessage;
                }
                else if (ucConnection.SelectedConnectionMessage == rcCommon.PowerUser
                    || ucConnection.SelectedConnectionMessage == rcCommon.LimitedUser
                    || ucConnection.SelectedConnectionMessage == rcCommon.SQLAzureUser)
                {
					// For power, limited or Azure users the message is wrapped in the status
					// format and the password box is locked. CheckConnectionProfile unlocks it
					// again if a check fails.
					lblConnectionMessageContent.Text = string.Format(rcCommon.SelectConnectionWindowConnectionStatus, ucConnection.SelectedConnectionMessage);
                    TxtPassword.Enabled = false;
                }
                else
                    this.lblConnectionMessageContent.Text = ucConnection.SelectedConnectionMessage;
            }
        }

        #region Help
        /// <summary>
        /// Maps the calling module's location to a help topic for F1. Any other location leaves the
        /// help provider without a topic.
        /// </summary>
        public void InitHelp(TMessageLocation aMsgLocation)
        {
			if (aMsgLocation == TMessageLocation.SQLsvr_GlobalIndexing)
			{
				THelpFile.AssignHelpTopic(hlpSelectConnection, this, HelpTopics.Select_Connection);
			}
            else if (aMsgLocation == TMessageLocation.SQLsvr_TuningLab)
            {
                THelpFile.AssignHelpTopic(hlpSelectConnection, this, HelpTopics.Select_Connectio_PlanControl);
            }
            else if (aMsgLocation == TMessageLocation.SQLsvr_ManagePlanGuides)
            {
                THelpFile.AssignHelpTopic(hlpSelectConnection, this, HelpTopics.Select_Connection_PlanGuides);
            }
			else if (aMsgLocation == TMessageLocation.SQLsvr_UIA)
			{
				THelpFile.AssignHelpTopic(hlpSelectConnection, this, HelpTopics.Select_Connections_Optimize_Indexes);
			}
			else if (aMsgLocation == TMessageLocation.SQLsvr_FindSQL)
			{
				THelpFile.AssignHelpTopic(hlpSelectConnection, this, HelpTopics.Select_Connection_Find_SQL);
			}

        }

        /// <summary>
        /// Check whether the current connected user has a certain privilege. e.g.: "VIEW SERVER STATE"
        /// </summary>
        public bool CheckHasCertainPrivilege(string aConnProfile, string aPrivilege, LabModules aLabModule, out bool IsVersionSupport, out string ErrorMsg, out int aDBVersion)
        {
            // Starts optimistic: the result is true unless the privilege lookup succeeds and says
            // otherwise, or an exception occurs. Only "VIEW SERVER STATE" is actually tested; any
            // other privilege string returns true. If GetPrivilege yields no value, the result
            // stays true and ErrorMsg holds whatever GetPrivilege set.
            bool result = true;
            IsVersionSupport = true;
            ErrorMsg = "";
            aDBVersion = -1;
            try
            {
                ConnectionPrivilege? ConnPriv;
                TConnectionManager.GetPrivilege(aConnProfile, out ErrorMsg, out ConnPriv);
                if (ConnPriv.HasValue)
                {
                    // For the UIA module only, a version below SQL2000 or equal to SQLAzure marks
                    // the server as unsupported and fills aDBVersion. Other modules keep -1.
                    if (aLabModule == LabModules.UIA)
                    {
                        if (ConnPriv.Value.PrivAllModule.Version < DBVersions.SQL2000 || ConnPriv.Value.PrivAllModule.Version == DBVersions.SQLAzure)
                        {
                            IsVersionSupport = false;
                            aDBVersion = ConnPriv.Value.PrivAllModule.Version == DBVersions.SQLAzure ? (int)DBVersions.SQLAzure - 1 : 2;
                        }
                    }
                    if (aPrivilege == "VIEW SERVER STATE")
                        result = ConnPriv.Value.ServerRolePriv.HasPriv_ViewServerState;
                }
            }
            catch (Exception ex)
            {
                // Any exception reports both no privilege and an unsupported version, with the
                // exception text as ErrorMsg.
                result = false;
                IsVersionSupport = false;
                ErrorMsg = ex.Message;
            }
            return result;
        }

        #endregion
        

        #region private methods
        /// <summary>
        /// Opens a session for the selected profile and closes it straight away. It returns false
        /// both on an exception, which is shown in a box and on the status label, and when the
        /// session comes back null.
        /// </summary>
        private bool TryToConnect()
        {
            try
            {
                // The using block disposes the connection even on the early return.
                using (SqlConnection SessionObj = TConnectionManager.RequestSQLSvrSession(ConnectionProfiler))
                {
                    if (SessionObj != null)
                    {
                        SessionObj.Close();
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                SetConnectionMessageStyle(MessageType.Error, lblConnectionMessageContent);
                lblConnectionMessageContent.Text = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// This overload is the one handed to ucDbaseUserList as CheckConnectionWindow, so checks
        /// started from the database list never raise ValidateConnection.
        /// </summary>
        private bool CheckConnectionProfile()
        {
            return CheckConnectionProfile(false);
        }
        /// <summary>
        /// Builds a one-element profile array from the selected profile, overlays the typed
        /// password and the save flag, and asks TConnectionManager to check it; -1 means failure.
        /// On success it runs the optional ValidateConnection step, then saves the profile,
        /// refreshes ucConnection and records the DB version for the owner module.
        /// </summary>
        private bool CheckConnectionProfile(bool aIsForOKButtonCheck)
        {
            bool Result = false;
            DataTable dtTempconnections = new DataTable("TempProfiles");
			ConnectionProfile[] profiles = new ConnectionProfile[1];
			profiles[0] = new ConnectionProfile();
			profiles[0].ProfileString = ConnectionProfiler;
			// Must run before Pin and SavePin are assigned, so the typed values override what it
			// loads.
			TConnectionManager.RequestLoginInfo(ref profiles[0]);//initial LoginMethod, Password,savePWD property
			profiles[0].Pin = TxtPassword.Text;
			profiles[0].SavePin = chkSavePassword.Checked;
            Result = false;

            // There is no catch here: exceptions reach the caller, and finally still restores the
            // cursor.
            Cursor = Cursors.WaitCursor;
            try
            {
				if (TConnectionManager.CheckAndGetProfile(ref profiles, ref dtTempconnections) == -1)
                {
                    ZenmeMex.MessageBox.ShowMessage.Error(profiles[0].ErrorMessage, MessageBoxButtons.OK);
                    SetConnectionMessageStyle(MessageType.Error, lblConnectionMessageContent);
                    this.lblConnectionMessageContent.Text = profiles[0].ErrorMessage;
					// Unlocks the password box, which UpdateUIValues may have locked, so the user
					// can correct the password.
					TxtPassword.Enabled = true;
					TxtPassword.Focus();
                }
                else
                {
                    bool IsValidate = true;
                    if (ValidateConnection != null && aIsForOKButtonCheck)
                    {
						// IsValidate starts as true, and the handler's verdict is read back from
						// args.Validation.
						ValidateConnectionEventArgs args = new ValidateConnectionEventArgs(profiles[0], IsValidate);
                        ValidateConnection(this, args);
                        IsValidate = args.Validation;
                        // A rejection without a message still blocks acceptance, but it sets no
                        // flag and shows nothing.
                        if (args.Validation == false && args.Message != null)
                        {
							FAlreadyCheckValidateForConnection = true;
                            ZenmeMex.MessageBox.ShowMessage.Warning(args.Message, MessageBoxButtons.OK);
                            SetConnectionMessageStyle(MessageType.Warning, lblConnectionMessageContent);
                            this.lblConnectionMessageContent.Text = args.Message;
                        }
                    }
                    if (IsValidate)
					{
						// Persists the typed password and save flag. RefleshConnectionInfo then
						// reloads ucConnection, so UpdateUIValues reads the updated profile.
						TConnectionManager.ModifyConnection(ref profiles[0],ref dtTempconnections);
                        ucConnection.RefleshConnectionInfo();
						if (FAlreadyCheckValidateForConnection == false)
						{
							UpdateUIValues();
						}
                        // Get Connection Version
						TConnectionManager.RequestLoginInfo(ref profiles[0]);
						TConnectionManager.AddModuleVersionPairToList(FOwnerProductModule.ToString(), profiles[0].DBVersionStr);
                        Result = true;
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return Result;
        }

        /// <summary>
        /// Error and Warning select an icon from imageList1; Information clears it.
        /// </summary>
        private enum MessageType { Error = 0, Information = 1, Warning = 2 }
        /// <summary>
        /// Colours both the label and the popup memo edtDBMessage. It also lines the status label
        /// up with TxtPassword: with TxtPassword.Left at 100, an error or warning puts the label at
        /// 99 and information puts it at 103. Any other label keeps its position.
        /// </summary>
        private void SetConnectionMessageStyle(MessageType aStyle, DevExpress.XtraEditors.LabelControl aLabel)
        {
            switch (aStyle)
            {
                case MessageType.Warning:
                    {
                        aLabel.ForeColor = this.edtDBMessage.ForeColor = System.Drawing.Color.RoyalBlue;
                        aLabel.Appearance.ImageIndex = C_IconIndex_Warning;

                        if (aLabel == lblConnectionMessageContent)
                        {
                            aLabel.Left = TxtPassword.Left - 1;
                        }
                        break;
                    }
                case MessageType.Error:
                    {
                        aLabel.ForeColor = this.edtDBMessage.ForeColor = System.Drawing.Color.Red;
                        aLabel.Appearance.ImageIndex = C_IconIndex_Error;

                        if (aLabel == lblConnectionMessageContent)
                        {
                            aLabel.Left = TxtPassword.Left - 1;
                        }
                        break;
                    }
                case MessageType.Information:
                    {
                        aLabel.ForeColor = this.edtDBMessage.ForeColor = System.Drawing.Color.RoyalBlue;
                        aLabel.Appearance.ImageIndex = -1;

                        if (aLabel == lblConnectionMessageContent)
                        {
                            aLabel.Left = TxtPassword.Left + 3;
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Points the database and schema list at a new TuningLabDBAccessHelper for the current
        /// profile, and routes its connection checks through CheckConnectionProfile(false). Called
        /// on every group change, so the list never queries a previously selected profile.
        /// </summary>
        private void ResetUcDbaseUserList()
        {
            ucDbaseUserList.NeedToPopCheckPasswordWindow = false;
            this.ucDbaseUserList.CheckConnectionWindow = new ucDBSchemaList.CheckConnectionInConnectionWindow(CheckConnectionProfile);
            TuningLabDBAccessHelper dbHelper = new TuningLabDBAccessHelper(ucConnection.CurrentProfileString);
            ucDbaseUserList.DBAccessHelper = dbHelper;
        }
        /// <summary>
        /// Selects the profile only if ucConnection lists it. An unknown profile returns false and
        /// leaves the current selection as it was.
        /// </summary>
        private bool SetCurrentConnectionProfile(string aCurrentConnectProfile)
        {
            bool Result = false;

            if (this.ucConnection.IsContainConnectionProfile(aCurrentConnectProfile))
            {
                this.ucConnection.CurrentProfileString = aCurrentConnectProfile;
                Result = true;
            }
            return Result;
        }
        #endregion
        /// <summary>
        /// Shrinks the client height to the connection group plus the button row plus vertical
        /// padding. For example, 200 + 40 + 5 + 5 gives 250, and the width is kept.
        /// </summary>
        public void HideDatabaseAndUserGroup()
        {
            grpSelectDatabaseAndUser.Visible = false;
            this.ClientSize = new Size(this.ClientSize.Width, grpSelectConnection.Height + this.tblBottomTableLayout.Height + Padding.Top + Padding.Bottom);
        }

        #region Event Handlers

        /// <summary>
        /// The change handlers are attached at load, so changes raised during construction do not
        /// reach them. The status text starts empty.
        /// </summary>
        private void frmSelectConnection_Load(object sender, EventArgs e)
        {
            this.Icon = TCommon.GetProductIcon();

            this.lblConnectionMessageContent.Text = string.Empty;
            this.ucConnection.OnConnectionInforChanged += new ucChooseConnection.SelectedGroupEventHandler(ucConnection_OnConnectionInfoChanged);
            this.ucDbaseUserList.SelectedDBChanged += new EventHandler(ucDbaseUserList_SelectedDBChanged);
            this.ucDbaseUserList.SelectedSchemaChanged += new EventHandler(ucDbaseUserList_SelectedSchemaChanged);
            hlpSelectConnection.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
        }
        /// <summary>
        /// If setting the profile raises OnSelectedGroupChanged, its handler empties the stored
        /// database and user. The copies taken here put them back.
        /// </summary>
        private void frmSelectConnection_Shown(object sender, EventArgs e)
        {
            string oldDatabase=FCurrentParsingDatabase,oldUser=FCurrentParsingUser;
            // An empty stored profile skips the lookup and falls into the disabled branch.
            if (FCurrentConnectionProfile != string.Empty && SetCurrentConnectionProfile(FCurrentConnectionProfile))
            {
                FCurrentParsingDatabase = oldDatabase;
                FCurrentParsingUser = oldUser;
                BtnOK.Enabled = (ucConnection.CurrentProfileString == "") ? false : true;
                ucDbaseUserList.Enabled = BtnOK.Enabled;
            }
            else
            {
                // With no usable profile, OK and the database list are disabled and the status
                // labels are hidden. UpdateUIValues shows them again once a profile is selected.
                BtnOK.Enabled = false;
                ucDbaseUserList.Enabled = false;
                lblUser.Visible = false;
                lblUserValue.Visible = false;
                lblAuthentication.Visible = false;
                lblSQLAuthentication.Visible = false;
                lblConnectionMessageContent.Visible = false;
            }
            // Preselects the passed-in database and schema in black, which sets them apart from
            // the gray placeholder text used after a group change.
            if (this.ucDbaseUserList.Enabled)
            {
                if (!string.IsNullOrEmpty(FCurrentParsingDatabase))
                {
                    this.ucDbaseUserList.SelectedDatabase = FCurrentParsingDatabase;
                    ucDbaseUserList.DatabaseEditor.Properties.Appearance.ForeColor = Color.Black;
                }
                if (!string.IsNullOrEmpty(FCurrentParsingUser))
                {
                    this.ucDbaseUserList.SelectedUser = FCurrentParsingUser;
                    ucDbaseUserList.UserEditor.Properties.Appearance.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// An error from the list disables OK and leaves FCurrentParsingDatabase unchanged.
        /// Otherwise it records the pick and re-enables OK.
        /// </summary>
        private void ucDbaseUserList_SelectedDBChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ucDbaseUserList.ErrorMessage))
            {
                this.Cursor = Cursors.Default;
                this.ucDbaseUserList.Focus();
                this.BtnOK.Enabled = false;
            }
            else
            {
                this.BtnOK.Enabled = true;
                FCurrentParsingDatabase = this.ucDbaseUserList.SelectedDatabase;
            }
        }

        /// <summary>
        /// Same rule as the database handler, applied to the schema.
        /// </summary>
        private void ucDbaseUserList_SelectedSchemaChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ucDbaseUserList.ErrorMessage))
            {
                this.Cursor = Cursors.Default;
                this.ucDbaseUserList.Focus();
                this.BtnOK.Enabled = false;
            }
            else
            {
                this.BtnOK.Enabled = true;
                FCurrentParsingUser = this.ucDbaseUserList.SelectedUser;
            } 
        }

        /// <summary>
        /// Refreshes the UI when the selected profile's details change without a group change.
        /// </summary>
        private void ucConnection_OnConnectionInfoChanged()
        {
            UpdateUIValues();
        }
        /// <summary>
        /// A new profile invalidates the earlier validation flag and all selections. The list is
        /// rebound to the new profile, and its editors show the default placeholder text in gray.
        /// </summary>
        private void ucConnection_OnSelectedGroupChanged()
        {
            FAlreadyCheckValidateForConnection = false;
            UpdateUIValues();
            ResetUcDbaseUserList();
            ucDbaseUserList.DatabaseEditor.Properties.NullText = rcCommon.DefaultInDBSchemaList;
            ucDbaseUserList.UserEditor.Properties.NullText = rcCommon.DefaultInDBSchemaList;
            FCurrentParsingDatabase = string.Empty;
            FCurrentParsingUser = string.Empty;

            ucDbaseUserList.DatabaseEditor.Properties.Appearance.ForeColor = Color.Gray;
            ucDbaseUserList.UserEditor.Properties.Appearance.ForeColor = Color.Gray;            
        }
        /// <summary>
        /// BtnOK has no DialogResult of its own, so setting None keeps the modal dialog open after
        /// a failed check or connection attempt. Only the success path sets OK and closes.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (CheckConnectionProfile(true))
            {
                if (TryToConnection())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                    this.DialogResult = DialogResult.None;
            }
            else
                this.DialogResult = DialogResult.None;

        }


        /// <summary>
        /// to validate the credential can be established successfully with SQL Server
        /// </summary>
        private bool TryToConnection()
        {
            // get the ConnectionProfile from UI
            bool bResult = true;
            // Builds the profile the same way CheckConnectionProfile does, then opens and closes a
            // session for its profile string. The result stays true unless the request throws; in
            // that case the error is shown in a box and on the status label, and focus moves to
            // the password box.
            DataTable dtTempconnections = new DataTable("TempProfiles");
            ConnectionProfile[] profiles = new ConnectionProfile[1];
            profiles[0] = new ConnectionProfile();
            profiles[0].ProfileString = ConnectionProfiler;
            TConnectionManager.RequestLoginInfo(ref profiles[0]);//initial LoginMethod, Password,savePWD property
            profiles[0].Pin = TxtPassword.Text;
            profiles[0].SavePin = chkSavePassword.Checked;

            try
            {
                using (SqlConnection SessionObj = TConnectionManager.RequestSQLSvrSession(profiles[0].ProfileString))
                {
                    if (SessionObj != null)
                    {
                        SessionObj.Close();
                        bResult = true;
                    }
                }

            }
            catch (Exception ex)
            {
                ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                SetConnectionMessageStyle(MessageType.Error, lblConnectionMessageContent);
                lblConnectionMessageContent.Text = ex.Message;
                TxtPassword.Focus();
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Strips newlines so the message fits on one label line, then measures it. The "show
        /// details" popup edit appears only when the text is wider than the label. For example, a
        /// 350-pixel message in a 300-pixel label shows the link, shifted by C_IconSpace when an
        /// icon is displayed.
        /// </summary>
        private void lblConnectionMessageContent_TextChanged(object sender, EventArgs e)
        {
            LabelControl aLabel = (LabelControl)sender;
            aLabel.Text = aLabel.Text.Replace("\n", "");

            Graphics g = aLabel.CreateGraphics();

            if (aLabel == lblConnectionMessageContent)
            {
                pceShowDetails.Visible = g.MeasureString(aLabel.Text, aLabel.Font).Width > aLabel.Width ? true : false;

                if (pceShowDetails.Visible == true)
                {
                    if (aLabel.Appearance.ImageIndex == -1)
                    {
                        pceShowDetails.Left = aLabel.Left;
                    }
                    else
                    {
                        pceShowDetails.Left = aLabel.Left + C_IconSpace;
                    }
                }
            }
        }

        /// <summary>
        /// Underlines the details link on hover, but only while its popup is closed.
        /// </summary>
        private void pceShowDetails_MouseEnter(object sender, EventArgs e)
        {
            if (!pceShowDetails.IsPopupOpen)
            {
                pceShowDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            }
        }

        /// <summary>
        /// Restores the regular font when the pointer leaves, again only while the popup is closed.
        /// </summary>
        private void pceShowDetails_MouseLeave(object sender, EventArgs e)
        {
            if (!pceShowDetails.IsPopupOpen)
            {
                pceShowDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            }
        }

        /// <summary>
        /// Copies the full status text into the read-only memo just before the popup opens, so the
        /// popup always shows the current message.
        /// </summary>
        private void pceShowDetails_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (sender == pceShowDetails)
            {
                edtDBMessage.Text = lblConnectionMessageContent.Text;
            }
        }

        /// <summary>
        /// Reuses the mouse-leave handler so that closing the popup removes the underline.
        /// </summary>
        private void pceShowDetails_Closed(object sender, ClosedEventArgs e)
        {
            pceShowDetails_MouseLeave(sender, EventArgs.Empty);
        }
        #endregion
    }
}
