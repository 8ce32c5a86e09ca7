namespace ZenmeMex.SQLSvr.SQLWorkload
{
    /// <summary>
    /// Conn profile changed.
    /// </summary>
    public enum ConnProfileChanged
    {
        /// <summary>
        /// None
        /// </summary>
        None,
        /// <summary>
        /// DB
        /// </summary>
        DB,
        
        /// <summary>
        /// User
        /// </summary>
        User
    }
}
