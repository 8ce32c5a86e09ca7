/*
 * Callback signature reporting that a job was added to or deleted from a job type.
 */
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public delegate void JobChangedHandler(string sJobTypeStr, string aJobStr, JobChangeActions aAction);

    public enum JobChangeActions
    {
        Add,
        Delete
    }

}
