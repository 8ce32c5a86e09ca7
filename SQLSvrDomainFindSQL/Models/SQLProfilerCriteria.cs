// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.ObjectModel;
using ZenmeMex.Common.Applications.DataModels;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A SQL Profiler search: the traces to read and the filters on their events.</summary>
    public class SQLProfilerCriteria : BaseCollectCriteria
    {
        public ObservableCollection<TraceSource> TraceSources { get; set; } = new ObservableCollection<TraceSource>();
        public ObservableCollection<FilterCriteria> FilterCriteria { get; set; }
    }
}
