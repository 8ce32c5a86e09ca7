/*
 * String keys naming view kinds and supported database platforms. Each value equals its constant
 * name, so nameof on the constant yields the same text.
 */
using System;

namespace ZenmeMex.Common.Business
{
    //For Tab Title Name
    public static class CommonTypeConsts
    {
        // Type Name
        public const string PlanControl = "PlanControl";
        public const string LabBaseline = "LabBaseline";
        public const string PM_SQLab = "PM_SQLab";
        public const string PM_BatchOptimizer = "PM_BatchOptimizer";

        public const string DB2ZOS = "DB2ZOS";
        public const string Sybase = "Sybase";
        public const string SqlServer = "SqlServer";
        public const string Oracle = "Oracle";
        public const string DB2UDB = "DB2UDB";
    }
}
