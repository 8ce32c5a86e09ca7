// Written from its caller (ucUIACriteriaInputMidUI); no file held it. Whether SQL Server's trace API (the SQL Server
// Management Objects trace reader that reads Profiler trace files and tables) can be loaded here.
using System.Reflection;

namespace ZenmeMex.SQLSvr.UIA
{
    internal static class ConnAsmHelper
    {
        public static bool IsTraceAPIAvailable
        {
            get
            {
                try { return Assembly.Load("Microsoft.SqlServer.ConnectionInfoExtended, Culture=neutral, PublicKeyToken=89845dcd8080cc91") != null; }
                catch (System.Exception) { return false; }
            }
        }
    }
}
