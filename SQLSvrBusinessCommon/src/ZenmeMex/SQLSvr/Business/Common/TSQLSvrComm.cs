/*
 * Builds the product's display title from the application type and the version numbers reported by
 * TBaseCommon, adding a Trial or Beta suffix for those editions; any other application type gives
 * an empty string.
 */
using System;
using ZenmeMex.Common.Business;



namespace ZenmeMex.SQLSvr.Business.Common
{
    public static class TSQLSvrComm
    {
        public static string GetApplicationNameForDisplay(bool showExpired)
        {
            String applicationName = "";
            //depending on type Trial/Beta/blahblah
            if (TBaseCommon.GetApplicationType() == ApplicationType.atProduction)
            {
                applicationName = "Quest SQL Optimizer for SQL Server {0}.{1}";
                applicationName = String.Format(applicationName, TBaseCommon.GetProductMajorVersion(), TBaseCommon.GetProductMinorVersion());
            }
            else if (TBaseCommon.GetApplicationType() == ApplicationType.atTrial)
            {
                applicationName = "Quest SQL Optimizer for SQL Server {0}.{1} Trial ";
                applicationName = String.Format(applicationName, TBaseCommon.GetProductMajorVersion(), TBaseCommon.GetProductMinorVersion());
            }
            else if (TBaseCommon.GetApplicationType() == ApplicationType.atBeta)
            {
                // Only the beta title includes the build number: major 9, minor 5 and build 123
                // end in "9.5 Beta (build 123)".
                applicationName = "Quest SQL Optimizer for SQL Server {0}.{1} Beta (build {2})";
                applicationName = String.Format(applicationName, TBaseCommon.GetProductMajorVersion(), TBaseCommon.GetProductMinorVersion(), TBaseCommon.GetProductBuildVersion());
            }
            return applicationName;
        }

    }
}
