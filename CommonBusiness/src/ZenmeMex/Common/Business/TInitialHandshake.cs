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
        hsCompleted,
        /// <summary>The target was given by hand: sends go out without checking its window.</summary>
        hsNone,
        /// <summary>The engine's window has introduced itself (msgInitializeHandShake).</summary>
        hsAccepted
    }
}
