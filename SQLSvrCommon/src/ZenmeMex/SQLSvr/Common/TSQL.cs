// Written from its callers (017 rptOptimzeIndexesReport.UpdateSQLDetailsPlans; 014 rpExecutionPlan, left out): no file
// held it. A SQL statement of a report, with the XML of its execution plan.
namespace ZenmeMex.SQLSvr.Common
{
    public class TSQL
    {
        public string PlanXML { get; set; }
    }
}
