/*
 * Builds the product title shown to users from the edition and version that TBaseCommon reports.
 */
using System;

using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    public static class TSQLSvrComm
    {
        public static string GetApplicationNameForDisplay(bool showVersionInfo)
        {
            string retVal = "Torritix™ SQL Optimizer for SQL Server®";
            string strVersion = String.Format("{0}.{1}",
                                                TBaseCommon.GetProductMajorVersion(),
                                                TBaseCommon.GetProductMinorVersion());

            // Normal editions add "major.minor" only when showVersionInfo is true. Trial and beta
            // always add their edition word, and beta with version info also adds the build: major
            // 9, minor 5, build 12 gives "<title> 9.5 Beta (build 12)". Any other edition gets the
            // bare title.
            if (TBaseCommon.GetApplicationType() == ApplicationType.ProductNormal)
            {
                if (showVersionInfo)
                    retVal = String.Format("{0} {1}", retVal, strVersion);
            }
            else if (TBaseCommon.GetApplicationType() == ApplicationType.ProductTrial)
            {
                if (showVersionInfo)
                    retVal = String.Format("{0} {1} Trial", retVal, strVersion);
                else
                    retVal = String.Format("{0} Trial", retVal);
            }
            else if (TBaseCommon.GetApplicationType() == ApplicationType.ProductBeta)
            {
                if (showVersionInfo)
                    retVal = String.Format("{0} {1} Beta (build {2})", 
                                            retVal, strVersion, TBaseCommon.GetProductBuildVersion());
                else
                    retVal = String.Format("{0} Beta", retVal);
            }
            return retVal;    
        }
    }
}
