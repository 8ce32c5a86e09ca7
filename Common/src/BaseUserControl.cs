// Written for the build: no copy came with the source. The plain (non-DevExpress) base user
// control that mid-level controls register with; it takes custom fonts like BaseXtraUserControl,
// routes commands to the registered mid-level controls and keeps the running processes they check in 007's
// ConcurrentProcessor, under the rules the module adds to FConcurrentProcessor.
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
        /// <summary>The processes running per set and the module's rules (AddConcurrentRule): which running processes an action hits.</summary>
        public readonly ConcurrentProcessor FConcurrentProcessor = new ConcurrentProcessor(aStatus => true);
        private readonly HashSet<object> FSelfRules = new HashSet<object>();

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
        /// One request on the running processes of a set: AddUpdateObjIfRuleNotHit adds the process unless a rule hits,
        /// RemoveAction drops it, IsRuleNotHit only looks. NoHit means no rule hit, nor was the process itself running.
        /// </summary>
        public ConcurrentSearchingRtn Concurrent(string aSetID, object aProcess, ConcurrentAction aAction)
        {
            lock (FSelfRules)
            {
                // A process running on the set hits itself, besides what the module's rules list.
                if (FSelfRules.Add(aProcess))
                    FConcurrentProcessor.AddConcurrentRule(aProcess, null, new List<object> { aProcess }, new List<object>());
                var search = new List<TConcurrentSearchingObj> { new TConcurrentSearchingObj(new TConcurrentObj(new List<string> { aSetID }, new List<object> { aProcess }, null), aAction) };
                FConcurrentProcessor.ConcurrentManipulation(ref search);
                return search[0].HitConcurrentRuleRtn;
            }
        }
    }
}
