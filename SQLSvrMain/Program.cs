using System;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Main;
using ZenmeMex.SQLSvr.Business.Common.Integration;

namespace ZenmeMex.SQLSvr.Main
{
    public static class Program
    {
        /// <summary>
        /// The SQL Server edition. Optimize Indexes (017), Find SQL (012/015) and the SQL Server workload (016) add
        /// their modules here as they come into the build.
        /// </summary>
        public static readonly TStart Edition = new TStart(TDatabaseType.SQL_Server, "347a1490-8c3d-4b44-a3e1-b644f5c2e9a1")
        {
            CreatePreferences = () => new ZenmeMex.SQLSvr.Common.frmSQLSvrPreference()
        };

        [STAThread]
        public static int Main()
        {
            // The SQL Server decoder of the parameter files that external callers and a second start hand over; the
            // decoder is set once, so a host that handed in its own first keeps it.
            if (TCmdLineProcessor.DecodeCmdLineXML == null)
                TQPIProcessor.Init();
            return Edition.Run();
        }
    }
}
