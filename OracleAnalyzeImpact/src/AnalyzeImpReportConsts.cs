/*
 * Holds string names for report parts. Each value repeats its constant name with the first letter
 * in lower case, such as XrChart1 holding "xrChart1". The exceptions are the three filter words,
 * the digit strings "0" to "2" and the spaced title "Analyze Impact Report". As consts, these are
 * copied into callers at compile time.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class AnalyzeImpReportConsts
    {
        public const string All = "All";

        public const string Crit = "Crit";

        public const string Selected = "Selected";

        /// <summary>
        /// The three default texts are declared from "2" down to "0", and each holds the digit
        /// named in its suffix.
        /// </summary>
        public const string Default_ItemTxt_2 = "2";

        public const string Default_ItemTxt_1 = "1";

        public const string Default_ItemTxt_0 = "0";

        public const string XrChart1 = "xrChart1";

        public const string ChartSummary = "chartSummary";

        public const string XrLabelCustomScriptValue = "xrLabelCustomScriptValue";

        public const string LblScriptText = "lblScriptText";

        public const string LblInvalidSQLText = "lblInvalidSQLText";

        public const string LblImpactedSQLDetails_SQLTextContent = "lblImpactedSQLDetails_SQLTextContent";

        public const string XrPictureBox1 = "xrPictureBox1";

        public const string XrLabel10 = "xrLabel10";

        public const string XrLabel9 = "xrLabel9";

        public const string XrLabel8 = "xrLabel8";

        public const string XrPictureBox3 = "xrPictureBox3";

        public const string XrPictureBox2 = "xrPictureBox2";

        public const string LblSQLOptimizer = "lblSQLOptimizer";

        public const string LblForOracle = "lblForOracle";

        public const string AnalyzeImpactReport = "Analyze Impact Report";
    }
}
