namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// None means no sort order is set on the column.
    /// </summary>
    public enum TColumnOrder
    {
        None,
        Asc,
        Desc,
        // Used by Optimize Indexes (017).
        Ignore,
    }
}
