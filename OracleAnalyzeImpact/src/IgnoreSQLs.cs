/*
 * Pairs a UserIgnore with the Set it applies to; both fields start null.
 */
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLWorkload;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class IgnoreSQLs
    {
        public UserIgnore Ignore;
        public Set Set;
    }
}
