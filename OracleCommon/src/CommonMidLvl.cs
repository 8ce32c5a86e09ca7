using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Concurrent;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Base of the Oracle modules' mid-level pages (written from Analyze Impact's callers, on the model of the SQL
    /// Server edition's CommonMidLvl): the page's id, its module's base control, the connection checks against the
    /// Oracle connection manager and the per-set running-process checks.
    /// </summary>
    public class CommonMidLvl<TBaseUI, TControlID, TCommand, TUIToUI, TProcessing> : AsyncOnSizeChangedBaseUserControlMidLvl
        where TBaseUI : class
    {
        private const string Z_FailedToProcessRequest = "Failed to process request";
        private static readonly Dictionary<string, string> ConnectedAlready = new Dictionary<string, string>();

        public TControlID ID
        {
            get { return (TControlID)CallerID; }
        }

        protected TBaseUI BaseUI
        {
            get { return BaseUserControlObj as TBaseUI; }
        }

        /// <summary>"USER@datasource" for a profile; "" for none.</summary>
        public static string ReverseConnectionString(string aConnectionProfile)
        {
            return string.IsNullOrEmpty(aConnectionProfile) ? string.Empty : TConnectionManager.ReverseConnectionString(aConnectionProfile);
        }

        public static bool CheckConnection(string aConnectionProfile)
        {
            return !string.IsNullOrEmpty(aConnectionProfile) && TConnectionManager.CheckConnProfile(aConnectionProfile);
        }

        public static bool CheckConnection(string aConnectionProfile, TBaseCommon.ProductModule aModule)
        {
            return CheckConnection(aConnectionProfile);
        }

        public static bool CheckConnection(string aConnectionProfile1, string aConnectionProfile2)
        {
            return !string.IsNullOrEmpty(aConnectionProfile1) && !string.IsNullOrEmpty(aConnectionProfile2)
                && TConnectionManager.CheckConnProfile(aConnectionProfile1, aConnectionProfile2);
        }

        /// <summary>The connection manager's state; the profiles seen connected are remembered (IsConnectedAlready).</summary>
        public static bool IsConnected(string aConnectionProfile)
        {
            if (string.IsNullOrEmpty(aConnectionProfile))
                return false;
            bool connected = TConnectionManager.IsConnected(aConnectionProfile);
            if (connected)
                ConnectedAlready[aConnectionProfile] = aConnectionProfile;
            else
                ConnectedAlready.Remove(aConnectionProfile);
            return connected;
        }

        protected static bool IsConnectedAlready(string aConnectionProfile)
        {
            return !string.IsNullOrEmpty(aConnectionProfile) && ConnectedAlready.ContainsKey(aConnectionProfile);
        }

        protected static void Connected(string aConnectionProfile)
        {
            if (!string.IsNullOrEmpty(aConnectionProfile))
                ConnectedAlready[aConnectionProfile] = aConnectionProfile;
        }

        public bool IsSameConnection(string s1, string s2)
        {
            return string.Equals(s1, s2, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Registers the process as running for the set; false when it already runs or no base control is registered.</summary>
        protected bool ConcurrentAdd(string aSetID, object aProcess)
        {
            return HasBaseUI() && BaseUserControlObj.Concurrent(aSetID, aProcess, ConcurrentAction.AddUpdateObjIfRuleNotHit) == ConcurrentSearchingRtn.NoHit;
        }

        protected void ConcurrentRemove(string aSetID, object aProcess)
        {
            if (HasBaseUI())
                BaseUserControlObj.Concurrent(aSetID, aProcess, ConcurrentAction.RemoveAction);
        }

        protected bool ConcurrentHit(string aSetID, object aProcess)
        {
            return HasBaseUI() && BaseUserControlObj.Concurrent(aSetID, aProcess, ConcurrentAction.IsRuleNotHit) != ConcurrentSearchingRtn.NoHit;
        }

        /// <summary>True when the process does not run for the set; else the running warning is shown.</summary>
        protected bool ConcurrentNoHit_ShowError(string aSetID, object aProcess)
        {
            if (!ConcurrentHit(aSetID, aProcess))
                return true;
            ShowMessage.Warning(GetConcurrentRunningMessage(), Z_FailedToProcessRequest, MessageBoxButtons.OK);
            return false;
        }

        protected virtual string GetConcurrentRunningMessage()
        {
            return "";
        }

        /// <summary>Claims the process for the set, then checks the connections; a failed check frees the claim.</summary>
        protected bool IsActionAllowedCheckConnection(string aSetID, TProcessing aProcess, string aConnectionProfile1, string aConnectionProfile2)
        {
            if (!ConcurrentAdd(aSetID, aProcess))
            {
                ShowMessage.Warning(GetConcurrentRunningMessage(), Z_FailedToProcessRequest, MessageBoxButtons.OK);
                return false;
            }
            bool check = aConnectionProfile1 == aConnectionProfile2 ? CheckConnection(aConnectionProfile1)
                : aConnectionProfile1 == null ? CheckConnection(aConnectionProfile2)
                : CheckConnection(aConnectionProfile1, aConnectionProfile2);
            if (!check)
                ConcurrentRemove(aSetID, aProcess);
            return check;
        }

        /// <summary>Hands the command to the page registered as aDestination; null without a base control.</summary>
        protected object BaseExecuteUIToUI(TUIToUI aUIToUI, TControlID aDestination, object aContent = null)
        {
            return HasBaseUI() ? BaseUserControlObj.ExecuteInUI(new TCommandWithCallerID(aUIToUI, aDestination), aContent) : null;
        }

        protected bool HasBaseUI()
        {
            return BaseUserControlObj != null;
        }

        public void RegisterBaseUserControl(BaseUserControl aBaseUI, object aID)
        {
            BaseUserControlObj = aBaseUI;
            AddUserControlToBase(aID, this);
        }

        /// <summary>The database's schemas on the profile's connection; SYS left out when asked.</summary>
        protected List<string> GetSchemaFromDB(string aConnProfile, bool aRemoveSYS)
        {
            using (TScanDBAccessHelper helper = new TScanDBAccessHelper(aConnProfile))
            {
                List<string> schemas = helper.CheckConnection() ? helper.GetSchemas() : new List<string>();
                if (aRemoveSYS)
                    schemas.Remove("SYS");
                return schemas;
            }
        }

        public virtual void Endisable()
        {
        }
    }
}
