/*
 * Declares delegate types for passing a Set, testing a list of Sets for a bool, reporting an
 * event, or mapping one Set to another.
 */
using System.Collections.Generic;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public delegate void delegate_GeneralProcSendSet(Set aSet);
    public delegate bool delegate_GeneralProcSendSet_RtnBool(List<Set> aSets);
    public delegate void delegate_ReportRegChange(object sender, System.EventArgs e);
    public delegate Set delegate_GetSQLDetails(Set aSet);
}
