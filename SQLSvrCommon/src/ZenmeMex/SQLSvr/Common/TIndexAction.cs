namespace ZenmeMex.SQLSvr.Common
{
    public enum TIndexAction
    {
        /// <summary>
        /// None means the index is left as it is.
        /// </summary>
        None,//No action required
        Add,
        Remove
    }
}
