namespace ZenmeMex.Common.Business
{
    /// <summary>Initial Handshake. </summary>
    public enum TInitialHandshake
    {
        /// <summary>
        /// hsIgnore is 0, and the next two follow as 1 and 2.
        /// </summary>
        hsIgnore = 0,
        hsWaiting,
        hsCompleted
    }
}
