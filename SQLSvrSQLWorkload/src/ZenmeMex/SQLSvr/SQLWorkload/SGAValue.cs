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
        User,
        // Used by Optimize Indexes (017).
        Buffcache, Instance, NowSGA, Schema, Size, StartSGA,
        Action,
        Module,
    }
}
