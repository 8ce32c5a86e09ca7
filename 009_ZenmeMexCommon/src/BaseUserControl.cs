// Written for the build: no copy came with the source. The plain (non-DevExpress) base user
// control that mid-level controls register with; it takes custom fonts like BaseXtraUserControl,
// routes commands to the registered mid-level controls and keeps the running-process sets they check.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Concurrent;

namespace ZenmeMex.Common
{
    public class BaseUserControl : UserControl, IUseCustomFont
    {
        private readonly Dictionary<object, BaseUserControlMidLvl> FUserControls = new Dictionary<object, BaseUserControlMidLvl>();
        private readonly Dictionary<string, List<object>> FConcurrentSets = new Dictionary<string, List<object>>();

        /// <summary>
        /// The module controller's request entries (its ProcessUIRequest, ProcessUIRequest_Dispatcher and
        /// ProcessUIRequest_DispatcherLinkup), set by the module's base control; the mid-level controls call them.
        /// </summary>
        public TExecuteInController ControllerRequest, ControllerRequest_Dispatcher, ControllerRequest_DispatcherLinkup;

        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
        }

        /// <summary>Registers a mid-level control under its id (RegisterBaseUserControl).</summary>
        public void AddUserControl(object aID, BaseUserControlMidLvl aControl)
        {
            FUserControls[aID] = aControl;
        }

        /// <summary>A mid-level control's call: by default handed to the control the command names.</summary>
        public virtual object ExecuteInUI(object aCommand, object aContent)
        {
            return ExecuteInUIToUserControl(aCommand, aContent);
        }

        /// <summary>Hands a TCommandWithCallerID's command to the registered control with that id; null when none is.</summary>
        public object ExecuteInUIToUserControl(object aCommand, object aContent)
        {
            if (aCommand is TCommandWithCallerID command && command.UserControlID != null
                && FUserControls.TryGetValue(command.UserControlID, out BaseUserControlMidLvl control))
                return control.ExecuteInUIFromUserControl(command.ActionCommand, aContent);
            return null;
        }

        public virtual object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            return null;
        }

        /// <summary>
        /// The processes running per set: AddUpdateObjIfRuleNotHit adds one not yet running, RemoveAction drops it,
        /// IsRuleNotHit only looks. NoHit means the process was not running before the call.
        /// </summary>
        public ConcurrentSearchingRtn Concurrent(string aSetID, object aProcess, ConcurrentAction aAction)
        {
            lock (FConcurrentSets)
            {
                if (!FConcurrentSets.TryGetValue(aSetID, out List<object> running))
                    FConcurrentSets[aSetID] = running = new List<object>();
                bool hit = running.Contains(aProcess);
                if (aAction == ConcurrentAction.RemoveAction)
                    return running.Remove(aProcess) ? ConcurrentSearchingRtn.ActionRemoved : ConcurrentSearchingRtn.NoHit;
                if (!hit && aAction == ConcurrentAction.AddUpdateObjIfRuleNotHit)
                    running.Add(aProcess);
                return hit ? ConcurrentSearchingRtn.HitWithAnyAct : ConcurrentSearchingRtn.NoHit;
            }
        }
    }
}
