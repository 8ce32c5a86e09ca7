// ZenmeMex.SQLSvr.Applications.FindSQL.HtmlSQLInfoHelp (Find SQL's own, written from its callers): the HTML that the
// statement information page shows for a statement's values.
using System.Net;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    internal static class HtmlSQLInfoHelp
    {
        /// <summary>The statement's classification as a paragraph, its text encoded; empty when there is none.</summary>
        public static string ToClassification(string aClassification) =>
            string.IsNullOrEmpty(aClassification) ? string.Empty : "<p>" + WebUtility.HtmlEncode(aClassification) + "</p>";
    }
}
