/*
 * Same strings as three module constants in CommonTypeConsts, so values taken from either class
 * compare equal.
 */
namespace Torritix.Tuning.Common.Business
{
    public static class SelectedOptimizationFunction
    {
        public const string Batch = "PM_BatchOptimizer";
        public const string LabRewrite = "PM_SQLab";
        public const string LabBaseline = "LabBaseline";
    }
}
