namespace ZenmeMex.Common.Business
{
    /// <summary>Action in Dispatcher side. Used for delegate defitionition. See TSQLTuningBaseDispatcher</summary>
    public enum TActionInDispatcher
    {
        /// <summary>
        /// None is 0, which is the value of an unset field.
        /// </summary>
        None,
        Aborting,
        Pausing,
        Executing,
        LinkUp
    }
}
