/*
 * Chart text constants; PercentNewline ends in a newline, so any text after it starts a new line.
 */
namespace ZenmeMex.SQLWorkload {
    public static class StatChartConsts {
        public const string CancelColorChange_0 = "0";
        public const string CustDrawSeriesPnt_Default = "< -99.99%";
        public const string PercentNewline = "%\n";
    }
}
