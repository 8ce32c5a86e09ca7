// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.ObjectModel;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A plan cache search: which databases and statement kinds, and how many rows by which statistic.</summary>
    public class PlanCacheCriteria : BaseCollectCriteria
    {
        public CriteriaDatabaseFilter DatabaseFilter { get; set; }
        public ObservableCollection<CriteriaDatabase> DatabaseList { get; set; }
        public ObservableCollection<CriteriaDatabase> SQLTypeList { get; set; }
        public CriteriaNumberOfSQLFilter NumberOfSQLFilter { get; set; }
        public int RetrieveRows { get; set; }
        public string RetrieveRowsBy { get; set; }
        public int TotalRows { get; set; }
    }
}
