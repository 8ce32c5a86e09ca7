/*
 * Kinds of SQL detail: statement, batch, object, and their nested combinations.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
	public enum SQLDetailType
	{
		SQL,
		Batch,
		Object,
		SQLInBatch,
		SQLInObject,
		SQLListInBatch,
		SQLListInObject
	}
}
