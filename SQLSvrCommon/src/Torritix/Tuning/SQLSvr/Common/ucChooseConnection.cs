/*
 * A user control that wraps one lookup editor listing the connection profiles kept by
 * TConnectionManager. InitConnection fetches the profile table, optionally filters it with Expr,
 * and binds it with ProfileString as the value and LookupDisplay as the display text; the Load
 * handler calls it at runtime. When the selected value changes, UpdateProfileValues copies the
 * matching row, its password and its privilege check into the public SelectedConnection fields and
 * raises OnConnectionInforChanged, after which OnSelectedGroupChanged fires. The editor's second
 * button calls the static OnShowConnManager handler, whose result can replace both the table and
 * the selection. With CheckConnectionOnChanging set, each new choice is first checked and may be
 * cancelled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// User option for editing connection manager.
    /// </summary>
    public class ucChooseConnection : BaseXtraUserControl
    {
        public const string FileChooseConnectionDefaultXML = "ChooseConnection.xml";

        /// <summary>
        /// Parameterless handler type shared by both instance events, so subscribers read the
        /// public SelectedConnection fields or properties themselves.
        /// </summary>
        public delegate void SelectedGroupEventHandler();

        private IContainer components;

        public DevExpressLookUpEdit lkpConnection;

        /// <summary>
        /// Set from the matched row's SavePassword column in UpdateProfileValues.
        /// </summary>
        public bool SelectedConnectionSavePassword;

        public bool IsProfileValuesUpdated;

        private string FCurrentProfileCaption;

        /// <summary>
        /// When true, lkpConnection_EditValueChanging checks each new profile before accepting it;
        /// the Load handler resets it to false.
        /// </summary>
        private bool FCheckConnectionOnChanging;

        private bool FIsConnectionListReadOnly;

        /// <summary>
        /// Row filter passed to DataTable.Select in InitConnection; null binds the whole table.
        /// </summary>
        private string FExpr;

        /// <summary>
        /// The SelectedConnection fields are filled only when UpdateProfileValues finds a row
        /// matching the editor value; otherwise they keep their previous contents.
        /// </summary>
        public string SelectedConnectionMessage = string.Empty;

        public string SelectedConnectionPIN = string.Empty;

        public string SelectedConnectionUser = string.Empty;

        public string SelectedConnectionDBMessage = string.Empty;

        public string SelectedConnectionAuthMode = string.Empty;

        public string SelectedConnectionDisplayText = string.Empty;

        public string SelectedConnectionLastConnectionTime = string.Empty;

        /// <summary>
        /// Replaced through the ref call in InitConnection and by the connection manager result;
        /// when Expr is set it still holds the unfiltered rows, not the bound subset.
        /// </summary>
        private DataTable dtConnection = new DataTable();

        private string FCurrentProfileString = string.Empty;

        private string FCreateHint = "Create a connection to use.";

        private string FSelectHint = "Select a connection to use.";

        private bool FIsAllowAmendConnection = true;

        public event ucChooseConnection.SelectedGroupEventHandler OnSelectedGroupChanged;

        public event ucChooseConnection.SelectedGroupEventHandler OnConnectionInforChanged;

        /// <summary>
        /// Static, so one handler serves every instance; with several subscribers, the result of
        /// the last one invoked is used.
        /// </summary>
        public static event Func<ShowConnManagerResult> OnShowConnManager;

        [Browsable(false), DefaultValue(false)]
        public bool CheckConnectionOnChanging
        {
            get
            {
                return FCheckConnectionOnChanging;
            }
            set
            {
                if (FCheckConnectionOnChanging != value)
                {
                    FCheckConnectionOnChanging = value;
                }
            }
        }

        [Browsable(false)]
        public int NumberOfProfiles
        {
            get
            {
                // Counts dtConnection, so rows hidden by Expr are included.
                return dtConnection.Rows.Count;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
        public string Expr
        {
            get
            {
                return FExpr;
            }
            set
            {
                FExpr = value;
                // Every assignment reloads profiles from TConnectionManager and rebinds the
                // editor.
                InitConnection();
            }
        }
        [Browsable(true), DefaultValue(true)]
        public bool IsAllowAmendConnection
        {
            get
            {
                return FIsAllowAmendConnection;
            }
            set
            {
                FIsAllowAmendConnection = value;
                // Reapplies both button states, since the read-only flag and this flag act on the
                // same second button.
                SetConnectionControlEnable();
            }
        }

        [Browsable(false), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsConnectionListReadOnly
        {
            get
            {
                return FIsConnectionListReadOnly;
            }
            set
            {
                FIsConnectionListReadOnly = value;
                SetConnectionControlEnable();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("Select a connection to use.")]
        public string SelectHint
        {
            get
            {
                return FSelectHint;
            }
            set
            {
                if (FSelectHint != value)
                {
                    FSelectHint = value;
                    // Only changes NullText, which the editor shows while no value is selected.
                    SetPromptHint();
                }
            }
        }
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("Create a connection to use.")]
        public string CreateHint
        {
            get
            {
                return FCreateHint;
            }
            set
            {
                if (FCreateHint != value)
                {
                    FCreateHint = value;
                    SetPromptHint();
                }
            }
        }

        [Browsable(false), DefaultValue("")]
        public string CurrentProfileString
        {
            get
            {
                return FCurrentProfileString;
            }
            set
            {
                // Null or empty values are ignored, so this setter cannot clear the selection; a
                // new value goes through EditValue, which raises EditValueChanged and refreshes
                // the SelectedConnection fields.
                if (!string.IsNullOrEmpty(value))
                {
                    FCurrentProfileString = value;
                    lkpConnection.EditValue = value;
                }
            }
        }

        [Browsable(false)]
        public string CurrentProfileCaption
        {
            get
            {
                // Set from the editor text after a change, from the connection manager result, or
                // during the optional check in lkpConnection_EditValueChanging.
                return FCurrentProfileCaption;
            }
        }

        public DevExpressLookUpEdit ConnectionEditor
        {
            get
            {
                return lkpConnection;
            }
        }
	
        public ucChooseConnection()
        {
            InitializeComponent();
            // The Load hook is attached only outside the designer, so design-time hosting never
            // calls TConnectionManager.
            if (!base.DesignMode)
            {
                base.Load += new EventHandler(ChooseConnectionControl_Load);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lkpConnection = new DevExpressLookUpEdit();
            ((ISupportInitialize)lkpConnection.Properties).BeginInit();
            SuspendLayout();
            lkpConnection.Dock = DockStyle.Top;
            lkpConnection.Location = new Point(0, 0);
            lkpConnection.Margin = new Padding(0);
            lkpConnection.Name = "lkpConnection";
            lkpConnection.Properties.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lkpConnection.Properties.Appearance.Options.UseFont = true;
            lkpConnection.Properties.AppearanceDisabled.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lkpConnection.Properties.AppearanceDisabled.Options.UseFont = true;
            lkpConnection.Properties.AppearanceDropDown.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lkpConnection.Properties.AppearanceDropDown.Options.UseFont = true;
            lkpConnection.Properties.AppearanceDropDownHeader.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lkpConnection.Properties.AppearanceDropDownHeader.Options.UseFont = true;
            lkpConnection.Properties.AppearanceFocused.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lkpConnection.Properties.AppearanceFocused.Options.UseFont = true;
            lkpConnection.Properties.AppearanceReadOnly.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lkpConnection.Properties.AppearanceReadOnly.Options.UseFont = true;
            lkpConnection.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton()
            });
            lkpConnection.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo("Server", "Server"),
                new LookUpColumnInfo("User", 12, "User"),
                new LookUpColumnInfo("Authentication", "Authentication"),
                new LookUpColumnInfo("ConnectToDatabase", "Database"),
                new LookUpColumnInfo("LookupDisplay", "Lookup Display", 20, FormatType.None, "", false, HorzAlignment.Default),
                new LookUpColumnInfo("ProfileString", "Profile", 20, FormatType.None, "", false, HorzAlignment.Default),
                new LookUpColumnInfo("LastConnectionTime", "Last Connect", 20, FormatType.None, "", true, HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Descending)
            });
            lkpConnection.Properties.SortColumnIndex = 5;
            lkpConnection.Size = new Size(200, 20);
            lkpConnection.TabIndex = 1;
            lkpConnection.ButtonClick += new ButtonPressedEventHandler(lkpConnection_ButtonClick);
            lkpConnection.EditValueChanged += new EventHandler(lkpConnection_EditValueChanged);
            lkpConnection.CustomDisplayText += new CustomDisplayTextEventHandler(lkpConnection_CustomDisplayText);
            lkpConnection.EditValueChanging += new ChangingEventHandler(lkpConnection_EditValueChanging);
            base.Appearance.BackColor = Color.Transparent;
            base.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            base.Appearance.Options.UseBackColor = true;
            base.Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(lkpConnection);
            Margin = new Padding(0);
            MinimumSize = new Size(200, 20);
            Name = "ucChooseConnection";
            Size = new Size(200, 20);
            ((ISupportInitialize)lkpConnection.Properties).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Linear scan comparing each row's ProfileString with the editor value as a string (null
        /// becomes ""); it stops at the first match, and the info event is raised even when no row
        /// matches.
        /// </summary>
        private void UpdateProfileValues()
        {
            string message = null;
            ConnectionPrivilege? connectionPrivilege = null;
            for (int i = 0; i < dtConnection.Rows.Count; i++)
            {
                DataRow dataRow = dtConnection.Rows[i];
                if (dataRow["ProfileString"].ToString() == Convert.ToString(lkpConnection.EditValue))
                {
                    SelectedConnectionAuthMode = dataRow["Authentication"].ToString();
                    // The message returned here is discarded; only the privilege value reaches
                    // CheckPrivilege.
                    TConnectionManager.GetPrivilege(Convert.ToString(lkpConnection.EditValue), out message, out connectionPrivilege);
                    SelectedConnectionMessage = TConnectionManager.CheckPrivilege(connectionPrivilege);
                    SelectedConnectionPIN = TConnectionManager.GetPassword(Convert.ToString(lkpConnection.EditValue));
                    // A direct cast, so a DBNull in SavePassword throws here.
                    SelectedConnectionSavePassword = (bool)dataRow["SavePassword"];
                    SelectedConnectionDBMessage = dataRow["Message"].ToString();
                    SelectedConnectionUser = dataRow["User"].ToString();
                    SelectedConnectionDisplayText = dataRow["LookupDisplay"].ToString();
                    SelectedConnectionLastConnectionTime = dataRow["LastConnectionTime"].ToString();
                    break;
                }
            }
            if (OnConnectionInforChanged != null)
            {
                OnConnectionInforChanged();
            }
        }

        private void SetPromptHint()
        {
            // An empty or missing table selects the create hint, a populated one the select hint;
            // for example, zero rows shows "Create a connection to use.".
            if (dtConnection != null && dtConnection.Rows.Count > 0)
            {
                lkpConnection.Properties.NullText = FSelectHint;
            }
            else
            {
                lkpConnection.Properties.NullText = FCreateHint;
            }
            if (lkpConnection.EditValue == null)
            {
                // Blue marks the hint text; lkpConnection_EditValueChanged turns it back to black
                // once a value with text is chosen.
                lkpConnection.ForeColor = Color.Blue;
            }
        }

        private bool CheckIsExistConnection(string aConnProfile)
        {
            // Exact, case-sensitive match on ProfileString against the unfiltered table.
            if (dtConnection != null && dtConnection.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dtConnection.Rows)
                {
                    if (dataRow["ProfileString"].ToString() == aConnProfile)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void SetConnectionControlEnable()
        {
            try
            {
                // Button 0 is the combo drop-down and button 1 opens the connection manager;
                // read-only disables both, while IsAllowAmendConnection only hides button 1.
                lkpConnection.Properties.Buttons[0].Enabled = !FIsConnectionListReadOnly;
                lkpConnection.Properties.Buttons[1].Enabled = !FIsConnectionListReadOnly;
                lkpConnection.Properties.ReadOnly = FIsConnectionListReadOnly;
                lkpConnection.Properties.Buttons[1].Visible = FIsAllowAmendConnection;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        public void InitConnection()
        {
            // The ref parameter lets the manager replace the table; if it returns null or lacks
            // LookupDisplay, the method leaves the current binding and hint unchanged.
            TConnectionManager.RetrieveConnectionProfile(ref dtConnection);
            if (dtConnection == null || dtConnection.Columns["LookupDisplay"] == null)
            {
                return;
            }
            if (FExpr != null)
            {
                // Clone copies only the schema; rows are copied by ItemArray value, so the bound
                // subset is a separate table from dtConnection.
                DataTable dataTable = dtConnection.Clone();
                dataTable.Clear();
                // DataTable.Select throws on a malformed filter expression, so an invalid Expr
                // fails here.
                DataRow[] matchingRows = dtConnection.Select(FExpr);
                for (int i = 0; i < matchingRows.Length; i++)
                {
                    DataRow dataRow = matchingRows[i];
                    dataTable.Rows.Add(dataRow.ItemArray);
                }
                lkpConnection.Properties.DataSource = dataTable;
                lkpConnection.Properties.DisplayMember = dataTable.Columns["LookupDisplay"].ColumnName;
                lkpConnection.Properties.ValueMember = dataTable.Columns["ProfileString"].ColumnName;
            }
            else
            {
                lkpConnection.Properties.DataSource = dtConnection;
                lkpConnection.Properties.DisplayMember = dtConnection.Columns["LookupDisplay"].ColumnName;
                lkpConnection.Properties.ValueMember = dtConnection.Columns["ProfileString"].ColumnName;
            }
            SetPromptHint();
        }

        public bool IsContainConnectionProfile(string aConnectionProfile)
        {
            foreach (DataRow dataRow in dtConnection.Rows)
            {
                // Reads the column by ordinal through ItemArray; this is an exact, case-sensitive
                // comparison over all rows, ignoring Expr.
                if (dataRow.ItemArray[dtConnection.Columns["ProfileString"].Ordinal].ToString() == aConnectionProfile)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reloads profiles, then matches case-insensitively and returns the stored spelling:
        /// asking for "srv1" when a row holds "SRV1" returns "SRV1"; with no match the input comes
        /// back unchanged.
        /// </summary>
        public string EnsureMatch(string cp)
        {
            InitConnection();
            for (int i = 0; i < dtConnection.Rows.Count; i++)
            {
                string profileString = dtConnection.Rows[i]["ProfileString"] as string;
                if (string.Equals(profileString, cp, StringComparison.InvariantCultureIgnoreCase))
                {
                    return profileString;
                }
            }
            return cp;
        }

        private void lkpConnection_EditValueChanged(object sender, EventArgs e)
        {
            // Details are refreshed before FCurrentProfileString is updated, so
            // OnConnectionInforChanged handlers still see the previous profile string.
            UpdateProfileValues();
            FCurrentProfileString = Convert.ToString(lkpConnection.EditValue);
            // Empty text (no matching row) leaves the caption and the colour unchanged.
            if (lkpConnection.Text != "")
            {
                FCurrentProfileCaption = lkpConnection.Text;
                lkpConnection.ForeColor = Color.Black;
            }
            if (OnSelectedGroupChanged != null)
            {
                OnSelectedGroupChanged();
            }
        }

        private void lkpConnection_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit buttonEdit = sender as ButtonEdit;
            // The button is found by its position in the editor's button list; index 0 needs no
            // extra handling because the editor opens the drop-down itself.
            switch (buttonEdit.Properties.Buttons.IndexOf(e.Button))
            {
                case 0:
                    break;
                case 1:
                    if (OnShowConnManager != null)
                    {
                        ShowConnManagerResult showConnManagerResult2 = OnShowConnManager();
                        // A null result means nothing changed, so the current selection and table
                        // are kept.
                        if (showConnManagerResult2 != null)
                        {
                            FCurrentProfileCaption = showConnManagerResult2.CurrentProfileCaption;
                            // Assigning EditValue fires EditValueChanged against the old table;
                            // UpdateProfileValues runs again after the new table is bound so the
                            // SelectedConnection fields reflect it.
                            lkpConnection.EditValue = showConnManagerResult2.SelectProfileString;
                            dtConnection = showConnManagerResult2.CurrentDataTable;
                            lkpConnection.Properties.DataSource = dtConnection;
                            UpdateProfileValues();
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private void ChooseConnectionControl_Load(object sender, EventArgs e)
        {
            if (!base.DesignMode)
            {
                // Any value set for CheckConnectionOnChanging before the control loads is
                // overridden here.
                FCheckConnectionOnChanging = false;
                InitConnection();
            }
        }

        public void GetConnectionInfo()
        {
            // Reloads before reading, so the fields reflect profiles stored since the last load.
            InitConnection();
            UpdateProfileValues();
        }

        public void RefleshConnectionInfo()
        {
            UpdateProfileValues();
        }

        private void lkpConnection_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (FCheckConnectionOnChanging)
            {
                try
                {
                    // The wait cursor is set on the parent and restored in finally even if the
                    // check throws; this assumes the control has a parent.
                    base.Parent.Cursor = Cursors.WaitCursor;
                    lkpConnection.Refresh();
                    int status = TConnectionManager.CheckConnProfileWithStatus(new List<string>(new string[]
					{
						Convert.ToString(e.NewValue)
					}));
                    // Status 0 accepts and records the new profile, status 2 cancels the change,
                    // and any other status lets the change go ahead without recording it here.
                    switch (status)
                    {
                        case 0:
                            FCurrentProfileString = Convert.ToString(e.NewValue);
                            FCurrentProfileCaption = (string)lkpConnection.EditValue;
                            break;
                        case 2:
                            e.Cancel = true;
                            break;
                    }
                }
                finally
                {
                    base.Parent.Cursor = Cursors.Default;
                }
            }
        }

        private void lkpConnection_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // For a current profile missing from the table, such as one set through
            // CurrentProfileString, the editor shows text built by ReverseConnectionString instead
            // of the null hint.
            if (!CheckIsExistConnection(FCurrentProfileString) && !String.IsNullOrEmpty(FCurrentProfileString))
            {
                e.DisplayText = TConnectionManager.ReverseConnectionString(FCurrentProfileString);
            }
        }

        /// <summary>
        /// Exposes the same editor through its layout interface.
        /// </summary>
        [Browsable(false)]
        public ILookUpEditLayout ConnectionLayout
        {
            get
            {
                return lkpConnection;
            }
        }
    }
}
