namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Outcome of a command of the Oracle modules as their pages read it (written from its callers in Analyze Impact).
    /// The controller reports an engine reply's content as ProgressContent and its end as Complete; the pages read the
    /// same two as Success and Handled (the criteria page reads the content as OK).
    /// </summary>
    public enum ReturnType
    {
        None, Unknown, Error, Fail, FAIL, Failed, Failure, EXCEPTION, TIMEOUT, ABORT, Aborted, Cancel,
        Cancelled, Killed, ConcurrentAbort, Complete, ActionCompleted, LoadCompleted, Unhandled, GracefulExit,
        Begin, Start, Doing, Processing, Loading, BeginLoading, EndLoading, EndUpdate, EndDelete, Data, Information,
        Normal, Persistent, ProgressContent, ProgressError, ProgressNotTimely, TimeConsumingTask,
        Success = ProgressContent, OK = ProgressContent, Handled = Complete
    }
}
