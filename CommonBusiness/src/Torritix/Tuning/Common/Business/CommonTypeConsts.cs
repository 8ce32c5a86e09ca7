/*
 * Names product modules and database types as strings; the three module values equal those in
 * SelectedOptimizationFunction, so values from both classes compare equal.
 */
namespace Torritix.Tuning.Common.Business
{    
    public static class CommonTypeConsts
    {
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
