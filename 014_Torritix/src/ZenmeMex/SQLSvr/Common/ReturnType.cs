namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// None is the default for an unset result.
    /// </summary>
    public enum ReturnType
    {
        None,
        Content,
        Complete,
        Wait,
        Error,
        Invalid
    }

}
