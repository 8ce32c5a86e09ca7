/*
 * Binds a Set's SQL-validation connection, parsing schema and pre/post scripts to two pickers and
 * two script panels, and pushes every user edit back to the engine through ModifyAdviseCriteria.
 * LoadPageContent fills the controls from CurrentSet, and Endisable then locks them according to
 * the Set's stage and whether a connection and schema are chosen. The FInnerChanging counter is
 * shared by all programmatic updates, so that change events raised while the code itself sets
 * values are not sent back as user edits. Changing the connection or schema while validation is
 * running first asks the user whether to abort it.
 */
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class ucAIMAdviseScriptDetailsMidUI : AIMAdviseDetailMidLvl
    {
        #region Data Constants
        enum Actions
        {
            None = 0,
            ValidateSQL = 1,
            AbortValidateSQL = 2,
            ValidateAnalyzeSetting = 3,
        }

        private delegate void delegate_TryConnect();
        #endregion  Data Constants

        #region Private Fields
        /// <summary>
        /// Nesting depth of BeginInnerChanging calls; for example, two Begins and one End leave 1,
        /// so change handlers stay silent until the last End.
        /// </summary>
        private int FInnerChanging;
        /// <summary>
        /// Last connection profile acted on by the group-change handler, used to skip events that
        /// don't change the selection; Clear resets it to null.
        /// </summary>
        private string prevConn;
        #endregion Private Fields

        #region Private Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private string ValidateConnProfile
        {
            // Returns an empty string rather than null when the lookup is missing or has no
            // selection, so callers only need IsNullOrEmpty.
            get
            {
                if (ucChooseConnectionBaseline.lkpConnection != null && ucChooseConnectionBaseline.lkpConnection.EditValue != null)
                {
                    return ucChooseConnectionBaseline.lkpConnection.EditValue.ToString();
                }
                return string.Empty;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private string ValidateSQLParsingSchema
        {
            get
            {
                if (cConnectionObjBaselineSchema.EditValue != null)
                {
                    return cConnectionObjBaselineSchema.EditValue.ToString();
                }
                return string.Empty;
            }
        }

        [Browsable(false)]
        private bool IsInnerChanging
        {
            get
            {
                return FInnerChanging > 0;
            }
        }
        #endregion Private Properties
        #region Public Methods
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ucAIMAdviseScriptDetailsMidUI()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Any script edit resends the whole criteria, not only the changed script.
                ucScriptPanelPre.OnModified += new EventHandler(ucScriptPanelPre_OnModified);
                ucScriptPanelPost.OnModified += new EventHandler(ucScriptPanelPost_OnModified);

                // Guarded so that filling the default schema list does not reach
                // ModifyAdviseCriteria before any Set is loaded.
                BeginInnerChanging();
                try
                {

                    InitParsingUserEXEDropDownList_Default(cConnectionObjBaselineSchema);

                }
                finally
                {
                    EndInnerChanging();
                }
            }
        }
        #endregion Public Methods
        #region Event Handlers

        private void ucScriptPanelPost_OnModified(object sender, EventArgs e)
        {
            ModifyAdviseCriteria();
        }

        private void ucScriptPanelPre_OnModified(object sender, EventArgs e)
        {
            ModifyAdviseCriteria();
        }
        #endregion Event Handlers
        #region Private Methods
        /// <summary>
        /// ValidateSQL and AbortValidateSQL end with Endisable and return null.
        /// ValidateAnalyzeSetting returns the boxed bool from CheckConnection on the stored profile
        /// and skips Endisable.
        /// </summary>
        private object Action(Actions action, object arg)
        {
            switch (action)
            {
                case Actions.ValidateSQL:
                    ValidateSQL();
                    break;
                case Actions.AbortValidateSQL:
                    AbortValidateSQL();
                    break;
                case Actions.ValidateAnalyzeSetting:
                    return CheckConnection(CurrentSet.ValidateSQLConnProfile);
            }
            Endisable();
            return null;
        }

        /// <summary>
        /// Prompts only when the Set already stores a profile, a different non-empty one is now
        /// selected, and a CheckValidateSQL process is running for this Set. OK aborts validation
        /// and applies the new connection. Cancel puts the stored profile back into the lookup and
        /// leaves the schema and criteria untouched.
        /// </summary>
        private void CheckProcessBeforeUpdateValidateConn()
        {
            bool blnUpdate = true;
            if ((CurrentSet != null)
                && (!string.IsNullOrEmpty(CurrentSet.ValidateSQLConnProfile))
                && (!string.IsNullOrEmpty(ValidateConnProfile))
                && (!CurrentSet.ValidateSQLConnProfile.Equals(ValidateConnProfile))
                && ConcurrentHit(CurrentSet.ID, Processing.CheckValidateSQL))
            {
                if (ShowMessage.Warning(rcAIM.ChangeValidatingConnWarning, System.Windows.Forms.MessageBoxButtons.OKCancel) ==
                     System.Windows.Forms.DialogResult.OK)
                {
                    Action(Actions.AbortValidateSQL, null);
                    blnUpdate = true;
                }
                else
                {
                    ucChooseConnectionBaseline.lkpConnection.EditValue = ucChooseConnectionBaseline.EnsureMatch(CurrentSet.ValidateSQLConnProfile);
                    blnUpdate = false;
                }
            }
            if (blnUpdate)
            {
                UseConnection();
            }
        }

        /// <summary>
        /// The schema is cleared first, so a failed connection check leaves it null, which makes
        /// Endisable set the script panels read-only. ModifyAdviseCriteria is called once
        /// explicitly, because the guard suppresses the schema change event.
        /// </summary>
        private void UseConnection()
        {
            BeginInnerChanging();
            try
            {
                cConnectionObjBaselineSchema.EditValue = null;

                if (CheckConnection(ValidateConnProfile, TBaseCommon.ProductModule.AnalyzeImpact))
                {
                    ConnectionPrivilege dbpriv;
                    if (CheckPrivilege(ValidateConnProfile, out dbpriv))
                    {
                        cConnectionObjBaselineSchema.EditValue = TConnectionManager.GetCurrentSchema(ValidateConnProfile);
                    }
                    ModifyAdviseCriteria();
                }
            }
            finally
            {
                EndInnerChanging();
            }
            // Runs after the guard is released, so the controls reflect the new connection and
            // schema.
            Endisable();
        }

        /// <summary>
        /// Reads the database privilege through a short-lived TDBAccessHelper. A non-null result
        /// hides the connection warning icon and label. The method returns true and leaves AIMPriv
        /// at its default in every case.
        /// </summary>
        private bool CheckPrivilege(string connprof, out ConnectionPrivilege AIMPriv)
        {
            bool bret = true;
            AIMPriv = default(ConnectionPrivilege);
            object tempObj;
            using (TDBAccessHelper ta = new TDBAccessHelper(connprof))
            {
                tempObj = ta.GetDatabasePrivilege(connprof);
            }
            if (tempObj != null)
            {
                ConnectionPrivilege connPriv = (ConnectionPrivilege)tempObj;
                picConn.Visible = lblConnWarning.Visible = false;
            }
            return bret;
        }

        /// <summary>
        /// Resets prevConn as well, so the next connection selection is treated as a change even if
        /// it matches the old profile.
        /// </summary>
        private void Clear()
        {
            BeginInnerChanging();
            try
            {
                prevConn = null;
                ucChooseConnectionBaseline.lkpConnection.EditValue = null;
                cConnectionObjBaselineSchema.EditValue = null;
                picConn.Visible = lblConnWarning.Visible = false;
                ucScriptPanelPre.Clear();
                ucScriptPanelPost.Clear();
            }
            finally
            {
                EndInnerChanging();
            }
        }

        private void SetupConnectionEdit(ucChooseConnection cc)
        {
            // Fixed 450x200 minimum popup size instead of sizing the popup to the editor.
            cc.lkpConnection.AutoSetPopupFormMinWidth = false;
            cc.lkpConnection.Properties.PopupFormMinSize = new System.Drawing.Size(450, 200);
            cc.lkpConnection.Closed += lkpConnection_Closed;
            cc.lkpConnection.Leave += lkpConnection_Leave;

        }

        void lkpConnection_Leave(object sender, EventArgs e)
        {
        }

        void lkpConnection_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the connect link only when a profile is selected but not connected. An empty
        /// profile hides it, and so does a connected one.
        /// </summary>
        private void ShowHideHyperLinkConnect()
        {
            bool blnConn = true;
            if (!string.IsNullOrEmpty(ValidateConnProfile))
            {
                if (IsConnected(ValidateConnProfile))
                {
                    blnConn = false;
                }
            }
            else
            {
                blnConn = false;
            }
            lnkConnect.Visible = blnConn;
        }

        private void BeginInnerChanging()
        {
            FInnerChanging++;
        }

        /// <summary>
        /// Dropping below zero means an End ran without a matching Begin. The counter is already
        /// decremented when the exception is thrown.
        /// </summary>
        private void EndInnerChanging()
        {
            FInnerChanging--;
            if (FInnerChanging < 0)
            {
                throw new Exception(rcAIM.AIMAdviseScriptDtlInnerChgException);
            }
        }

        /// <summary>
        /// Called from the connect link. It fills the schema with the connection's current schema
        /// only if none is set, so a schema the user chose survives a reconnect.
        /// </summary>
        private void CheckAndInitData()
        {
            if (CheckConnection(ValidateConnProfile))
            {
                if (cConnectionObjBaselineSchema.EditValue == null)
                    cConnectionObjBaselineSchema.EditValue = TConnectionManager.GetCurrentSchema(ValidateConnProfile);
            }
            Endisable();
        }
        #endregion Private Methods
        #region Public Methods
        /// <summary>
        /// Execute CommandClasses and ContollerActions in the UI.
        /// </summary>
        /// <param name="aAction"></param>
        /// <param name="aObject"></param>
        /// <returns></returns>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object result = null;

            // CommandReturn and ControllerAction are accepted with no effect, and both return
            // null.
            if (aAction is CommandReturn)
            {
            }
            else if (aAction is ControllerAction)
            {
            }
            else if (aAction is UIToUI)
            {
                switch ((UIToUI)aAction)
                {
                    case UIToUI.ValidateAnalyzeSetting:
                        // Returns the connection check result to the caller instead of null.
                        return Action(Actions.ValidateAnalyzeSetting, aObject);

                    case UIToUI.ChangeValidateSQLConnection:
                        // Opens the connection dropdown so the user can pick another validation
                        // connection. Any resulting change goes through the group-change handler.
                        ucChooseConnectionBaseline.lkpConnection.ShowPopup();
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Process user inputting and send it to the engine
        /// </summary>
        public void ModifyAdviseCriteria()
        {
            // The new Set is built from CurrentSet.IDCopy(), and all four validation fields are
            // overwritten from the controls. An empty selection is sent as an empty string, not
            // null.
            Set newset = CurrentSet.IDCopy();
            
            newset.ValidateSQLConnProfile = ValidateConnProfile;
            newset.ValidateSQLParsingSchema = ValidateSQLParsingSchema;
            newset.PreScript = ucScriptPanelPre.GetData();
            newset.PostScript = ucScriptPanelPost.GetData();

            SendModifyAdviseCriteriaToEngine(newset);
        }

        /// <summary>
        /// Endisable. Especailly for disable
        /// </summary>
        public override void Endisable()
        {
            // The connection picker is locked during the collect stage. The scripts become
            // read-only during the impact stage, or while either the connection or the schema is
            // missing.
            bool blnCollect = AIMState.IsCollectStage(CurrentSet.State);
            bool blnImpact = AIMState.IsImpactStage(CurrentSet.State);

            ucChooseConnectionBaseline.Enabled = !blnCollect;
            // The schema editor stays disabled until both a connection and a schema exist. A
            // schema cleared by UseConnection after a failed check therefore stays locked.
            cConnectionObjBaselineSchema.Enabled = !blnCollect && ucChooseConnectionBaseline.lkpConnection != null &&
                ucChooseConnectionBaseline.lkpConnection.EditValue != null
                && cConnectionObjBaselineSchema.EditValue != null;

            ucScriptPanelPre.ReadOnly = ucScriptPanelPost.ReadOnly = blnImpact || ucChooseConnectionBaseline.lkpConnection == null ||
                ucChooseConnectionBaseline.lkpConnection.EditValue == null || cConnectionObjBaselineSchema.EditValue == null;

            ShowHideHyperLinkConnect();

        }

        /// <summary>
        /// ShowContent
        /// </summary>
        public override void LoadPageContent()
        {
            // Nothing is reloaded when NeedLoad is false or no Set is current, but the base load
            // still runs.
            if (NeedLoad && CurrentSet != null)
            {
                Clear();
                BeginInnerChanging();
                try
                {
                    // The schema is restored only together with a stored connection, so a Set
                    // without a profile shows empty pickers.
                    if (!string.IsNullOrEmpty(CurrentSet.ValidateSQLConnProfile))
                    {
                        ucChooseConnectionBaseline.lkpConnection.EditValue = ucChooseConnectionBaseline.EnsureMatch(CurrentSet.ValidateSQLConnProfile);
                        cConnectionObjBaselineSchema.EditValue = CurrentSet.ValidateSQLParsingSchema;
                    }

                    ucScriptPanelPre.SetData(CurrentSet.PreScript);
                    ucScriptPanelPost.SetData(CurrentSet.PostScript);

                    Endisable();
                }
                finally
                {
                    EndInnerChanging();
                }
            }
            base.LoadPageContent();
        }

        /// <summary>
        /// special case: when creating new workflow, we don't need to wait uDb_OnDBMetadata to change the lookup properties
        /// we can directly let the validateSQL connection and schema == base connection and schema
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="schema"></param>
        public void SetWorkflowConnection(string conn, string schema)
        {
            // These assignments run without BeginInnerChanging. A schema change can therefore
            // raise EditValueChanged and send the criteria to the engine.
            ucChooseConnectionBaseline.lkpConnection.EditValue = ucChooseConnectionBaseline.EnsureMatch(conn);
            cConnectionObjBaselineSchema.EditValue = schema;
        }

        #endregion Public Methods
        #region Event Handlers

        private void ucAIMAdviseScriptDetailsMidUI_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                BeginInnerChanging();
                try
                {
                    // Done at Load rather than in the constructor, and under the guard like the
                    // other programmatic setup.
                    SetupConnectionEdit(ucChooseConnectionBaseline);
                }
                finally
                {
                    EndInnerChanging();
                }
            }
        }

        private void cConnectionObjBaselineSchema_EditValueChanged(object sender, EventArgs e)
        {
            // Only user edits are forwarded. Programmatic assignments made under
            // BeginInnerChanging are ignored here.
            if (!IsInnerChanging)
            {
                ModifyAdviseCriteria();
            }
        }

        private void cConnectionObjBaselineSchema_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (ucChooseConnectionBaseline.lkpConnection != null && ucChooseConnectionBaseline.lkpConnection.EditValue != null)
            {
                // The schema list is rebuilt each time the popup opens, from the currently
                // selected connection. With no connection, the default list is used.
                InitParsingUserEXEDropDownList(cConnectionObjBaselineSchema, ucChooseConnectionBaseline.lkpConnection.EditValue.ToString());
            }
            else
            {
                InitParsingUserEXEDropDownList_Default(cConnectionObjBaselineSchema);
            }
        }

        private void cConnectionObjBaselineSchema_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Same abort prompt as for connections, but for the parsing schema. Clearing the
            // schema to null never prompts, and Cancel keeps the old value in the editor.
            if ((CurrentSet != null) && (!string.IsNullOrEmpty(CurrentSet.ValidateSQLParsingSchema)) && e.NewValue != null
                && !CurrentSet.ValidateSQLParsingSchema.Equals(e.NewValue.ToString()) && ConcurrentHit(CurrentSet.ID, Processing.CheckValidateSQL))
            {
                if (ShowMessage.Warning(rcAIM.ChangeValidatingConnWarning, System.Windows.Forms.MessageBoxButtons.OKCancel) ==
                     System.Windows.Forms.DialogResult.OK)
                {
                    Action(Actions.AbortValidateSQL, null);
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void lnkConnect_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            CheckAndInitData();
            // Marks the link event as handled after the connection check and schema fill.
            e.Handled = true;
        }

        private void ucChooseConnectionBaseline_OnSelectedGroupChanged()
        {
            if (!IsInnerChanging)
            {
                string connprof = GetConnProfile(ucChooseConnectionBaseline);
                // Repeated events for the same profile are ignored. For example, selecting "A"
                // twice calls CheckProcessBeforeUpdateValidateConn only the first time.
                if (!string.Equals(prevConn, connprof))
                {
                    // An empty selection applies nothing, but it is still recorded in prevConn
                    // below.
                    if (!string.IsNullOrEmpty(connprof))
                    {
                        CheckProcessBeforeUpdateValidateConn();
                    }
                    // The profile is read again, because the cancel branch of
                    // CheckProcessBeforeUpdateValidateConn may have put the stored profile back
                    // into the lookup.
                    prevConn = GetConnProfile(ucChooseConnectionBaseline);
                }
            }
        }
        #endregion Event Handlers

    }
}
