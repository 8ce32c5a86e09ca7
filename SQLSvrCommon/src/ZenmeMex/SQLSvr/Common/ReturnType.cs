/*
 * Status values returned by operations; members take their list position as value, so None is 0
 * and Invalid is 5.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public enum ReturnType
    {
        None,
        Content,
        Complete,
        Wait,
        Error,
        Invalid,
        // Used by Optimize Indexes (017).
        Abort, Aborting, Begin, Cancelled, Done, End, Exception_LabNotExist, Exception_LabNotInitialized, Failed, InProgress, Processing, Silence, Stopped, Success, UserAlert, UserAlertFailure,
        // Used by Optimize Indexes (017).
        Exception,
    }

}
