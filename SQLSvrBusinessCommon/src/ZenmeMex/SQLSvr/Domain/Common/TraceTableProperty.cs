namespace ZenmeMex.SQLSvr.Domain.Common
{
    /// <summary>
    /// A trace table (or trace file) chosen as a SQL source: where it is and what it is called.
    /// Written from its callers (frmTraceTableBrowser fills it; Find SQL reads it).
    /// </summary>
    public class TraceTableProperty
    {
        public string ConnProfile { get; set; }
        public string Database { get; set; }
        public string Schema { get; set; }
        public string TraceTable { get; set; }
        public bool IsTraceTable { get; set; }
    }
}
