/*
 * Lets the user pick two Oracle connection profiles, each with a parsing schema: a baseline pair
 * used to validate SQL and a compared pair. User edits flow from the lookup and schema events,
 * through a duplicate-value filter and a check for validation already running, into UseConnection,
 * which connects and fills the schema, and then into ModifyAdviseCriteria, which sends a copy of
 * CurrentSet to the engine. The counter FInnerChanging is shared state that silences those events
 * while the code itself writes editor values, so every BeginInnerChanging is paired with
 * EndInnerChanging in a finally block. Endisable is called after each change to work out enabled
 * states, the same-connection warning and the connect links from CurrentSet's stage and the
 * editors, and the OnConnected subscription made in Load is removed in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class ucAIMAdviseDBDetailsMidUI : AIMAdviseDetailMidLvl
    {
        /// <summary>
        /// Actions AIM advise DBS.
        /// </summary>
        private enum Actions
        {
            None,
            ValidateSQL,
            AbortValidateSQL,
            ValidateAnalyzeSetting
        }
        #region System Internal

        /// <summary>
        /// Nesting depth of code-driven edits; while above zero the EditValueChanged and
        /// OnSelectedGroupChanged handlers return without acting, so values loaded from CurrentSet
        /// are not echoed back to the engine.
        /// </summary>
        private int FInnerChanging;
        /// <summary>
        /// Gets a value indicating whether this instance is inner changing.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is inner changing; otherwise, <c>false</c>.
        /// </value>
        /// <since>2.0.2</since>
        [Browsable(false)]
        private bool IsInnerChanging
        {
            get
            {
                bool result = false;
                // Any positive depth counts, so nested Begin/End pairs stay silent until the
                // outermost EndInnerChanging brings the counter back to zero.
                if (FInnerChanging > 0)
                    result = true;
                return result;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ucAIMAdviseDBDetailsMidUI"/> class.
        /// </summary>
        /// <since>Toad for Oracle 2.6.1</since>
        public ucAIMAdviseDBDetailsMidUI()
        {
            // Designer wiring comes first because the schema editors must exist before they
            // receive their default drop-down lists; the lists are filled while inner-changing so
            // no schema change reaches ModifyAdviseCriteria.
            this.InitializeComponent();
            if (!DesignMode)
            {
                BeginInnerChanging();
                try
                {
                    InitParsingUserEXEDropDownList_Default(cConnectionObjBaselineSchema);
                    InitParsingUserEXEDropDownList_Default(cConnectionObjComparedSchema);
                }
                finally
                {
                    EndInnerChanging();
                }
            }

        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the validate connection profile.
        /// </summary>
        /// <value>The validate connection profile.</value>
        public string ValidateConnProfile
        {
            get
            {
                // Returns an empty string rather than null when the lookup or its value is
                // missing, so callers such as IsDifferentConnProfile can call Equals on the result
                // without a null check.
                if (ucChooseConnectionBaseline.lkpConnection != null && ucChooseConnectionBaseline.lkpConnection.EditValue != null)
                {
                    return ucChooseConnectionBaseline.lkpConnection.EditValue.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the validate schema.
        /// </summary>
        /// <value>The validate schema.</value>
        public string ValidateSchema
        {
            get
            {
                // Same rule as ValidateConnProfile: a null schema becomes an empty string.
                if (cConnectionObjBaselineSchema.EditValue != null)
                {
                    return cConnectionObjBaselineSchema.EditValue.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the compared connection profile.
        /// </summary>
        /// <value>The compared connection profile.</value>
        public string ComparedConnProfile
        {
            get
            {
                // Compared-side twin of ValidateConnProfile, read from the compared lookup.
                if (ucChooseConnectionCompared.lkpConnection != null && ucChooseConnectionCompared.lkpConnection.EditValue != null)
                {
                    return ucChooseConnectionCompared.lkpConnection.EditValue.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the compared schema.
        /// </summary>
        /// <value>The compared schema.</value>
        public string ComparedSchema
        {
            get
            {
                // Compared-side twin of ValidateSchema; empty string when nothing is chosen.
                if (cConnectionObjComparedSchema.EditValue != null)
                {
                    return cConnectionObjComparedSchema.EditValue.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Last connection string each OnSelectedGroupChanged handler acted on; a repeat event with
        /// the same string is ignored. Clear and a cancelled change reset these to null so that the
        /// next selection always counts as new.
        /// </summary>
        private string prevConnCompared;
        private string prevConnBaseline;
        #endregion

        #region Private
        /// <summary>
        /// Dispatcher for the local actions. ValidateSQL and AbortValidateSQL run and then fall
        /// through to Endisable, returning null; ValidateAnalyzeSetting returns a bool and skips
        /// Endisable; any other value only refreshes the view.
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
                    // Example: both pairs stored as profile "A" with schema "HR" makes
                    // IsSetCanAnalyze false, so the error is shown and false is returned without
                    // any connection attempt.
                    if (!IsSetCanAnalyze())
                    {
                        ShowMessage.Error(rcAIM.DiffConnWarning, System.Windows.Forms.MessageBoxButtons.OK);
                        return false;
                    }
                    // Checks the profiles stored in CurrentSet, not the editors, so only criteria
                    // already sent to the engine decide the result.
                    return CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(CurrentSet.ValidateSQLConnProfile, CurrentSet.ComparedConnProfile);
            }

            Endisable();
            return null;
        }

        /// <summary>
        /// Called from Load for both lookups: turns off automatic popup width and fixes a minimum
        /// popup size of 450 by 200.
        /// </summary>
        private void SetupConnectionEdit(ucChooseConnection cc)
        {
            cc.lkpConnection.AutoSetPopupFormMinWidth = false;
            cc.lkpConnection.Properties.PopupFormMinSize = new System.Drawing.Size(450, 200);
        }

        /// <summary>
        /// An empty profile skips straight to Endisable. Otherwise the schema is cleared first, so
        /// a failed connection leaves it null, which in turn disables the schema editor in
        /// Endisable. On success the connection's current schema is filled in and the pair is sent
        /// once, explicitly, because inner-changing suppresses the schema editor's own
        /// EditValueChanged. When the connection fails, ModifyAdviseCriteria is not called and
        /// CurrentSet keeps its previous values.
        /// </summary>
        private void UseConnection(ucChooseConnection aConnEditor, cConnectionObjectEditor aSchemaEditor)
        {
            string Conn = GetConnProfile(aConnEditor);

            if (Conn != string.Empty)
            {
                BeginInnerChanging();
                try
                {
                    aSchemaEditor.EditValue = null;
                    if (CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(GetConnProfile(aConnEditor), TBaseCommon.ProductModule.AnalyzeImpact))
                    {
                        aSchemaEditor.EditValue = TConnectionManager.GetCurrentSchema(Conn);
                        ModifyAdviseCriteria(aConnEditor, aSchemaEditor);
                    }
                }
                finally                    
                {
                    EndInnerChanging();
                }
            }
            Endisable();
        }        

        /// <summary>
        /// Resets both lookups, both schemas and the remembered connection strings while
        /// inner-changing, so no empty criteria are sent; it does not refresh the view, which is
        /// left to the caller.
        /// </summary>
        private void Clear()
        {
            BeginInnerChanging();
            try
            {
                prevConnBaseline = null;
                prevConnCompared = null;

                ucChooseConnectionBaseline.lkpConnection.EditValue = null;
                cConnectionObjBaselineSchema.EditValue = null;

                ucChooseConnectionCompared.lkpConnection.EditValue = null;
                cConnectionObjComparedSchema.EditValue = null;
            }
            finally
            {
                EndInnerChanging();
            }
        }

        /// <summary>
        /// False only when both the profile and the schema strings are equal (ordinal,
        /// case-sensitive). Example: "A"/"HR" against "A"/"HR" gives false, "A"/"HR" against
        /// "A"/"SCOTT" gives true, and two empty pairs give false.
        /// </summary>
        private bool IsDifferentConnProfile()
        {
            if (ValidateConnProfile.Equals(ComparedConnProfile)
                && ValidateSchema.Equals(ComparedSchema))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Reads CurrentSet directly, so CurrentSet must be non-null. It is true only when all four
        /// stored values are non-empty and the baseline pair differs from the compared pair in the
        /// profile or the schema.
        /// </summary>
        private bool IsSetCanAnalyze()
        {
            if (string.IsNullOrEmpty(CurrentSet.ValidateSQLConnProfile)
                || string.IsNullOrEmpty(CurrentSet.ComparedConnProfile)
                || string.IsNullOrEmpty(CurrentSet.ValidateSQLParsingSchema)
                || string.IsNullOrEmpty(CurrentSet.ComparedParsingSchema)
                || (CurrentSet.ValidateSQLConnProfile.Equals(CurrentSet.ComparedConnProfile)&&CurrentSet.ValidateSQLParsingSchema.Equals(CurrentSet.ComparedParsingSchema)))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Runs when the baseline lookup changes. It asks first only when the set already stores a
        /// different non-empty baseline profile and ConcurrentHit reports a validate-SQL check in
        /// progress for this set's ID. OK aborts that check and goes on to UseConnection. Cancel
        /// puts the stored profile back into the lookup and skips UseConnection. With no running
        /// check, it goes straight to UseConnection.
        /// </summary>
        private void CheckProcessBeforeUpdateValidateConn()
        {
            bool bl = true;
            if (CurrentSet != null && !string.IsNullOrEmpty(CurrentSet.ValidateSQLConnProfile) &&
                !string.IsNullOrEmpty(ValidateConnProfile) && CurrentSet.ValidateSQLConnProfile != ValidateConnProfile &&
                ConcurrentHit(CurrentSet.ID, Processing.CheckValidateSQL))
            {
                if (ShowMessage.Warning(rcAIM.ChangeValidatingConnWarning, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    // Action also runs Endisable after aborting, before UseConnection refreshes
                    // the view again.
                    Action(Actions.AbortValidateSQL, null);
                    bl = true;
                }
                else
                {
                    BeginInnerChanging();
                    try
                    {
                        // Restored while inner-changing so that putting the old value back does
                        // not re-enter this method through OnSelectedGroupChanged.
                        ucChooseConnectionBaseline.lkpConnection.EditValue = ucChooseConnectionBaseline.EnsureMatch(CurrentSet.ValidateSQLConnProfile);
                    }
                    finally
                    {
                        EndInnerChanging();
                    }
                    bl = false;
                    // The lookup now shows the stored profile, not the one remembered in
                    // prevConnBaseline; clearing it makes the user's next pick always count as a
                    // change.
                    prevConnBaseline = null;
                }
            }
            if (bl)
            {
                UseConnection(ucChooseConnectionBaseline, cConnectionObjBaselineSchema);
            }
        }

        /// <summary>
        /// Compared-side twin of CheckProcessBeforeUpdateValidateConn; it tests the same
        /// Processing.CheckValidateSQL hit and shows the same warning, but compares against
        /// ComparedConnProfile.
        /// </summary>
        private void CheckProcessBeforeUpdateValidateConn_ComparedConnection()
        {
            bool bl = true;
            if (CurrentSet != null && !string.IsNullOrEmpty(CurrentSet.ComparedConnProfile) &&
                !string.IsNullOrEmpty(ComparedConnProfile) && CurrentSet.ComparedConnProfile != ComparedConnProfile &&
                ConcurrentHit(CurrentSet.ID, Processing.CheckValidateSQL))
            {
                if (ShowMessage.Warning(rcAIM.ChangeValidatingConnWarning, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    Action(Actions.AbortValidateSQL, null);
                    bl = true;
                }
                else
                {
                    BeginInnerChanging();
                    try
                    {
                        ucChooseConnectionCompared.lkpConnection.EditValue = ucChooseConnectionCompared.EnsureMatch(CurrentSet.ComparedConnProfile);
                    }
                    finally
                    {
                        EndInnerChanging();
                    }
                    bl = false;
                    prevConnCompared = null;
                }
            }
            if (bl)
            {
                UseConnection(ucChooseConnectionCompared, cConnectionObjComparedSchema);
            }
        }
        
        /// <summary>
        /// The connect link shows only when a baseline profile is chosen but not yet connected;
        /// with no profile, or once connected, it is hidden.
        /// </summary>
        private void ShowHideHyperLinkConnect()
        {
            bool bl = true;
            
            if (!string.IsNullOrEmpty(ValidateConnProfile))
            {
                if (CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.IsConnected(ValidateConnProfile))
                    bl = false;
            }
            else
            {
                bl = false;
            }
            lnkConnect.Visible = bl;
        }

        /// <summary>
        /// Same visibility rule as ShowHideHyperLinkConnect, applied to the compared profile and
        /// its link.
        /// </summary>
        private void ShowHideHyperLinkConnectCompared()
        {
            bool bl = true;

            if (!string.IsNullOrEmpty(ComparedConnProfile))
            {
                if (CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.IsConnected(ComparedConnProfile))
                    bl = false;
            }
            else
            {
                bl = false;
            }
            lnkConnectCompared.Visible = bl;
        }
                
        /// <summary>
        /// Begins the inner changing.
        /// </summary>
        /// <since>2.0.2</since>
        private void BeginInnerChanging()
        {
            FInnerChanging++;
        }

        /// <summary>
        /// Ends the inner changing.
        /// </summary>
        /// <since>2.0.2</since>
        private void EndInnerChanging()
        {
            // A call without a matching Begin throws after the decrement, leaving the counter
            // negative, so IsInnerChanging reads false from then on.
            FInnerChanging--;
            if (FInnerChanging < 0)
                throw new Exception(rcAIM.CallThisFunctionBeforeCallingBeginInnerChanging);
        }

        #endregion
        #region Overrides
        /// <summary>
        /// Executes the UIFrom UserControl. This function will be first called.
        /// </summary>
        /// <param name="aAction">A command.</param>
        /// <param name="aObject">The controller action can be empty if the action is something such as <see cref="AIMControl.HideForm"/>, Parameter is a "ParamObj" class, otherwise, "null" can be used.</param>
        /// <returns>Control action result, in this object, which returns "Command control action return:false", "Command controll action false control" <see cref="CommandReturn.Control"/>.</returns>
        /// <since>2.0.2</since>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            // Only UIToUI commands are acted on; CommandReturn and ControllerAction are accepted
            // and produce null.
            object result = null;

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
                        // Returns the bool from Action: false when the settings cannot be
                        // analyzed, otherwise the result of the two-profile connection check.
                        return Action(Actions.ValidateAnalyzeSetting, aObject);
                    case UIToUI.ChangeValidateSQLConnection:
                        // Opens the baseline connection drop-down for the user and returns null.
                        ucChooseConnectionBaseline.lkpConnection.ShowPopup();
                        break;
                    default:
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Modifies the advise criteria.
        /// </summary>
        public void ModifyAdviseCriteria(ucChooseConnection aConnEditor, cConnectionObjectEditor aSchemaEditor)
        {
            // Does nothing without a CurrentSet. It edits an IDCopy, not CurrentSet itself, and
            // overwrites only one pair. The baseline pair is written only when both arguments are
            // the baseline editors; any other combination writes the compared pair. The copy then
            // goes to the engine.
            if (CurrentSet != null)
            {
                Set Cur = CurrentSet.IDCopy();
                if (aConnEditor == ucChooseConnectionBaseline && aSchemaEditor == cConnectionObjBaselineSchema)
                {
                    Cur.ValidateSQLConnProfile = ValidateConnProfile;
                    Cur.ValidateSQLParsingSchema = ValidateSchema;
                }
                else
                {
                    Cur.ComparedConnProfile = ComparedConnProfile;
                    Cur.ComparedParsingSchema = ComparedSchema;
                }
                SendModifyAdviseCriteriaToEngine(Cur);
            }
        }

        /// <summary>
        /// Endisables the GUI.
        /// </summary>
        /// <since>Toad for Oracle 2.6.1</since>
        public override void Endisable()
        {
            if (CurrentSet != null)
            {
                // Collect stage locks the baseline side and impact stage locks the compared side.
                // A schema editor is enabled only when its side is unlocked, its lookup has a
                // value and a schema is already filled, so a schema can be changed only after a
                // connection has produced one. The warning icon and label show when a baseline
                // profile is chosen and both pairs are identical.
                bool B = AIMState.IsCollectStage(CurrentSet.State);
                bool bCompared = AIMState.IsImpactStage(CurrentSet.State);

                ucChooseConnectionBaseline.Enabled = !B;
                ucChooseConnectionCompared.Enabled = !bCompared;

                cConnectionObjBaselineSchema.Enabled = !B && ucChooseConnectionBaseline.lkpConnection != null
                                                       && ucChooseConnectionBaseline.lkpConnection.EditValue != null
                                                       && cConnectionObjBaselineSchema.EditValue != null;

                cConnectionObjComparedSchema.Enabled = !bCompared && ucChooseConnectionCompared.lkpConnection != null
                                                       && ucChooseConnectionCompared.lkpConnection.EditValue != null
                                                       && cConnectionObjComparedSchema.EditValue != null;
                
                // Set the view.
                picConn.Visible = lblConnWarning.Visible = !string.IsNullOrEmpty(ValidateConnProfile) && !IsDifferentConnProfile();

                ShowHideHyperLinkConnect();
                ShowHideHyperLinkConnectCompared();
            }
        }

        /// <summary>
        /// Loads the pages content.
        /// </summary>
        public override void LoadPageContent()
        {
 
            // Loads only when NeedLoad is set and a set is current. Clear runs first, then the
            // four stored values are copied into the editors while inner-changing, so loading
            // sends nothing back to the engine. The base call always runs, whether or not anything
            // was loaded.
            if (NeedLoad)
            {
                if (CurrentSet != null)
                {
                    Clear(); 

                    BeginInnerChanging();
                    try
                    {
                        ucChooseConnectionBaseline.lkpConnection.EditValue = ucChooseConnectionBaseline.EnsureMatch(CurrentSet.ValidateSQLConnProfile);
                        cConnectionObjBaselineSchema.EditValue = CurrentSet.ValidateSQLParsingSchema;

                        ucChooseConnectionCompared.lkpConnection.EditValue = ucChooseConnectionCompared.EnsureMatch(CurrentSet.ComparedConnProfile);
                        cConnectionObjComparedSchema.EditValue = CurrentSet.ComparedParsingSchema;

                    }
                    finally
                    {
                        EndInnerChanging();
                    }
                    Endisable();
                }
        
            }
            base.LoadPageContent();
        }

        /// <summary>
        /// Not wrapped in inner-changing, so a schema value that differs from the current one
        /// passes through cConnectionObjBaselineSchema_EditValueChanged and reaches
        /// ModifyAdviseCriteria.
        /// </summary>
        public void SetWorkflowConnection(string conn,string schema)
        {
            ucChooseConnectionBaseline.lkpConnection.EditValue = ucChooseConnectionBaseline.EnsureMatch(conn);
            cConnectionObjBaselineSchema.EditValue = schema;
        }
        #endregion

        #region Form Ctrl Event

        /// <include file='..\_Shared\CommentsDoc.xml' path='CommentDoc/Func[@name="ucAIMAdviseDBDetails_Load"]/*'/>
        private void ucAIMAdviseDBDetails_Load(object sender, EventArgs e)
        {
            // Configures both lookups, attaches their Closed and Leave handlers, subscribes to
            // OnConnected (removed again in Dispose) and then sets the initial view.
            if (!DesignMode)
            {
                BeginInnerChanging();
                try
                {
                    SetupConnectionEdit(ucChooseConnectionBaseline);
                    SetupConnectionEdit(ucChooseConnectionCompared);
                    this.ucChooseConnectionBaseline.lkpConnection.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.BaselineConnection_Closed);
                    this.ucChooseConnectionBaseline.lkpConnection.Leave += new System.EventHandler(this.BaselineConnection_Leave);

                    this.ucChooseConnectionCompared.lkpConnection.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.ComparedConnection_Closed);
                    this.ucChooseConnectionCompared.lkpConnection.Leave += new System.EventHandler(this.ComparedConnection_Leave); 
                }
                finally
                {
                    EndInnerChanging();
                }
                TConnectionManager.OnConnected += new TConnectionManager.void_ConnectionProfile(TConnectionManager_OnConnected);
                

                Endisable();
            }
        }

        #region lookupEdit - "Changed" causes "Leave" EditValueChanged;		

        void ComparedConnection_Leave(object sender, EventArgs e)
        {

        }

        void ComparedConnection_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
        }

        void BaselineConnection_Leave(object sender, System.EventArgs e)
        {
        }

        void BaselineConnection_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
        }

        /// <summary>
        /// Matches the connected profile against the baseline profile first, ignoring case; on a
        /// match the compared side is not looked at, even if it names the same profile. The schema
        /// is filled only when it is null or empty, and because this is not inner-changing, the
        /// schema's EditValueChanged then sends the criteria. Endisable runs only when one of the
        /// two sides matched.
        /// </summary>
        void TConnectionManager_OnConnected(ConnectionProfile aProfile)
        {
            if (CurrentSet != null)
            {
                if (String.Equals(ValidateConnProfile, aProfile.ProfileString, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (
                        CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(
                            ValidateConnProfile))
                    {
                        if (cConnectionObjBaselineSchema.EditValue == null ||
                            (cConnectionObjBaselineSchema.EditValue != null &&
                             cConnectionObjBaselineSchema.EditValue.ToString() == string.Empty))
                        {
                            cConnectionObjBaselineSchema.EditValue = TConnectionManager.GetCurrentSchema(ValidateConnProfile);
                        }
                    }

                    Endisable();
                }
                else
                {
                    if (String.Equals(ComparedConnProfile, aProfile.ProfileString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (
                            CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(
                                ComparedConnProfile))
                        {
                            if (cConnectionObjComparedSchema.EditValue == null ||
                                (cConnectionObjComparedSchema.EditValue != null &&
                                 cConnectionObjComparedSchema.EditValue.ToString() == string.Empty))
                            {
                                cConnectionObjComparedSchema.EditValue = TConnectionManager.GetCurrentSchema(ComparedConnProfile);
                            }
                        }

                        Endisable();
                    }
                }
            }            
        }

        /// <summary>
        /// Cconnection_s the object schema_ edit value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <since>2.8.2</since>
        private void cConnectionObjBaselineSchema_EditValueChanged(object sender, EventArgs e)
        {
            // Only a schema change made by the user sends the baseline pair; values written by
            // code while inner-changing are skipped.
            if (!IsInnerChanging)
                ModifyAdviseCriteria(ucChooseConnectionBaseline,cConnectionObjBaselineSchema);
        }

        /// <include file='..\_Shared\CommentsDoc.xml' path='CommentDoc/Func[@name="lookConnection_EditValueChanging"]/*'/>
        private void cConnectionObjBaselineSchema_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Has no inner-changing check, so it also sees values written by code. It asks only
            // when the set stores a baseline schema, the new value is non-null and different, and
            // a validate-SQL check is running. Example: UseConnection setting the schema to null
            // passes without a prompt. OK aborts the check and lets the change through; Cancel
            // keeps the old schema.
            if (CurrentSet != null && !string.IsNullOrEmpty(CurrentSet.ValidateSQLParsingSchema) && e.NewValue != null &&
                !CurrentSet.ValidateSQLParsingSchema.Equals(e.NewValue.ToString()) && ConcurrentHit(CurrentSet.ID, Processing.CheckValidateSQL))
            {
                if (ShowMessage.Warning(rcAIM.ChangeValidatingConnWarning, 
                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    Action(Actions.AbortValidateSQL, null);
                    e.Cancel = false;
                }
                else
                    e.Cancel = true;
            }
        }

        private void cConnectionObjComparedSchema_EditValueChanged(object sender, EventArgs e)
        {
            // Compared-side twin of the baseline EditValueChanged handler.
            if (!IsInnerChanging)
                ModifyAdviseCriteria(ucChooseConnectionCompared, cConnectionObjComparedSchema);
        }
        #endregion

        /// <summary>
        /// Cconnection_s the object schema_ query pop up.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        /// <since>Analyze Impact 1.8</since>
        private void cConnectionObjBaselineSchema_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Refills the drop-down just before it opens, from the chosen baseline connection, or
            // with the default list when no connection is chosen.
            if (ucChooseConnectionBaseline.lkpConnection != null && ucChooseConnectionBaseline.lkpConnection.EditValue != null)
                InitParsingUserEXEDropDownList(cConnectionObjBaselineSchema, ucChooseConnectionBaseline.lkpConnection.EditValue.ToString());
            else
                InitParsingUserEXEDropDownList_Default(cConnectionObjBaselineSchema);
        }

        private void cConnectionObjComparedSchema_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Compared-side twin of the baseline QueryPopUp handler.
            if (ucChooseConnectionCompared.lkpConnection != null && ucChooseConnectionCompared.lkpConnection.EditValue != null)
                InitParsingUserEXEDropDownList(cConnectionObjComparedSchema, ucChooseConnectionCompared.lkpConnection.EditValue.ToString());
            else
                InitParsingUserEXEDropDownList_Default(cConnectionObjComparedSchema);
        }
        
        /// <include file='..\_Shared\CommentsDoc.xml' path='CommentDoc/Func[@name="lnkConnect_OpenLink"]/*'/>
        private void lnkConnect_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The connection is tried first because of short-circuit evaluation, even when a
            // schema is already set; the schema is filled only if it is null, not if it is an
            // empty string. Endisable then hides the link once the profile is connected.
            if (CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(ValidateConnProfile)
                && cConnectionObjBaselineSchema.EditValue == null)
            {
                cConnectionObjBaselineSchema.EditValue = TConnectionManager.GetCurrentSchema(ValidateConnProfile);
            }
            Endisable();
            // Marks the click as handled so the hyperlink editor's default link-opening is
            // skipped.
            e.Handled = true;
        }

        private void lnkConnectCompared_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Compared-side twin of lnkConnect_OpenLink.
            if (CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>.CheckConnection(ComparedConnProfile)
                && cConnectionObjComparedSchema.EditValue == null)
            {
                cConnectionObjComparedSchema.EditValue = TConnectionManager.GetCurrentSchema(ComparedConnProfile);
            }
            Endisable();
            e.Handled = true;
        }       

        /// <summary>
        /// Handles the OnSelectedGroupChanged event of the ucChooseConnectionBaseline control.
        /// </summary>
        private void ucChooseConnectionBaseline_OnSelectedGroupChanged()
        {
            // Acts only on user-driven changes to a new string. Example: picking "A" with prev
            // null runs the check and stores "A"; a second event for "A" is ignored.
            if (!IsInnerChanging)
            {
                string conn = GetConnProfile(ucChooseConnectionBaseline);

                if (!String.Equals(prevConnBaseline, conn))
                {
                    prevConnBaseline = conn;
                    CheckProcessBeforeUpdateValidateConn();
                }
            }
        }

        /// <summary>
        /// Handles the OnSelectedGroupChanged event of the ucChooseConnectionCompared control.
        /// </summary>
        private void ucChooseConnectionCompared_OnSelectedGroupChanged()
        {
            // Compared-side twin: it filters by prevConnCompared and then runs the compared check.
            if (!IsInnerChanging)
            {
                string conn = GetConnProfile(ucChooseConnectionCompared);

                if (!String.Equals(prevConnCompared, conn))
                {
                    prevConnCompared = conn;
                    CheckProcessBeforeUpdateValidateConn_ComparedConnection();
                }
            }
        }
        #endregion
    }
}
