namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The handshake flag which is okay for send out message.
    /// </summary>
    public enum TInitialHandshake
    {
        /// <summary>
        /// hsIgnore (0) is the default, so a new value needs no handshake wait.
        /// </summary>
        hsIgnore,
        hsWaiting,
        hsCompleted
    }
}
