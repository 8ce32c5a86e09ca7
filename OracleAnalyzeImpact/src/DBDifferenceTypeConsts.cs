/*
 * Holds "Old" and "New" markers plus upper-case column names; DBDiff_Value is "Value", which
 * differs from DBDiff_Column_VALUE only in letter case.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class DBDifferenceTypeConsts
    {
        public const string C_Old="Old";
        
        public const string C_New="New";

        public const string DBDiff_Column_VERSION = "VERSION";

        public const string DBDiff_Column_STATUS = "STATUS";

        public const string DBDiff_Column_SYSTEM_STATUS = "SYSTEM_STATUS";

        public const string DBDiff_Column_ACTIVATION_LEVEL = "ACTIVATION_LEVEL";

        public const string DBDiff_Column_BYTES = "BYTES";

        public const string DBDiff_Column_VALUE = "VALUE";

        public const string DBDiff_Value ="Value";
    }
}
