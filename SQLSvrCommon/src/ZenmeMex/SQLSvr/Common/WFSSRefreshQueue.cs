/*
 * Identifies a queue entry to refresh by task ID and two SQL IDs.
 */
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public struct WFSSRefreshQueue
    {
        public string TaskId;
        public int ScanSQLId;
        public int OptSQLId;
    }
}
