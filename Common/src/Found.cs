namespace ZenmeMex.Common
{
    /// <summary>
    /// None is zero, so it is the value of any unassigned field of this type.
    /// </summary>
    public enum Found
    {
        None      = 0,
        Replace   = 1,
        Update    = 2,
        // Used by Optimize Indexes (017).
        Reject,
    }
}
