/*
 * Maps SQL Server 2012 onto the 2008 query set unchanged: SQLLib2k12 overrides nothing, so every
 * query comes from SQLLib2K8 or SQLLib2K5.
 */
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.Common.Preferences;
using Torritix.Tuning.SQLSvr.Common.Preferences.DAL;
using Torritix.Tuning.Common;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    public class SQLLib2k12 : SQLLib2K8
    {
        public SQLLib2k12() : base() { }
        public SQLLib2k12(DBVersions aServerVersion) : base(aServerVersion) { }

    }
}
