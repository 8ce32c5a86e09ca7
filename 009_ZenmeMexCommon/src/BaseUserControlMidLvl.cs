// Written for the build: no copy came with the source. The base of the mid-level user
// controls (AsyncOnSizeChangedBaseUserControlMidLvl, CommonMidLvl): a BaseXtraUserControl that
// registers with a BaseUserControl under its id and answers the commands routed to it.
namespace ZenmeMex.Common
{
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

        public virtual object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            return null;
        }
    }
}
