/*
 * Two one-character text constants: an ampersand and "0".
 */
namespace ZenmeMex.SQLWorkload {
    public static class WorkloadChartTimeslotProjectioinConsts {
        public const string ShortCutChara = "&";
        public const string CustomDrawAxisLabel_0 = "0";
    }
}
