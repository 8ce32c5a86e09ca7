// ZenmeMex.SQLSvr.Business.Common.ConnAsmHelper (the program's own, written from its callers in 012 and 017): whether
// the SQL Server client's trace API (Microsoft.SqlServer.Management.Trace, in ConnectionInfoExtended), which reading
// trace files needs, is installed on this machine. Checked once.
using System;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public static class ConnAsmHelper
    {
        private static readonly Lazy<bool> FTraceAPI = new Lazy<bool>(() =>
        {
            try
            {
                return Type.GetType("Microsoft.SqlServer.Management.Trace.TraceFile, Microsoft.SqlServer.ConnectionInfoExtended", false) != null;
            }
            catch (Exception)
            {
                return false;
            }
        });

        public static bool IsTraceAPIAvailable => FTraceAPI.Value;
    }
}
