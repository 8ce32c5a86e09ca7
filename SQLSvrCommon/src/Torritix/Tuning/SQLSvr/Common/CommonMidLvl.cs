using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.MessageBox;
using ZenmeMex.Common.Business.Concurrent;

namespace ZenmeMex.SQLSvr.Common
{
    #region Class CommonMidLvl
	/// <summary>
	/// The <b>CommonMid</b> class is the mid level user control for all Tuning Suite v10 windows.
    /// Also is where all the common functionalities to child controls (which are governed by TabAll).
    /// CommonMidLvl receives the commands from child controls.
    /// It processes the commands by calling the appropriate processors or bussiness logic
    /// It interacts with the server layer to get/set information
    /// </summary>
    public class CommonMidLvl < TBaseUI, TControlID, TCommand, TUIToUI, TProcessing > : AsyncOnSizeChangedBaseUserControlMidLvl 
        where TBaseUI : class
	{
		#region CommonMidLvl()

        public CommonMidLvl()
		{
			InitializeComponent();
		}
		
		#endregion

        #region Data Members
                
        private const string Z_FailedToProcessRequest = "Failed to process request"; 

        /// <summary>
        /// Shared by every instance and every generic instantiation that uses the same type
        /// arguments. Key and value are both the profile string, so only membership matters.
        /// Entries are added and removed by IsConnected and Connected.
        /// </summary>
        private static Dictionary<string,string> ConnectedAlready = new Dictionary<string,string>();

        /// <summary>
        /// Static cache of reversed connection strings, keyed by profile. Entries are never
        /// removed, so a profile keeps its first reversed value for the life of the process.
        /// </summary>
        private static Dictionary<string, string> ReversedConnectionProfile = new Dictionary<string,string>();

        // Some common components from designer
        private System.ComponentModel.IContainer components;

        #endregion
        #region Properties

        /// <summary>
        /// Returns the type casted version of CallerID.  Derived classes will never access <b>CallerID</b> property, 
        /// but should pass their respective constants to methods <B>BaseExecutionCommand</B> and 
        /// <B>BaseExecutionUIToUI</B> through <b>ID</b> property.
        /// </summary>
        /// <example><B>BaseIdentifyCallID (SQLScanMgrConstants.SQL_DIAGNOSTIC_MANAGER.ToString()); </B></example>        
        public TControlID ID
        {
            get
            {
                return (TControlID)CallerID;
            }
        }

        /// <summary>
        /// Gets the (base)UI object.Returns the casted version of this.BaseUserControlObj.
        /// Derived classes will never access <b>BaseUserControlObj</b> property, but should
        /// pass the interface name to access <b>BaseUI</b>.
        /// </summary>
        protected TBaseUI BaseUI
        {
            get
            {
                return this.BaseUserControlObj as TBaseUI;
            }
        }

        #endregion
        #region Public Methods & similar

        /// <summary>Retrieve the reverse connection string from connection manager using given connection profile</summary>
        /// <param name="aConnectionProfile">Connection Profile</param>        
        /// <returns>Reversed connection string object</returns> 
        protected static string ReverseConnectionString(string aConnectionProfile)
        {
            if(!String.IsNullOrEmpty(aConnectionProfile))
            {
                // The connection manager is called once per distinct profile, and later calls
                // return the cached value. Keys are compared case-sensitively here, so profiles
                // that differ only in case are cached separately.
                if(!ReversedConnectionProfile.ContainsKey(aConnectionProfile))
                    ReversedConnectionProfile[aConnectionProfile] = TConnectionManager.ReverseConnectionString(aConnectionProfile);
        
                return ReversedConnectionProfile[aConnectionProfile];
            }
            // Null or empty input gives an empty string and is never cached.
            return String.Empty;
        }

        /// <summary>Checks if the given connection profile is valid connection</summary>
        /// <param name="aConnectionProfile">Connection Profile</param>        
        /// <returns>true if the given connection profile is valid connection, else false</returns> 
        protected static bool CheckConnection( string aConnectionProfile )
        {
            if (String.IsNullOrEmpty(aConnectionProfile))
                return false;

            // An empty array means no second profile takes part in the check.
            return TConnectionManager.CheckConnProfile( aConnectionProfile, new string[0] );
        }

        /// <summary>Checks if the given two connection profiles are valid connection</summary>
        /// <param name="aConnectionProfile1">Connection Profile 1</param> 
        /// <param name="aConnectionProfile2">Connection Profile 2</param>        
        /// <returns>true if the given connection profiles are valid connection, else false</returns> 
        protected static bool CheckConnection( string aConnectionProfile1, string aConnectionProfile2 )
        {
            if (String.IsNullOrEmpty(aConnectionProfile1) || String.IsNullOrEmpty(aConnectionProfile2))
                return false;

            return TConnectionManager.CheckConnProfile( aConnectionProfile1, new string[] { aConnectionProfile2 } );
        }

        /// <summary>Checks if the given connection profile is in active mode or not</summary>
        /// <param name="aConnectionProfile">Connection Profile</param>        
        /// <returns>true if the given connection profile is active connection, else false</returns> 
        protected static bool IsConnected(string aConnectionProfile)
        {
            if (String.IsNullOrEmpty(aConnectionProfile))
                return false;

            // The live state from the connection manager always wins. The static set is brought
            // into line with it, being added to when connected and cleared when not.
            bool _isConnected = TConnectionManager.IsConnected(new string[] { aConnectionProfile });
            if (_isConnected)
            {
                if (!IsConnectedAlready(aConnectionProfile))
                    Connected(aConnectionProfile);
            }
            else
            {
                // Remove on an absent key simply returns false, so a profile that was never
                // recorded is harmless here.
                ConnectedAlready.Remove(aConnectionProfile);
            }

            return _isConnected;
        }

        /// <summary>Checks if the given connection profile is currently active or not</summary>
        /// <param name="aConnectionProfile">Connection Profile</param>        
        /// <returns>true if the given connection profile is active connection, else false</returns> 
        protected static bool IsConnectedAlready(string aConnectionProfile)
        {
            if (String.IsNullOrEmpty(aConnectionProfile))
                return false;

            return ConnectedAlready.ContainsKey(aConnectionProfile);
        }

        /// <summary>Populate the dictionary stating the given profile is active connection</summary>
        /// <param name="aConnectionProfile">Connection Profile</param>        
        protected static void Connected(string aConnectionProfile)
        {
            if (String.IsNullOrEmpty(aConnectionProfile))
                return;

            // The indexer assignment overwrites rather than throws, so repeated calls for the same
            // profile are harmless.
            ConnectedAlready[aConnectionProfile] = aConnectionProfile;
        }

        /// <summary>Checks if the given strings are idendical</summary>
        /// <param name="s1">String 1</param>
        /// <param name="s2">String 2</param>        
        /// <returns>true if the strings are identical, else false</returns> 
        protected static bool IsSameConnection(string s1, string s2)
        {
            // Null-tolerant: two nulls compare equal, and null against any string is unequal.
            return String.Equals( s1, s2,  StringComparison.InvariantCultureIgnoreCase   );
        }

        /// <summary>Method to make concurrent call to add callers to dictionary for assessment</summary>
        /// <param name="aSetID">Value stating the Concurrent Dictionary Group</param>
        /// <param name="aProcess">Value holding the specific Command</param>        
        /// <returns>true if the process successfully gets added to core dictionary, else false</returns> 
        protected bool ConcurrentAdd(string aSetID, object aProcess)
        {   
            // Succeeds only when a base user control is registered and the add reports
            // NoHit. Without a base control this returns false, so callers treat the
            // action as blocked.
            return this.HasBaseUI() && this.BaseUserControlObj.Concurrent(aSetID, aProcess, ConcurrentAction.AddUpdateObjIfRuleNotHit) == ConcurrentSearchingRtn.NoHit;
        }

        /// <summary>Method to make concurrent call to remove callers from dictionary added for assessment</summary>
        /// <param name="aSetID">Value stating the Concurrent Dictionary Group</param>
        /// <param name="aProcess">Value holding the specific Command</param>        
        protected void ConcurrentRemove(string aSetID, object aProcess)
        {
            if (this.HasBaseUI())
            {
                this.BaseUserControlObj.Concurrent(aSetID, aProcess, ConcurrentAction.RemoveAction );
            }
        }

        /// <summary>Method to make concurrent call to check if the request already hit this process</summary>
        /// <param name="aSetID">Value stating the Concurrent Dictionary Group</param>
        /// <param name="aProcess">Value holding the specific Command</param>        
        /// <returns>true if it is not first request, else false</returns> 
        protected bool ConcurrentHit(string aSetID, object aProcess)
        {
            return !ConcurrentNoHit(aSetID, aProcess);
        }

        /// <summary>Method to make concurrent call to check if the request already hit this process</summary>
        /// <param name="aSetID">Value stating the Concurrent Dictionary Group</param>
        /// <param name="aProcess">Value holding the specific Command</param>        
        /// <returns>true if it is the first request, else false</returns> 
        private bool ConcurrentNoHit(string aSetID, object aProcess)
        {
            // With no base control this reports "no hit" (true), the opposite default from
            // ConcurrentAdd. ConcurrentHit therefore returns false when nothing is registered.
            return !this.HasBaseUI() || this.BaseUserControlObj.Concurrent(aSetID, aProcess, ConcurrentAction.IsRuleNotHit) == ConcurrentSearchingRtn.NoHit;
        }

        /// <summary>Method to make concurrent call to check if the request already hit this process</summary>
        /// <param name="aSetID">Value stating the Concurrent Dictionary Group</param>
        /// <param name="aProcess">Value holding the specific Command</param>        
        /// <returns>true if it is the first request, else false</returns> 
        protected bool ConcurrentNoHit_ShowError(string aSetID, object aProcess)
        {
            // Only a Search is done here, never an Add. A true result does not reserve the slot,
            // so a caller that goes on to run the job still needs ConcurrentAdd.
            if (this.HasBaseUI())
            {
                bool _result = this.BaseUserControlObj.Concurrent(aSetID, aProcess, ConcurrentAction.IsRuleNotHit) == ConcurrentSearchingRtn.NoHit;
                if (!_result)
                {
                    ShowMessage.Warning(GetConcurrentRunningMessage(), Z_FailedToProcessRequest, MessageBoxButtons.OK);
                }
                return _result;
            }
            // With no base control the request is treated as a first request, and no warning is
            // shown.
            return true;
        }

        /// <summary>Method to provide common  warning message</summary>
        /// <returns>warning message in string</returns>
        protected virtual string GetConcurrentRunningMessage()
        {
            // Empty by default. Derived panels override this to supply the text of the
            // already-running warning.
            return "";
        }

        /// <summary>Method to check if the given command can be intitated</summary>
        /// <param name="aSetID">Value stating the Concurrent Dictionary Group</param>
        /// <param name="aProcess">Value holding the specific Command</param>
        /// <param name="aConnectionProfile1">Connection Profile Number 1</param>
        /// <param name="aConnectionProfile2">Connection Profile Number 2</param>        
        /// <returns>true if the command is allowable, else false</returns> 
        protected bool IsActionAllowedCheckConnection(string aSetID, TProcessing aProcess, 
                                                        string aConnectionProfile1,
                                                        string aConnectionProfile2)
        {
            
            // The slot is claimed before the connection is checked, so a second request for the
            // same set and process is refused even while the first one is still validating. If the
            // check fails, the slot is released below, so a refused connection never leaves the
            // job marked as running.
            if (ConcurrentAdd(aSetID, aProcess))
            {
                bool _check = false;
                // Reference or ordinal equality here, unlike IsSameConnection, so two profiles
                // that differ only in case take the two-profile branch. When both are null, the
                // single-profile check returns false.
                if (aConnectionProfile1 == aConnectionProfile2)
                {
                    _check =CheckConnection(aConnectionProfile1);
                }
                else if (aConnectionProfile1 == null)
                {
                    _check =CheckConnection(aConnectionProfile2);
                }
                else
                {
                    _check =CheckConnection(aConnectionProfile1,aConnectionProfile2);
                }


                if (_check)
                {
                    return true;
                }

                // The slot taken by ConcurrentAdd must be released on a failed check, or every
                // later request for this set and process would be refused as already running.
                ConcurrentRemove(aSetID, aProcess);
            }
            else
            {
                // Reached when ConcurrentAdd returns false. This happens when the job is already
                // registered, but also when no base user control is registered, so the warning can
                // appear without another job running.
                ShowMessage.Warning(GetConcurrentRunningMessage(), Z_FailedToProcessRequest, MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>The BaseUserControl has the execute method which has the parameters 
        /// object UI, object aObj, and object aCallerID.
        /// However, this simple method is useful to native clients (FXCop Clients) to 
        /// fire this method without boxing/unboxing.
        /// </summary>        
        /// <returns>returns the result of the processed logic</returns> 
        protected object BaseExecuteUIToUI(TUIToUI aUIToUI, TControlID aDestination, object aContent)
        {
            if (this.HasBaseUI())
            {
                // Returns null rather than throwing when no base control is registered, so callers
                // must handle a null result.
                return this.BaseUserControlObj.ExecuteInUI(new TCommandWithCallerID(aUIToUI, aDestination), aContent);
            }
            return null;
        }

        /// <summary>Method to check if HasBaseUI check</summary>
        /// <returns>true if valid object, else false</returns>
        /// <remarks>Added for FxCop purpose</remarks>
        protected bool HasBaseUI()
        {
            return (BaseUserControlObj != null);
        }

        #endregion

        #region Virtual methods

        /// <summary>
        /// Change the background color of the BaseUserControl to the designated color
        /// </summary>
        /// <param name="param1">Color value to be used to specify background color</param>
        public virtual void SetBackColor(Color param1)
        {
            this.BackColor = param1;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Register the base user control on the child one.
        /// </summary>
        /// <param name="aBaseUI">object holds the base user control</param>
        /// <param name="aID">The identification string for this object</param>
        public void RegisterBaseUserControl( BaseUserControl aBaseUI, object aID )
        {
            // Setting the BaseUserContolObj object of the BaseUserControl.
            //
            BaseUserControlObj = aBaseUI;

            //Added to take care of error messages to show.
            //
            AddUserControlToBase(aID, this);
        }

        /// <summary>
        /// To disable and re-enable the user interface
        /// </summary>
        public virtual void Endisable()
        {
        }


        /// <summary>
        /// Retrieve the schemas for the given database using the given connection profile
        /// </summary>
        /// <param name="connprof">Connection Profile to be used</param>
        /// <param name="aDatabase">Database name to be used to retrieve the schemas</param>
        /// <param name="removeSYS">boolean if true, removes "sys" from list returned</param>
        /// <returns>a List of schemas for the given database using the given connection profile</returns>
        protected List<string> GetSchemaFromDB(string connprof, string aDatabase, bool removeSYS)
        {
            List<string> _schemaList = new List<string>();
            using (TScanDBAccessHelper _helper = new TScanDBAccessHelper(connprof))
            {
                // A freshly constructed object is never null, so this branch always runs.
                if (_helper != null)
                {
                    // The helper's list replaces the empty default, which is returned only if this
                    // call does not complete.
                    _schemaList = _helper.GetSchemas(aDatabase);
                    if (removeSYS)
                    {
                        // Removes only the first exact, case-sensitive "sys" entry. Variants such
                        // as "SYS" stay in the list.
                        _schemaList.Remove("sys");
                    }
                }
            }
            return _schemaList;
        }
        #endregion




        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on an explicit Dispose, never from the
            // finalizer path.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
 
        #endregion
    }
    #endregion
}
