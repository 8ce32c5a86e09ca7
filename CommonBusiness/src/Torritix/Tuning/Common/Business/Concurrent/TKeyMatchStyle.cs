/*
 * Key matching styles, from None through AnyLevel and OneLowerLevel to Whole.
 */
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business.Concurrent
{
	public enum TKeyMatchStyle
	{
		None, AnyLevel, OneLowerLevel, Whole
	}
}
