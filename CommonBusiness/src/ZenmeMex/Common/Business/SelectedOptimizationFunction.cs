/*
 * Holds the text names for the chosen optimization function: batch, lab rewrite and lab baseline.
 */
namespace ZenmeMex.Common.Business
{
	public static class SelectedOptimizationFunction
	{
		public const string Batch = "PM_BatchOptimizer";
		public const string LabRewrite = "PM_SQLab";
		public const string LabBaseline = "LabBaseline";
	}
}
