namespace ZenmeMex.Common.Business
{
    /// <summary>Results the copy-data layer returns in place of an engine's answer.</summary>
    public enum TErrorCode
    {
        /// <summary>The target window is not ready (0x8FFFFFFF), the same value callers check when no engine is loaded.</summary>
        ecRetCopyDataTargetHandleErr = unchecked((int)0x8FFFFFFF)
    }

    /// <summary>Windows error codes that SendMessageTimeout leaves behind.</summary>
    public enum TWindsowsErrorCode
    {
        InvalidWindowHandle = 1400,
        WaitTimeout = 1460
    }
}
