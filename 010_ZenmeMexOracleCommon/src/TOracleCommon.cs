using ZenmeMex.Common;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Shared helpers of the Oracle edition (written from its callers; only what SQL Lab calls).
    /// </summary>
    public static class TOracleCommon
    {
        /// <summary>
        /// The Oracle edition's help file, the same file ZenmeMex.Common.HelpExecuter opens for Oracle.
        /// </summary>
        public static string GetOracleHelpFile()
        {
            return TCommon.GetHelpLocation() + "QSOO_Help.chm";
        }
    }
}
