/*
 * Crit0 and All0 are WorkloadChartBaseConsts' Crit and All followed by "0".
 */
namespace ZenmeMex.SQLWorkload {
    public static class WorkloadChartTimeslotConsts {
        public const string Crit0 = "Crit0";
        public const string All0 = "All0";
        public const string CustomDrawAxisLabel_0 = "0";
    }
}
