/*
 * Formatting pieces for a time span editor; HHMmSs is a 24-hour pattern of hours, minutes and
 * seconds.
 */
namespace ZenmeMex.Common
{
    public static class DevExpressTimeSpanEditConst
    {
        public const string _00 = "00";
        public const string _0 = "0";
        public const string H = "H";
        public const string D = "d.";

        public const string HHMmSs = "HH:mm:ss";

        public const string TimeSpanEdit = "TimeSpanEdit";
    }
}
