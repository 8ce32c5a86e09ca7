namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The action in Dispatcher.
    /// </summary>
    public enum TActionInDispatcher
    {
        /// <summary>
        /// Explicit values; code may store or compare them as numbers, so keep them fixed.
        /// </summary>
        None = 0,
        Aborting = 1,
        Pausing = 2,
        Executing = 3,
        LinkUp = 4
    }
}
