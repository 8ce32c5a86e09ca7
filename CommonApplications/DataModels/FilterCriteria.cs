// ZenmeMex.Common.Applications.DataModels.FilterCriteria (the program's own, written from its callers in 012 and 015):
// one condition of a filter built in the filter control (a SQL Profiler search keeps the list of them): its column
// (OperatorName), its comparison (OperatorType) and value; the root node carries the word that joins the others.
namespace ZenmeMex.Common.Applications.DataModels
{
    public class FilterCriteria
    {
        public FilterCriteriaName OperatorName { get; set; }
        public FilterCriteriaName OperatorType { get; set; }
        public object OperatorValue { get; set; }
        public FilterCriteriaName ActionName { get; set; }
        public bool IsRootNood { get; set; }
    }
}
