// Written for the build: no copy came with the source. The base of the mid-level user
// controls (AsyncOnSizeChangedBaseUserControlMidLvl, CommonMidLvl): a BaseXtraUserControl that
// registers with a BaseUserControl under its id and answers the commands routed to it.
namespace ZenmeMex.Common
{
    /// <summary>A request to the module's controller (moved here from the older COMTypes.cs, which stays out).</summary>
    public delegate object TExecuteInController(object aObject, object bObject);

    public class BaseUserControlMidLvl : BaseXtraUserControl
    {
        public BaseUserControl BaseUserControlObj { get; set; }

        /// <summary>The id this control is registered under.</summary>
        protected object CallerID { get; set; }

        protected void AddUserControlToBase(object aID, BaseUserControlMidLvl aControl)
        {
            aControl.CallerID = aID;
            BaseUserControlObj?.AddUserControl(aID, aControl);
        }

        /// <summary>The module controller's requests, sent as this control's: the command goes with its id.</summary>
        protected TExecuteInController ExecuteInController
        {
            get { return (c, m) => BaseUserControlObj.ControllerRequest(new TCommandWithCallerID(c, CallerID), m); }
        }

        protected TExecuteInController ExecuteInController_Dispatcher
        {
            get { return (c, m) => BaseUserControlObj.ControllerRequest_Dispatcher(new TCommandWithCallerID(c, CallerID), m); }
        }

        protected TExecuteInController ExecuteInController_DispatcherLinkup
        {
            get { return (c, m) => BaseUserControlObj.ControllerRequest_DispatcherLinkup(new TCommandWithCallerID(c, CallerID), m); }
        }

        public virtual object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            return null;
        }
    }
}
