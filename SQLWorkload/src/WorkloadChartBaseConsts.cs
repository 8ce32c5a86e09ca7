/*
 * Chart name pieces. SecondaryAxisY and Pane end in a space, so appending an index gives, for
 * example, "Pane 1".
 */
namespace ZenmeMex.SQLWorkload {
    public static class WorkloadChartBaseConsts {
        public const string SeriesCheckEditName_Ce = "ce";

        public const string SecondaryAxisY = "Secondary AxisY ";
        public const string Pane = "Pane ";
        public const string CustomDrawAxisLabel_0 = "0";
        public const string Selected = "Selected";
        public const string Crit = "Crit";
        public const string All = "All";
    }
}
