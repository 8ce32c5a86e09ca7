/*
 * Declares callback signatures for group and job-change notifications: group handlers take an
 * IGroup or nothing, and a job change reports the job type, the job text and an Add or Delete
 * action.
 */
using Torritix.Tuning.SQLSvr.Domain.Common ;
using Torritix.Tuning.SQLSvr.Business.Common ;
namespace Torritix.Tuning.SQLSvr.Common 
{
    public delegate  bool IGroupIUDEventHandler( IGroup aGroup, ref object aReturnObject);

    /// post action with new group
    public delegate void IGroupCtrlEventHandler(IGroup aGroup);
    public delegate void IGroupCtrlEnterEventHandler();
    public delegate bool IGroupCtrlIsAllowEventHandler();


}
namespace Torritix.Tuning.SQLSvr.Common
{
    public enum JobChangeActions
    {
        Add,
        Delete
    }

    public delegate void JobChangedHandler(string sJobTypeStr, string aJobStr, JobChangeActions aAction);
}
