/*
 * Ways of comparing objects, including by Equals, with None first.
 */
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business.Concurrent
{
	public enum TObjectMatchStyle
	{
		None, GetTypeToStringAndToString, Equals
	}
}
