namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The error type for user to check.
    /// </summary>
    public enum TErrType
    {
        /// <summary>
        /// EUnknown (0) is the default value.
        /// </summary>
        EUnknown,
        EError,
        EException
    }
}
