using System;
using System.Diagnostics.CodeAnalysis;

namespace ZenmeMex.Common.Business.StatusBar
{
    public enum ProgressNotificationCategory
    {
        /// <summary>
        /// Listed in step order: message, start, completed, dispose.
        /// </summary>
        ProgressMessage,
        StartProgres,
        CompletedProgress,
        DisposeProgress
    }

    /// <summary>
    ///  string based progress key
    /// </summary>
    public interface IProgressKey : IEquatable<IProgressKey>
    {
        /// <summary>
        /// Equality is declared through IEquatable&lt;IProgressKey&gt;. Key is the text that tells
        /// one key from another.
        /// </summary>
        string Key { get; }
    }

    /// <summary>
    /// 1. Progress will be display on Message Box. 
    /// 2. IsProgress determines whether show on or off the progress.(request marquee progress). 
    /// </summary>
    public interface IProgressNotification : ICommandProgress
    {
        /// <summary>Indicates the progress is suspend.</summary>
        bool IsSuspend { get; }
        /// <summary>A key to distinguish different events that send progress message.</summary>
        IProgressKey Key { get; }

        /// <summary>
        /// Raised with the sender, the category and the text. The category says which progress step
        /// took place.
        /// </summary>
        event Action<IProgressNotification, ProgressNotificationCategory, string> NotificationReceived;

        /// <summary>Set the state to progress. </summary>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        void SuspendProgress();
        /// <summary>Set the state to no progress. </summary>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        void ResumeProgress();
    }
}
