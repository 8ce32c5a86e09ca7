namespace ZenmeMex.Oracle.ConnectionPoolWrapper
{
    /// <summary>Whether a login may read one workload source, and why not (written from its callers).</summary>
    public struct PrivAccess
    {
        public bool bHaveAccess;
        public string ErrorReason;
        public string ErrorReasonShort;
    }
}
