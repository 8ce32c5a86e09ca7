namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// define IgnoreSQLs have a UserIgnore Key and a value of Set
    /// </summary>
    public class IgnoreSQLs
    {
        /// <summary>
        /// public member UserIgnore Ignore to IgnoreSQLs class
        /// </summary>
        public ZenmeMex.SQLWorkload.UserIgnore Ignore;
        /// <summary>
        /// public member Set Set to IgnoreSQLs class
        /// </summary>
        public Set Set;
    }
}
