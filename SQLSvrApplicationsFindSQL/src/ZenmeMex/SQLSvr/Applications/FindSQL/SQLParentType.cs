/*
 * Kind of container a SQL statement sits in: a batch or an object.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
	public enum SQLParentType
	{
		Batch,
		Object
	}
}
