/*
 * Fields passed together for a lab import: connection profile, schema, task ID and scanned SQL ID.
 */
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public struct WFSImportOptQAltToLab
    {
        public string ConnectionProfile;
        public string SetSchema;
        public string TaskID;
        public int ScannedSQLID;
    }
}
