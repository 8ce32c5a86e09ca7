// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A SQL Profiler trace to read: a trace file path or a trace table, and what checking it found.</summary>
    public class TraceSource
    {
        public TraceSourceType SourceType { get; set; }
        public string SourcePath { get; set; }
        public string ConnectionProfile { get; set; }
        public string DatabaseName { get; set; }
        public string SchemaName { get; set; }
        public string TraceTableName { get; set; }
        public ErrorType ErrorType { get; set; }
    }
}
