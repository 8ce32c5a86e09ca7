/*
 * Declares progress reporting for a command: start, message and completion calls, disposal, and
 * flags for running or finished.
 */
namespace Torritix.Tuning.Common.Business
{
    public interface ICommandProgress
    {
        bool IsProgress { get;}
        bool IsCompleted { get; }
        void SendStartProgress(string aProgressMessage);
        void SendCompletedProgress(string aProgressMessage);
        void SendProgressMessage(string aProgressMessage);
        void DisposeProgress();
    }
}
