namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Outcome of a command of the Oracle modules as their pages read it (written from its callers in Analyze Impact).
    /// </summary>
    public enum ReturnType
    {
        None, Unknown, Success, OK, Error, Fail, FAIL, Failed, Failure, EXCEPTION, TIMEOUT, ABORT, Aborted, Cancel,
        Cancelled, Killed, ConcurrentAbort, Complete, ActionCompleted, LoadCompleted, Handled, Unhandled, GracefulExit,
        Begin, Start, Doing, Processing, Loading, BeginLoading, EndLoading, EndUpdate, EndDelete, Data, Information,
        Normal, Persistent, ProgressContent, ProgressError, ProgressNotTimely, TimeConsumingTask
    }
}
