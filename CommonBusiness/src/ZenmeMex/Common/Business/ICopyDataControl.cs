namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// Progress channel for a running command. The start, message and completed calls report one
    /// progress from beginning to end.
    /// </summary>
    public interface ICommandProgress
    {
        /// <summary>Indicates the progress is in progress.</summary>
        bool IsProgress { get; }
        /// <summary>Indicates the progress is completed.</summary>
        bool IsCompleted { get; }

        /// <summary>Send progress string that indicate start.</summary>
        /// <param name="aProgressMessage">Progress string representation that send to database application (AO).</param>
        void SendStartProgress(string aProgressMessage);
        /// <summary>Send progress string that indicate end.</summary>
        /// <param name="aProgressMessage">Progress string representation that send to database application (AO).</param>
        void SendCompletedProgress(string aProgressMessage);
        /// <summary>Send progress string.</summary>
        /// <param name="aProgressMessage">Progress string representation that send to database application (AO).</param>
        void SendProgressMessage(string aProgressMessage);
        /// <summary>
        /// A separate final call on the progress object. SendCompletedProgress only reports the
        /// end, while this one releases the progress.
        /// </summary>
        void DisposeProgress();
    }

    /// <summary>
    /// A control reached through its native window handle. BaseCopyData is the copy data object it
    /// works with.
    /// </summary>
    public interface ICopyDataControl
    {
        /// <summary>Handle of the control.</summary>
        System.IntPtr Handle { get; }
        /// <summary>Interface that  TBaseCopyData object provided.</summary>
        TBaseCopyData BaseCopyData { get; set; }
        /// <summary>The parent control.</summary>
        object ParentControl { get; set; }
        /// <summary>
        /// The text shown by the control.
        /// </summary>
        string Text { get; set; }

        /// <summary>Show this control.</summary>
        void Show();
        /// <summary>Close this control.</summary>
        void Close();
    }
}
