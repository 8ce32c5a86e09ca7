using ZenmeMex.Common.DevExpressCtrls;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>The base of the Oracle edition's reports (written from its user, Analyze Impact's report): the common report with its fonts and culture.</summary>
    public class OraReport : DevExpressXtraReport
    {
    }
}
