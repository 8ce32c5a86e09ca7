/*
 * Declares saving, loading and restoring layouts for the product modules an implementation
 * supports.
 */
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business.Layout
{
	public interface ILayout
	{
		bool IsSupportedModule(TBaseCommon.ProductModule aModule);
		void SaveLayout();
		void LoadLayout();
		void RestoreLayout();
	}
}
