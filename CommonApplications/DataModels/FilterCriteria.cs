// ZenmeMex.Common.Applications.DataModels.FilterCriteria (the program's own, written from its callers in 012): one
// condition of a filter built in the filter control (a SQL Profiler search keeps the list of them): its operator,
// its operand kind and value; the root node joins the others.
namespace ZenmeMex.Common.Applications.DataModels
{
    public class FilterCriteria
    {
        public string OperatorName { get; set; }
        public string OperatorType { get; set; }
        public object Value { get; set; }
        public bool IsRootNood { get; set; }
    }
}
