/*
 * Lists the ways two objects can be compared when matching.
 */
namespace ZenmeMex.Common.Business.Concurrent
{
	public enum TObjectMatchStyle
	{
		None,
		GetTypeToStringAndToString,
		Equals,
	}
}
