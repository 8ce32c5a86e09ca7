namespace ZenmeMex.SQLSvr.SQLWorkload
{
    /// <summary>
    /// SGA value
    /// </summary>
    public enum SGAValue{
        /// <summary>
        /// NONE
        /// </summary>
        None,
        /// <summary>
        /// Database
        /// </summary>
        Database,
        /// <summary>
        /// User
        /// </summary>
        User
    }
}
