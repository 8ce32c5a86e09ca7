namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Written for the build: named by TConversion (its SQLConversionInfo, created with each conversion) and found
    /// nowhere else; nothing reads a member of it.
    /// </summary>
    public class SQLConversionInfo
    {
    }
}
